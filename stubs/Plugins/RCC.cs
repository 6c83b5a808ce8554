// Stand-in for the Realistic Car Controller asset: whether a vehicle takes input, and the follow
// distance and height of the vehicle cameras.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
}

public class RCC_CameraConfig : MonoBehaviour
{
    public float distance;
    public float height;
}

public class RCC_Camera : MonoBehaviour
{
    public float distance;
    public float height;
    public GameObject playerCar;    // the vehicle the camera follows.

    public void SetPlayerCar(GameObject car)
    {
        playerCar = car;
    }
}
