using UnityEngine;

/// <summary>
/// Marker 5. Each call to on shows it and sends "five" to sendstat, including repeat calls.
/// </summary>
public class Scr_Status5 : MonoBehaviour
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
        rend.enabled = true;
        sendstat.SendMessage("five");
    }
}
