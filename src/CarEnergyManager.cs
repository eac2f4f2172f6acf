using UnityEngine;

public class CarEnergyManager : MonoBehaviour {

	public float Energy = 100;

	void OnCollisionEnter(Collision collision) {
		// Each impact costs its strength; at 0 the game is lost.
		Energy -= collision.relativeVelocity.magnitude;
		if(Energy <= 0) {
			Energy = 0;
			FindObjectOfType<LevelManager>().GameLoosed();
		}
	}
}
