/*
 * Hides its renderer at Start. Activate shows the renderer and runs CloseScene, which after one
 * second messages the doors with CloseAgain and five seconds later loads the HOLOS4 scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scr_Event7KeyHand : MonoBehaviour
{
    public Renderer rend;
    public GameObject doors;

    IEnumerator CloseScene()
    {
        yield return new WaitForSeconds(1f);
        doors.SendMessage("CloseAgain");
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("HOLOS4");
    }

    // Start is called before the first frame update
    void Start()
    {
        rend.enabled = false;
    }

    public void Activate()
    {
        rend.enabled = true;
        StartCoroutine(CloseScene());
    }
}
