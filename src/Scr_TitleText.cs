/*
 * Begin destroys the GameObject referenced by rend, and Update reads the two input axes each
 * frame.
 */
using UnityEngine;

public class Scr_TitleText : MonoBehaviour
{

    public GameObject rend;

    // Update is called once per frame
    void Update()
    {

        float horizMove = Input.GetAxis("Horizontal");
        float vertMove = Input.GetAxis("Vertical");

    }

    public void Begin()
    {
        Destroy(rend);
    }
}
