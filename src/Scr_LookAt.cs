/*
 * Each physics step, moves this object to the ballerina's x and y while keeping its own z, so it
 * follows the ballerina in that plane.
 */
using UnityEngine;

public class Scr_LookAt : MonoBehaviour
{
    public Transform ballerina;
    Vector3 lookingat;

    // Start is called before the first frame update
    void Start()
    {
        lookingat = new Vector3(ballerina.position.x / 2, ballerina.position.y, ballerina.position.z);
    }

    private void FixedUpdate()
    {
        transform.position = new Vector3(ballerina.position.x, ballerina.position.y, transform.position.z);
    }
}
