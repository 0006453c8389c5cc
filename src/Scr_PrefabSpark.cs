using UnityEngine;

public class Scr_PrefabSpark : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Destroys the whole spawned object, not just this component.
    /// </summary>
    public void PrefabEnd()
    {
        Destroy(gameObject);
    }
}
