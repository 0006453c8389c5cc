using UnityEngine;

public class Scr_Event2Hole : MonoBehaviour
{
    public GameObject ballerina;
    public GameObject status2;
    bool stopchecking;

    // Start is called before the first frame update
    void Start()
    {
        stopchecking = false;
    }

    /// <summary>
    /// While the grounded figure is inside, the ballerina is sent ToHole every physics step. The first
    /// visit also lights marker 2.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player_OnGround")
        {
            ballerina.SendMessage("ToHole");

            if (!stopchecking)
            {
                status2.SendMessage("on");
                stopchecking = true;
            }
        }
    }
}
