/*
 * Declares a script component with no fields or methods of its own.
 */
using UnityEngine;

public class PoliceCarReplacer : MonoBehaviour {
}
