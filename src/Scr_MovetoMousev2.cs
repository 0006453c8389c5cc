/*
 * While MoveTo is active, and until MoveAway, steers the Rigidbody toward rscursor with a steady
 * force. ToHole adds a much stronger one-off push toward the hole.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scr_MovetoMousev2 : MonoBehaviour
{
    private Vector3 pos;
    public Transform rscursor;
    public Rigidbody rb;
    bool touchbal;
    public Transform hole;
    bool holebool;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        touchbal = false;
    }

    void FixedUpdate()
    {
        if (touchbal)
        {
            rb.AddForce((rscursor.transform.position - transform.position).normalized * 3.25f);
        }
    }

    public void MoveTo()
    {
        touchbal = true;
    }

    public void MoveAway()
    {
        touchbal = false;
    }

    public void ToHole()
    {
        if (!holebool)
        {
            rb.AddForce((hole.transform.position - transform.position).normalized * 22.25f);
            StartCoroutine(ResetBool());
            
        }
    }

    public void Bool()
    {
        holebool = false;
    }

    /// <summary>
    /// Locks ToHole: 0.25 s after a push holebool turns true and blocks pushes for 5.5 s, then
    /// clears. Calls inside the first 0.25 s still push and start another timer, and Bool clears
    /// the lock early.
    /// </summary>
    IEnumerator ResetBool()
    {
        yield return new WaitForSeconds(0.25f);
        holebool = true;
        yield return new WaitForSeconds(5.5f);
        holebool = false;
    }
}
