using UnityEngine;

public class LookAtGate : MonoBehaviour {

    public Transform Target;

	// Use this for initialization
	void Start () {
        // Needs an active object named CheckGate at start; it is faced every frame.
        Target = GameObject.Find("CheckGate").transform;
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(Target);
	}
}
