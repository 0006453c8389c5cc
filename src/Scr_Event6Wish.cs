/*
 * Sends "on" to status6 the first time a Player_OnGround collider stays inside this trigger, and
 * stopchecking stops later frames from repeating it.
 */
using UnityEngine;

public class Scr_Event6Wish : MonoBehaviour
{
    public GameObject status6;
    bool stopchecking;

    // Start is called before the first frame update
    void Start()
    {
        stopchecking = false;
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player_OnGround")
        {
            if (!stopchecking)
            {
                status6.SendMessage("on");
                stopchecking = true;
            }
        }
    }
}
