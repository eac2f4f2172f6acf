/*
 * Sets up one home-screen level button from saved progress: -1 disables it; otherwise the fill
 * shows stars/3 (2 stars give 0.67) and a click hands its index to HomeManager.SetLevelAndLoad.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtLevel : MonoBehaviour {

	public int LevelIndex;

	// -1 is a locked level; otherwise the stars won, 0 to 3.
	public void BtInit () {
		int stars = GlobalsSingelton.Instance.Levels[LevelIndex];
		Button bt = GetComponent<Button>();
		bt.interactable = stars != -1;
		if(stars == -1)
			return;
		Tools3WG.GetImageFromChildGameObject(gameObject, "StarsFill").fillAmount = stars / 3f;
		Tools3WG.AssignButtonAction(bt, level => FindObjectOfType<HomeManager>().SetLevelAndLoad((int)level), LevelIndex);
	}
}
