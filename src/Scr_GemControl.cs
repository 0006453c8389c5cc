using UnityEngine;

public class Scr_GemControl : MonoBehaviour
{
    float addition;
    public GameObject status1;
    bool switchoff;

    // Start is called before the first frame update
    void Start()
    {
        addition = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Using >= keeps the check true even past eleven Adds. switchoff means marker 1 lights
        // only once.
        if (addition >= 11 && !switchoff)
        {
            status1.SendMessage("on");
            switchoff = true;
        }
    }

    public void Add()
    {
        addition = addition + 1;
    }
}
