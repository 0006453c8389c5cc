using UnityEngine;

/// <summary>
/// Marker 1. Each call to on shows it and sends "one" to sendstat, including repeat calls.
/// </summary>
public class Scr_Status1 : MonoBehaviour
{
    public Renderer rend;
    bool stopchecking;
    public GameObject sendstat;

    // Start is called before the first frame update
    void Start()
    {
        rend.enabled = false;
        stopchecking = false;
    }

    public void on()
    {
        stopchecking = true;
        rend.enabled = true;
        sendstat.SendMessage("one");
    }
}
