/*
 * A pickup: on entry by either player tag it calls Add on gemctrl, spawns augem at its own pose
 * and destroys itself.
 */
using UnityEngine;

public class Scr_Gem : MonoBehaviour
{
    public GameObject gemctrl;
    public GameObject augem;

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player_OnGround" || col.gameObject.tag == "Player_InAir")
        {
            gemctrl.SendMessage("Add");
            Instantiate(augem, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
