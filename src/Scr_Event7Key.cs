using UnityEngine;

public class Scr_Event7Key : MonoBehaviour
{
    public Animator anim;
    float par_dance;
    public GameObject activateend;
    public GameObject status7;

    public Renderer rend;

    // Start is called before the first frame update
    void Start()
    {
        par_dance = 0;
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("par_dance", par_dance);
    }

    /// <summary>
    /// After this, the key's animator gets par_dance = 1 every frame.
    /// </summary>
    public void KeyReady()
    {
        par_dance = 1;
    }

    /// <summary>
    /// Lights marker 7, starts the ending on activateend, and hides the key. Nothing here stops
    /// repeated calls.
    /// </summary>
    public void Initiate()
    {
        status7.SendMessage("on");
        activateend.SendMessage("Activate");
        rend.enabled = false;
    }
}
