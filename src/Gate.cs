/*
 * Tells the scene's LevelManager to place a gate when a Player-tagged collider enters.
 */
using UnityEngine;

public class Gate : MonoBehaviour {

	public LevelManager lvl ;
	// Use this for initialization
	void Start () {
		lvl = FindObjectOfType<LevelManager>();
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			lvl.PlaceGate(); 
		}
	}
}
