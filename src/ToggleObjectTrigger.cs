/*
 * Hides this object's renderer on load, showing it only while a collider stays inside its trigger.
 */
using UnityEngine;

public class ToggleObjectTrigger : MonoBehaviour {

    void Awake()
    {
        GetComponent<Renderer>().enabled = false;
    }
    void OnTriggerEnter()
    {
        GetComponent<Renderer>().enabled = true;
    }
    void OnTriggerExit()
    {
        GetComponent<Renderer>().enabled = false;
    }
}
