/*
 * Reports the first collision with a Player_OnGround object to status5, turning the Animator off
 * at that moment so the ball stops animating. Update copies the two roll floats into the Animator
 * each frame, and the public methods are message or animation-event targets that reset those
 * floats or rearm the report.
 */
using UnityEngine;

public class Scr_Event5Ball : MonoBehaviour
{
    public Animator anim;
    float par_roll1;
    float par_roll2;
    public GameObject status5;
    bool stopchecking;
    bool kicked;

    public Rigidbody rb;

    public Collider colz;

    // Start is called before the first frame update
    void Start()
    {
        par_roll1 = 0;
        par_roll2 = 0;
        stopchecking = false;
        kicked = false;

        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("par_roll1", par_roll1);
        anim.SetFloat("par_roll2", par_roll2);
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player_OnGround")
        {
            if (stopchecking == false)
            {
                anim.enabled = false;
                status5.SendMessage("on");
                stopchecking = true;
            }
        }
    }

    public void Kick()
    {
        kicked = true;
    }

    public void NoKick()
    {
        kicked = false;
    }

    /// <summary>
    /// Clearing stopchecking lets the next grounded-player collision disable the Animator and send
    /// "on" again.
    /// </summary>
    public void RollTran()
    {
        par_roll1 = 0;
        stopchecking = false;
    }

    public void ReturntoStart()
    {
        par_roll2 = 0;
    }
}
