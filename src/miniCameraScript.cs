using UnityEngine;

public class miniCameraScript : MonoBehaviour
{

    public Transform MiniMapTarget;
    //Setup the minimap target from CS Script
    void Start()
    {
        MiniMapTarget = FindObjectOfType<CarEnergyManager>().transform;
    }

    //Follow the player's position and heading
    void LateUpdate()
    {
        // Keeps the camera's own height; only horizontal position tracks the car.
        transform.position = new Vector3(MiniMapTarget.position.x, transform.position.y, MiniMapTarget.position.z);
        // Only yaw follows the car, so the map turns with its heading.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, MiniMapTarget.eulerAngles.y, transform.eulerAngles.z);
    }
}
