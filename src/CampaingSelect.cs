/*
 * Switches between the campaign selection screen and one campaign's view, and forwards the unlock
 * buttons. Campaign 2 opens the store link, while campaigns 3 and 4 go to StoreLogic purchases.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampaingSelect : MonoBehaviour {

	public GameObject[] Gampaings;
	public GameObject Selections;

	private StoreLogic storeLogic;
	
	public void PlayGampaing(int i) {
		Gampaings[i].SetActive(true);
		Selections.SetActive(false);
	}
	
	public void ResetUI() {
		for (int i = 0; i < Gampaings.Length; i++)
		{

			Gampaings[i].SetActive(false);
		}

		Selections.SetActive(true);
	}

	public void Update() {
		// StoreLogic is looked up each frame until it is found on the GameManager object or its
		// children.
		if (storeLogic == null){
			storeLogic = GameObject.Find("GameManager").GetComponentInChildren<StoreLogic>();
		}
	}

	public void UnlockCampaing2() {
		Application.OpenURL(GameManager.StoreLink);
	}

	public void UnlockCampaing3() {
		storeLogic.UnlockCampaing3();
	}

	public void UnlockCampaing4() {
		storeLogic.UnlockCampaing4();
	}

}
