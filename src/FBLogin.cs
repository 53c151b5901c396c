/*
 * Each frame, shows the Logout object while Facebook reports a login and the Login object
 * otherwise.
 */
using UnityEngine;

public class FBLogin : MonoBehaviour {
	public GameObject Login;
	public GameObject Logout;
	
	void Update () {
		if (FB.IsLoggedIn) {
			Logout.SetActive(true);
			Login.SetActive(false);
		} else {
			Logout.SetActive(false);
			Login.SetActive(true);
		}
	}
}
