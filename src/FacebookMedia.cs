using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Sends the player's score and reads the friends' scores and pictures. Lives on "GameManager".
/// </summary>
public class FacebookMedia : MonoBehaviour {

	public static List<FacebookScore> FacebookScores = new List<FacebookScore>();
	public static Dictionary<string, Texture> friendImages = new Dictionary<string, Texture>();

	public void SendScores(int score) {
		FB.API("/me/scores?score=" + score, HttpMethod.POST, result => Debug.Log("Score sent: " + score));
	}

	/// <summary>
	/// Refills FacebookScores in the order given, and asks for each user's picture.
	/// </summary>
	public void GetScore() {
		FB.API("/app/scores", HttpMethod.GET, result => {
			FacebookScores.Clear();
			foreach (var entry in JsonDocument.Parse(result.Text).RootElement.GetProperty("data").EnumerateArray()) {
				FacebookScore score = new FacebookScore();
				score.userID = entry.GetProperty("user").GetProperty("id").GetString();
				score.userName = entry.GetProperty("user").GetProperty("name").GetString();
				score.scoreValue = entry.GetProperty("score").GetInt32();
				FacebookScores.Add(score);

				FB.API("/" + score.userID + "/picture", HttpMethod.GET, picture => friendImages[score.userID] = picture.Texture);
			}
		});
	}
}
