using UnityEngine;

public class Scr_LightTrail : MonoBehaviour
{
    public GameObject trail;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SpawnTrail()
    {
        // transform.forward has unit length, so the trail spawns one unit ahead of this object.
        Instantiate(trail, transform.position + transform.forward, transform.rotation);
    }
}
