// Stand-ins for RCCCarCamera and RCCUIController, from a vehicle-controller asset. The camera's work
// is drawing and is not rebuilt: it holds what GameLogicScript sets. The UI controller is a component
// that the tutorial enables and disables.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public float distance;
    public float height;
}

public class RCCUIController : MonoBehaviour { }
