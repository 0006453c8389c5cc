using UnityEngine;

/// <summary>
/// Final marker, lit by Initiate. Unlike the others, it reports to nothing.
/// </summary>
public class Scr_Status7 : MonoBehaviour
{

    public Renderer rend;
    bool stopchecking;

    // Start is called before the first frame update
    void Start()
    {
        rend.enabled = false;
        stopchecking = false;
    }

    public void on()
    {
        rend.enabled = true;
    }
}
