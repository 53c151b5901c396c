/*
 * One leaderboard row. SetInfo shows a picture, a name and a "Stars: " score and hides the invite
 * button, while SetInvite toggles that button for empty slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardScore : MonoBehaviour {
	public Image ProfileImage;
	public Text ProfileName;
	public Text ScoreCount;
	public Sprite defaultProfilepic;
	public GameObject InviteButton;
	
	public void SetInfo(Texture profilePic, string profileName, string score) {
		if (profilePic != null) {
			// The texture is cast to Texture2D and wrapped whole in a sprite with a centred pivot.
			ProfileImage.sprite = Sprite.Create((Texture2D)profilePic, new Rect(0, 0, profilePic.width, profilePic.height), new Vector2(0.5f,0.5f));
		} else {
			ProfileImage.sprite = defaultProfilepic;
		}
		
		ProfileName.text = profileName;
		ScoreCount.text = "Stars: " + score;
		
		
		SetInvite(false);
	}
	
	public void SetInvite(bool invite) {
		InviteButton.SetActive(invite);
	}
	
}
