/*
 * Draws a tapered beam from rscursor toward _target and forwards arrow keys to holocapture as
 * LB/RB messages. The first RSDetect trigger contact messages the three cabinets with Begin, and
 * every such contact calls MoveTo on the ballerina and spawns a sound. The object's own collider
 * stays off until WaitforTitle destroys the titles two seconds in, and R reloads HOLOS4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(LineRenderer))]
public class Scr_RSDetect : MonoBehaviour
{
    public Collider selfcol;
    public GameObject ballerina;
    public GameObject unlockcabinet1;
    public GameObject unlockcabinet2;
    public GameObject unlockcabinet3;
    public GameObject holocapture;
    bool startscene;

    //beam settings
    public float range;
    public LineRenderer beam;
    public Material beamMaterial;
    public GameObject rscursor;
    public GameObject _target;
    bool beamdisplay;

    //light beams
    Vector3 midpoint1;

    //tutorial
    private float tutcount = 2;
    bool beamlock;

    public GameObject auwhoosh;
    public GameObject titles;

    void Start()
    {
        beam = GetComponent<LineRenderer>();
        // Two points: the cursor, and a point 80% of the way to the target.
        beam.SetVertexCount(2);      
        beam.GetComponent<Renderer>().material = beamMaterial;
        beam.SetWidth(0.3f, 0.06f);
        transform.localScale = new Vector3(0.1362853f, 0.1362853f, 0.1362853f);

        selfcol.enabled = false;
        StartCoroutine(WaitforTitle());
    }

    void Update()
    {
        // Right arrow sends LB and left sends RB, every frame while held. Releasing a key sends
        // the matching No message so holocapture's flags clear.
        if (Input.GetKey("right"))
        {
            holocapture.SendMessage("LB");
            Debug.Log("DebugLB");
        }
        if (Input.GetKey("left"))
        {
            holocapture.SendMessage("RB");
            Debug.Log("DebugRB");
        }

        //respond when player lets go of button
        if (Input.GetKeyUp("right"))
        {
            holocapture.SendMessage("LBNo");
        }
        if (Input.GetKeyUp("left"))
        {
            holocapture.SendMessage("RBNo");
        }


        // beamlock is set once tutcount reaches -1. tutcount starts at 2 and StopBeam2 lowers it
        // after each of the first three contacts, so the beam shows for those three only.
        if(tutcount <= -1 && !beamlock)
        {
            beamlock = true;
        }

        if (Input.GetKey("r"))
        {
            SceneManager.LoadScene("HOLOS4");
        }
    }      

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "RSDetect")
        {
            ballerina.SendMessage("MoveTo");
            Instantiate(auwhoosh, transform.position, transform.rotation);
            // startscene makes the cabinet Begin messages go out only on the first RSDetect
            // contact.
            if (!startscene)
            {
                startscene = true;
                unlockcabinet1.SendMessage("Begin");
                unlockcabinet2.SendMessage("Begin");
                unlockcabinet3.SendMessage("Begin");
            }
        }

        // Before beamlock, each RSDetect contact shows the beam and starts a four-second timer
        // that counts tutcount down.
        if (col.gameObject.tag == "RSDetect" && !beamlock)
        {
            beamdisplay = true;
            StartCoroutine(StopBeam2());
        }

        if (col.gameObject.tag == "GrabDetect222")
        {
            selfcol.enabled = true;
            beamdisplay = true;
            DisplayBeam();
        }
    }


    void OnTriggerStay(Collider col)
    {
        //keeps beam on screen if not moved off 
        if (beamdisplay && !beamlock)
        {
            DisplayBeam();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "GrabDetect222")
        {
            selfcol.enabled = true;
            beamdisplay = false;
            StopBeam();
        }
    }

    public void DisplayBeam()
    {
        if (_target != null)
        {
            beam.enabled = true;
            // Lerp at 0.8 ends the beam short of the target: with the cursor at (0,0,0) and the
            // target at (10,0,0), the end point is (8,0,0).
            midpoint1 = Vector3.Lerp(rscursor.transform.position, _target.transform.position, 0.8f);
            beam.SetPosition(0, rscursor.transform.position);
            beam.SetPosition(1, midpoint1);
        }
    }

    public void StopBeam()
    {
        if (_target != null)
        {
            beam.enabled = false;
        }
    }
    IEnumerator StopBeam2()
    {
        yield return new WaitForSeconds(4f);

        // tutcount drops from 2 through 1 and 0 to -1 and no further, and it does not drop while
        // no target is set.
        if (_target != null && tutcount >= 0)
        {
            tutcount = tutcount - 1;
        }
    }

    IEnumerator WaitforTitle()
    {
        yield return new WaitForSeconds(2f);
        selfcol.enabled = true;
        Destroy(titles);
    }
}
