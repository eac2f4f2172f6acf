// Plain stand-ins for the car physics and driving-AI package (RCC_*). Its driving is physics, which
// the console host does not run, so these only hold what the game sets.
using UnityEngine;

public class RCC_Settings
{
    public enum ControllerType { Keyboard, Mobile }
    public static RCC_Settings Instance { get; } = new RCC_Settings();
    public ControllerType controllerType;
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;
    public void SetPlayerCar(GameObject player) => playerCar = player;
}

public class RCC_AIWaypointsContainer : MonoBehaviour
{
    public Transform target;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
}

public class RCC_AICarController : MonoBehaviour { }
