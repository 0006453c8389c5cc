/*
 * Moves this rig between player2 and original2 and turns four boolean flags into Animator floats.
 * LB, RB and their No variants are message targets that set the flags. FixedUpdate maps the flags
 * to 0 or 1, toggles zoom on keys 1–4 or the HoloPlay buttons, and steps the position toward the
 * chosen target. Update then copies the floats into the Animator, and StartIt turns zoom on two
 * seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scr_LBRB : MonoBehaviour
{
    public Animator anim;
    float par_LB;
    float par_RB;
    float par_zoom;

    public Transform player2;
    public Transform original2;

    bool returning;
    bool LBbool;
    bool RBbool;
    bool zoombool;
    /// <summary>
    /// wait debounces the zoom toggle: a press sets it and Wait clears it two seconds later, so
    /// holding a key flips zoombool once every two seconds.
    /// </summary>
    bool wait;

    IEnumerator StartIt()
    {
        yield return new WaitForSeconds(2f);
        zoombool = true;
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2f);
        wait = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        par_LB = 0;
        par_RB = 0;
        par_zoom = 0;

        StartCoroutine(StartIt());
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("par_LB", par_LB);
        anim.SetFloat("par_RB", par_RB);
        anim.SetFloat("par_zoom", par_zoom);
    }

    private void FixedUpdate()
    {
        // returning is set once a zoomed-out step has brought the rig to original2. From then on
        // the rig is held at this fixed point.
        if (returning)
        {
            transform.position = new Vector3(-1.2f, 0.73f, 2.66f);
        }

        if (LBbool)
        {
            par_LB = 1;
        }

        if(LBbool == false)
        {
            par_LB = 0;
        }

        if (RBbool)
        {
            par_RB = 1;
        }

        if(RBbool == false)
        {
            par_RB = 0;
        }

        if(Input.GetKey("1") || Input.GetKey("2") || Input.GetKey("3") || Input.GetKey("4") || HoloPlaySDK.HoloPlayButton.GetButton(HoloPlaySDK.HP_Button.TWO) ||
            HoloPlaySDK.HoloPlayButton.GetButton(HoloPlaySDK.HP_Button.THREE) || HoloPlaySDK.HoloPlayButton.GetButton(HoloPlaySDK.HP_Button.ONE) || HoloPlaySDK.HoloPlayButton.GetButton(HoloPlaySDK.HP_Button.FOUR))
        {
            if (!wait)
            {
                wait = true;
                zoombool = !zoombool;
                StartCoroutine(Wait());
            }
        }

        if (zoombool)
        {
            par_zoom = 1;
            // MoveTowards caps each step at 15 units per second times the step time, so a 0.02 s
            // physics step moves at most 0.3 units, and it never overshoots.
            float speed = 15 * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, player2.position, speed);
            returning = false;
        }

        if (zoombool == false)
        {
            par_zoom = 0;
            float speed = 15 * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, original2.position, speed);
            // Exact equality holds once MoveTowards lands on the target, which happens when the
            // remaining distance fits within one step.
            returning = transform.position == original2.position;
        }
    }

    public void LB()
    {
        LBbool = true;
    }

    public void LBNo()
    {
        LBbool = false;
    }

    public void RB()
    {
        RBbool = true;
    }

    public void RBNo()
    {
        RBbool = false;
    }

    public void Zoom()
    {
        zoombool = true;
    }

    public void ZoomNo()
    {
        zoombool = false;
    }
}
