/*
 * Sends Initiate to rendon on any trigger entry, but only once KeyReady has set canhit.
 */
using UnityEngine;

public class Scr_FinalCollide : MonoBehaviour
{
    bool canhit;
    public GameObject rendon;

    private void OnTriggerEnter(Collider col)
    {
        if (canhit)
        {
            rendon.SendMessage("Initiate");
        }
    }

    public void KeyReady()
    {
        canhit = true;
    }
}
