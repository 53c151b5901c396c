/*
 * Checks the sign-in buttons and the friends' leaderboard against FB sign-in. Scores are posted by
 * signing in as a friend and calling SendScores, then signing back in as the player, so whoever is
 * signed in at each call decides whose score is sent and whose board is shown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LeaderboardTests : EngineTest {

	[Fact]
	public void FBLoginShowsLoginOrLogoutFollowingTheSignIn() {
		FBLogin buttons = Build<FBLogin>(f => { f.Login = new GameObject("Login"); f.Logout = new GameObject("Logout"); });
		Engine.Frame();
		Assert.True(buttons.Login.activeSelf);
		Assert.False(buttons.Logout.activeSelf);
		// Signing in swaps the two buttons on the next frame.
		FB.LogIn("1", "Ann");
		Engine.Frame();
		Assert.False(buttons.Login.activeSelf);
		Assert.True(buttons.Logout.activeSelf);
	}

	[Fact]
	public void TheLeaderboardAsksToSignInOrShowsTheScoresHighestFirst() {
		MenuScene.Build();
		FB.LogIn("2", "Bob");
		// Bob's score of 70 is posted while he is signed in, and he then signs out so that the
		// board first opens logged out.
		MenuScene.Manager.GetComponent<FacebookMedia>().SendScores(70);
		FB.LogOut();
		Leaderboard board = Build<Leaderboard>(b => {
			b.LoginScreen = MenuScene.Child(b.gameObject, "Login");
			b.ProfileScreen = MenuScene.Child(b.gameObject, "Profile");
			for (int i = 0; i < 3; i++) {
				LeaderboardScore slot = MenuScene.Child(b.ProfileScreen, "Slot").AddComponent<LeaderboardScore>();
				slot.ProfileImage = slot.gameObject.AddComponent<Image>();
				slot.ProfileName = MenuScene.Label(slot.gameObject, "Name");
				slot.ScoreCount = MenuScene.Label(slot.gameObject, "Score");
				slot.InviteButton = MenuScene.Child(slot.gameObject, "Invite");
				slot.InviteButton.SetActive(false);
			}
		});
		Engine.Frame();
		Assert.True(board.LoginScreen.activeSelf);
		Assert.False(board.ProfileScreen.activeSelf);

		// Ann's own score is the sum of her stars, 3 + 2 = 5.
		PlayerPrefs.SetInt("Stars1", 3);
		PlayerPrefs.SetInt("Stars2", 2);
		FB.LogIn("1", "Ann");
		// Turning the object off and on makes the board read the new sign-in.
		board.gameObject.SetActive(false);
		board.gameObject.SetActive(true);
		Engine.Frame();
		LeaderboardScore[] slots = board.GetComponentsInChildren<LeaderboardScore>();
		// Scores are ordered highest first, and Bob's picture comes from the friend image stored
		// under his id.
		Assert.Equal(new[] { "Bob", "Ann" }, slots.Take(2).Select(s => s.ProfileName.text));
		Assert.Equal(new[] { "Stars: 70", "Stars: 5" }, slots.Take(2).Select(s => s.ScoreCount.text));
		Assert.Same(FacebookMedia.friendImages["2"], slots[0].ProfileImage.sprite.texture);
		Assert.False(board.LoginScreen.activeSelf);
		// A slot with no score shows its invite button.
		Assert.False(slots[1].InviteButton.activeSelf);
		Assert.True(slots[2].InviteButton.activeSelf);

		// A friend's score that arrives while the board is open fills the next slot.
		FB.LogIn("3", "Cy");
		MenuScene.Manager.GetComponent<FacebookMedia>().SendScores(90);
		FB.LogIn("1", "Ann");
		// GetScore, called as Ann, brings in Cy's 90, which goes to the top and fills the third
		// slot, hiding that slot's invite button.
		MenuScene.Manager.GetComponent<FacebookMedia>().GetScore();
		Engine.Frame();
		Assert.Equal(new[] { "Cy", "Bob", "Ann" }, slots.Select(s => s.ProfileName.text));
		Assert.False(slots[2].InviteButton.activeSelf);
	}
}
