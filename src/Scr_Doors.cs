using UnityEngine;

public class Scr_Doors : MonoBehaviour
{
    public Animator anim;
    float par_close;

    // Start is called before the first frame update
    void Start()
    {
        par_close = 0;
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("par_close", par_close);
    }

    /// <summary>
    /// Sent by Scr_Event7KeyHand in the ending: the doors close.
    /// </summary>
    public void CloseAgain()
    {
        par_close = 1;
    }
}
