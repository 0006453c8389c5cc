/*
 * Collects six completion flags: on shows the renderer and sets s6, and one through five set s1 to
 * s5 when the status scripts message them. Once all six are true, Update sends KeyReady to tokey
 * and tocollide on every frame.
 */
using UnityEngine;

public class Scr_Status6 : MonoBehaviour
{
    public Renderer rend;
    bool stopchecking;

    bool s1;
    bool s2;
    bool s3;
    bool s4;
    bool s5;
    bool s6;

    public GameObject tokey;
    public GameObject tocollide;

    // Start is called before the first frame update
    void Start()
    {
        rend.enabled = false;
        stopchecking = false;
    }

    private void Update()
    {
        if(s1 && s2 && s3 && s4 && s5 && s6)
        {
            tokey.SendMessage("KeyReady");
            tocollide.SendMessage("KeyReady");
        }
    }

    public void on()
    {
        rend.enabled = true;
        s6 = true;
    }

    public void one()
    {
        s1 = true;
    }

    public void two()
    {
        s2 = true;
    }

    public void three()
    {
        s3 = true;
    }

    public void four()
    {
        s4 = true;
    }

    public void five()
    {
        s5 = true;
    }
}
