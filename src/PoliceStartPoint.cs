using UnityEngine;

// Marks where LevelManager spawns a police car.
public class PoliceStartPoint : MonoBehaviour {
}
