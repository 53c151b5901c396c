/*
 * Shows the Facebook leaderboard when logged in, or the login screen otherwise. OnEnable snapshots
 * the login state, the score list and the picture count, then submits the player's total stars and
 * requests scores. It then fills each LeaderboardScore child in order from FacebookMedia's scores
 * and friend pictures. Slots beyond the known scores become invite buttons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class Leaderboard : MonoBehaviour {
	public GameObject LoginScreen;
	public GameObject ProfileScreen;
	
	LeaderboardScore[] leaderboardScores;
	bool oldLogin;
	int oldCountImages;
	List<FacebookScore> oldList;
	
	void OnEnable() {
		oldLogin = FB.IsLoggedIn;
		// The list is copied, so later changes to FacebookScores show up as a difference from the
		// snapshot.
		oldList = new List<FacebookScore>(FacebookMedia.FacebookScores);
		oldCountImages = FacebookMedia.friendImages.Count;
		
		if (FB.IsLoggedIn) {
			GameObject.Find("GameManager").GetComponent<FacebookMedia>().SendScores(MapDatabase.LoadStars(1, 1000));
			GameObject.Find("GameManager").GetComponent<FacebookMedia>().GetScore();
			ProfileScreen.SetActive(true);
			LoginScreen.SetActive(false);
			leaderboardScores = GetComponentsInChildren<LeaderboardScore>();
			
			// The slots are filled from whatever FacebookScores holds right after the two calls
			// above.
			for (int i = 0; i < leaderboardScores.Length; i++) {
				if (FacebookMedia.FacebookScores.Count > i) {
					Debug.Log("i:" + i + "Count:" + FacebookMedia.FacebookScores.Count);
					
					Texture profilePic = null;
					
					// A friend without a loaded picture passes null, which SetInfo replaces with
					// the default sprite.
					if (FacebookMedia.friendImages.ContainsKey(FacebookMedia.FacebookScores[i].userID)) {
						profilePic = FacebookMedia.friendImages[FacebookMedia.FacebookScores[i].userID];
					}
					
					string profileName = FacebookMedia.FacebookScores[i].userName;
					int score = FacebookMedia.FacebookScores[i].scoreValue;
					
					leaderboardScores[i].SetInfo(profilePic, profileName, score.ToString());
				} else {
					Debug.Log("Not enough friends");
					leaderboardScores[i].SetInvite(true);
				}
			}
		} else {
			ProfileScreen.SetActive(false);
			LoginScreen.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// A change found against the snapshot refills the slots; OnEnable takes a new snapshot.
		if (oldLogin != FB.IsLoggedIn || 
		    !oldList.SequenceEqual(FacebookMedia.FacebookScores) ||
		    oldCountImages != FacebookMedia.friendImages.Count) {
			OnEnable();
		}
	}
}
