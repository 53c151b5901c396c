/*
 * Drives the menu scene and single components through Engine.Frame, each frame being 1/64 s, and
 * checks camera easing, touch handling, animations and small scene scripts. Each touch step sets
 * Input.touches and runs one frame through Press. The touches stay set until replaced, which is
 * why the pinch test empties them before checking the position limits.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineJobTests : EngineTest {

	class TapTarget : MonoBehaviour {
		public int taps;

		/// <summary>
		/// A private method is enough, because Engine.Send finds non-public methods. Each message
		/// that reaches the object counts one tap.
		/// </summary>
		void OnTouchEnded2D() {
			taps++;
		}
	}

	static void Press(params Touch[] touches) {
		Input.touches = touches;
		Engine.Frame();
	}

	static Touch At(TouchPhase phase, float x, float dx = 0) {
		// Screen x 540 and y 960 are half of 1080 × 1920, so At(phase, 540) touches the centre,
		// which maps to the camera's own x and y.
		return new Touch { phase = phase, position = new Vector2(x, 960), deltaPosition = new Vector2(dx, 10) };
	}

	[Fact]
	public void TheMapCameraZoomsInAfterALevelLoads() {
		MenuScene.Build();
		Camera camera = MenuScene.MapCamera.GetComponent<Camera>();
		MenuScene.Manager.LoadLevel(1);
		Assert.Equal(3.5f, camera.orthographicSize);
		Frames(80);
		Assert.InRange(camera.orthographicSize, 3f, 3.25f);
		Frames(100);
		Assert.Equal(2.75f, camera.orthographicSize, 3);
	}

	[Fact]
	public void AOneFingerDragPansOnlyAfterTheHoldDelay() {
		MenuScene.Build();
		Transform camera = MenuScene.MapCamera.transform;
		Press(At(TouchPhase.Began, 540));
		Press(At(TouchPhase.Moved, 540));
		Assert.Equal(4f, camera.position.y);
		for (int i = 0; i < 15; i++) {
			Press(At(TouchPhase.Stationary, 540));
		}
		Press(At(TouchPhase.Moved, 540));
		// The drag's deltaPosition.y of 10 moves the camera by 10 × deltaTime: 4 − 10/64 =
		// 3.84375.
		Assert.Equal(4f - 10 * Time.deltaTime, camera.position.y, 4);
	}

	[Fact]
	public void APinchZoomsAndTheCameraStaysWithinItsLimits() {
		MenuScene.Build();
		Camera camera = MenuScene.MapCamera.GetComponent<Camera>();
		// Before these deltas the fingers were at 520 and 560, 40 apart; now they are 80 apart, so
		// the size drops toward its 2 limit.
		Press(At(TouchPhase.Moved, 500, -20), At(TouchPhase.Moved, 580, 20));
		Assert.InRange(camera.orthographicSize, 2.01f, 3.49f);
		Frames(100);
		Assert.Equal(2f, camera.orthographicSize);
		// Here the fingers close from 80 apart (500 and 580) to 40, so the size climbs to its 3.5
		// limit.
		Press(At(TouchPhase.Moved, 520, 20), At(TouchPhase.Moved, 560, -20));
		Frames(100);
		Assert.Equal(3.5f, camera.orthographicSize);

		Input.touches = new Touch[0];
		// With no touches, one frame is enough to pull a camera at y 10 back to 7, and one at y 0
		// up to 1.5.
		camera.transform.position = new Vector3(0, 10, -10);
		Engine.Frame();
		Assert.Equal(7f, camera.transform.position.y);
		camera.transform.position = new Vector3(0, 0, -10);
		Engine.Frame();
		Assert.Equal(1.5f, camera.transform.position.y);
	}

	[Fact]
	public void ATapReachesTheColliderUnderItButADragDoesNot() {
		MenuScene.Build();
		// The collider sits at (0, 4), right under the camera, so the screen centre maps onto it,
		// well within its 0.5 radius.
		TapTarget target = Build<TapTarget>(t => t.transform.position = new Vector3(0, 4, 0), typeof(Collider2D));
		Press(At(TouchPhase.Began, 540));
		Press(At(TouchPhase.Ended, 540));
		Assert.Equal(1, target.taps);

		Press(At(TouchPhase.Began, 540));
		for (int i = 0; i < 15; i++) {
			Press(At(TouchPhase.Stationary, 540));
		}
		Press(At(TouchPhase.Moved, 540));
		Press(At(TouchPhase.Ended, 540));
		Assert.Equal(1, target.taps);
	}

	[Fact]
	public void LoseTextSwingsItsTextsAndTurnsBackPast20Degrees() {
		RectTransform[] texts = { new GameObject("Lose").AddComponent<RectTransform>(), new GameObject("Again").AddComponent<RectTransform>() };
		Build<LoseText>(l => l.transforms = texts);
		float highest = 0, lowest = 0;
		for (int i = 0; i < 600; i++) {
			Engine.Frame();
			float z = texts[0].localEulerAngles.z;
			// Angles are kept within 0..360, so one above 180 is read as negative: 340 counts as
			// −20.
			highest = Math.Max(highest, z > 180 ? z - 360 : z);
			lowest = Math.Min(lowest, z > 180 ? z - 360 : z);
			Assert.Equal(z, texts[1].localEulerAngles.z, 3);
		}
		Assert.InRange(highest, 20f, 20.5f);
		Assert.InRange(lowest, -20.5f, -20f);
	}

	[Fact]
	public void TheRopeFollowsBothEnds() {
		Transform start = new GameObject("Start").transform, end = new GameObject("End").transform;
		LineRenderer line = Build<Rope>(r => { r.StartPoint = start; r.EndPoint = end; }).GetComponent<LineRenderer>();
		start.position = new Vector3(1, 2, 0);
		Engine.Frame();
		end.position = new Vector3(3, 4, 0);
		Engine.Frame();
		Assert.Equal(start.position, line.GetPosition(0));
		Assert.Equal(end.position, line.GetPosition(1));
	}

	[Fact]
	public void AnImageFadesInAfterItsWaitUnlessTheEndScreenIsShown() {
		Image image = Build<FadeInImage>(f => { f.Image = f.GetComponent<Image>(); f.WaitTime = 1; f.FadeInTime = 1; }, typeof(Image)).Image;
		// At 64 frames a second, 65 frames pass the 1 s wait. The next 32 cover about half of the
		// 1 s fade, and 64 more complete it.
		Frames(65);
		Assert.Equal(0f, image.color.a);
		Frames(32);
		Assert.InRange(image.color.a, 0.3f, 0.7f);
		Frames(64);
		Assert.Equal(1f, image.color.a);

		GameManager.EndScreen = 1;
		Image shown = Build<FadeInImage>(f => { f.Image = f.GetComponent<Image>(); f.FadeInTime = 1; }, typeof(Image)).Image;
		Frames(32);
		// Engine.Reset leaves this static alone, so it is set back to 0 here.
		GameManager.EndScreen = 0;
		Assert.Equal(1f, shown.color.a);
	}

	[Fact]
	public void OnlyObjectsTickedForAndroidStay() {
		Assert.True(Build<PlatformSpecific>(p => p.Android = true).gameObject.activeSelf);
		Assert.False(Build<PlatformSpecific>(p => p.IOS = true).gameObject.activeSelf);
	}

	[Fact]
	public void SharingOpensTheAddressWithEachValueEscaped() {
		SocialMedia social = Build<SocialMedia>(s => { });
		social.TwitterPost("4 stars & 9 clicks");
		Assert.Equal("http://twitter.com/intent/tweet?text=4+stars+%26+9+clicks&lang=en", Application.lastURL);
		social.FacebookPost("A&B", "c d", "e?");
		Assert.Contains("&link=http%3A%2F%2Fstore.example%2Fapps%2FYOUR_APP_ID&name=A%26B&caption=c+d&description=e%3F&picture=http%3A%2F%2F", Application.lastURL);
	}

	[Fact]
	public void OptionsAreSavedOnFirstRunAndLoadedBack() {
		// It is zeroed first, so the 1 asserted below shows that OptionsManager set it.
		GameManager.musicVolume = 0;
		Build<OptionsManager>(o => { });
		Assert.Equal(1f, GameManager.musicVolume);
		Assert.Equal(1f, OptionsManager.LoadOptions().musicVolume);
		OptionsManager.SaveOptions(new Options(0.4f));
		Assert.Equal(0.4f, OptionsManager.LoadOptions().musicVolume);
		// A second OptionsManager is gone from its object by the time Build returns.
		Assert.Null(Build<OptionsManager>(o => { }).gameObject.GetComponent<OptionsManager>());
	}
}
