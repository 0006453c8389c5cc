using UnityEngine;

/// <summary>
/// Has no state or behaviour of its own.
/// </summary>
public class Scr_LineDraw : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
