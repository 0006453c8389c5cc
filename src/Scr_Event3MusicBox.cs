/*
 * Plays a dance animation and audio while a collider tagged Player_OnGround stays in this trigger.
 * OnTriggerStay sets par_dance to 1 and starts playback if it is not already playing.
 * OnTriggerExit sets it back to 0 and pauses playback, and Update copies par_dance into the
 * Animator every frame.
 */
using UnityEngine;

public class Scr_Event3MusicBox : MonoBehaviour
{
    public Animator anim;
    float par_dance;
    public GameObject status3;
    bool stopchecking;
    public AudioSource audiosource;

    // Start is called before the first frame update
    void Start()
    {
        par_dance = 0;
        stopchecking = false;
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("par_dance", par_dance);
    }

    void OnTriggerExit(Collider col)
    {
        par_dance = 0;

        if (audiosource.isPlaying)
        {
            GetComponent<AudioSource>().Pause();
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player_OnGround")
        {
            par_dance = 1;

            // stopchecking latches after the first grounded stay, so status3 receives "on" just
            // once per instance.
            if(stopchecking == false)
            {
                status3.SendMessage("on");
                stopchecking = true;
            }

            if (!audiosource.isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
