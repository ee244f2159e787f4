/*
 * Drives the game's scripts headless under xUnit. Each test loads a scene through Host, feeds it
 * held keys and a pointer position, advances frames, then asserts on transforms, components, HUD
 * text and the shared audio source. The helpers share one static pointer field that Open
 * recentres. Frames, Tap and Click wrap Host's hold-then-step calls, so the stub's input sees
 * presses and releases as changes between frames. Parallel runs are turned off since tests share
 * that static pointer and redirect the static Console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test opens the example's scene, holds keys or moves the pointer, steps frames and reads what
// the player would see.
public class GameTests
{
	/// <summary>
	/// Pointer position in screen pixels, handed to Host on every Hold. Open resets it to (400,
	/// 300), the centre of the 800×600 screen it sets.
	/// </summary>
	static Vector3 mouse;

	/// <summary>
	/// The screen size is set before the scene loads. The pointer is recentred afterwards, so a
	/// test never inherits the previous test's pointer.
	/// </summary>
	static void Open(string scene)
	{
		Scenes.Register();
		Host.SetScreen(800, 600);
		Host.Load(scene);
		mouse = new Vector3(400, 300, 0);
	}

	/// <summary>
	/// Holds exactly these keys, with no mouse button, for count frames at the current pointer.
	/// Calling it with no keys releases everything, which is what lets the next frame report a
	/// key-up. The arithmetic in the assertions assumes 60 frames a second: the fan test turns 30
	/// frames into 30/60 seconds.
	/// </summary>
	static void Frames(int count, params KeyCode[] keys)
	{
		Host.Hold(mouse, false, keys);
		Host.Step(count);
	}

	/// <summary>
	/// One frame with the key held and one with nothing held. The first frame gives GetKeyDown and
	/// the second GetKeyUp, since the stub compares each frame's held keys with the last frame's.
	/// </summary>
	static void Tap(KeyCode key)
	{
		Frames(1, key);
		Frames(1);
	}

	/// <summary>
	/// A pressed frame followed by a released frame at the same pointer position. This gives
	/// GetMouseButtonDown on the first frame and GetMouseButtonUp on the second.
	/// </summary>
	static void Click()
	{
		Host.Hold(mouse, true);
		Host.Step();
		Frames(1);
	}

	/// <summary>
	/// Projects the button's world position through the HUD camera, so the pointer lands on the
	/// screen pixel where that camera draws the button.
	/// </summary>
	static void PointAt(GameObject button)
	{
		mouse = Scenes.hudCamera.GetComponent<Camera>().WorldToScreenPoint(button.transform.position);
	}

	/// <summary>
	/// Captures everything written to Console while act runs. The finally restores the previous
	/// writer even if act throws, so later output is not lost into a discarded buffer.
	/// </summary>
	static string Printed(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { act(); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	/// <summary>
	/// Heading in degrees about the up axis: Atan2 of the rotated forward vector's x over its z. A
	/// heading of 0 faces +z and 90 faces +x. Dividing by Deg2Rad turns radians into degrees.
	/// </summary>
	static float Yaw(Quaternion rotation)
	{
		Vector3 forward = rotation * Vector3.forward;
		return (float)Math.Atan2(forward.x, forward.z) / Mathf.Deg2Rad;
	}

	static AgentBehaviors Hunter { get { return Scenes.hunter.GetComponent<AgentBehaviors>(); } }
	static PlayerBehavoir Player { get { return Scenes.player.GetComponent<PlayerBehavoir>(); } }
	static AudioSource Speaker { get { return AudioManager.Instance().audioSource; } }

	/// <summary>
	/// True only while the shared speaker plays and its clip is the one the manager stores at the
	/// sound's enum index. Once that clip has finished, this is false.
	/// </summary>
	static bool Sounded(AudioManager.SoundNames sound)
	{
		return Speaker.isPlaying && Speaker.clip == AudioManager.Instance().audioSounds[(int)sound];
	}

	[Fact]
	public void MenuButtonGrowsUnderThePointerAndReleasesOnlyAfterAPressOnIt()
	{
		Open("Menu");
		int released = 0;
		Scenes.credits.GetComponent<GenericButton>().releaseHandler += (sender, e) => released++;
		PointAt(Scenes.credits);
		Frames(1);
		// Hovering alone scales the credits button to 1.1.
		Assert.Equal(1.1f, Scenes.credits.transform.localScale.x, 4);
		PointAt(Scenes.quit);
		// A press made over Quit returns credits to scale 1. Sliding back onto credits and
		// releasing then fires no release, because only a press that began on the button counts.
		Host.Hold(mouse, true);
		Host.Step();
		Assert.Equal(1f, Scenes.credits.transform.localScale.x, 4);
		PointAt(Scenes.credits);
		Frames(1);
		Assert.Equal(0, released);
		Click();
		Assert.Equal(1, released);
	}

	[Fact]
	public void PlayFadesInOverHalfASecondThenLoadsTheHouse()
	{
		Open("Menu");
		PointAt(Scenes.play);
		Click();
		// Click adds two frames, so about 17 frames (roughly 0.28 s) have passed and the fader's
		// alpha is near half. The House level has loaded by 33 frames, about 0.55 s.
		Frames(15);
		Assert.InRange(Scenes.fader.GetComponent<tk2dSprite>().color.a, 0.45f, 0.55f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Frames(16);
		Assert.Equal("House", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsFadeInAndOutThenToggleThePanel()
	{
		Open("Menu");
		PointAt(Scenes.credits);
		Click();
		// After the same fade to half alpha, the panel stays hidden until 16 more frames pass. At
		// that point it shows and the fader object is deactivated.
		Frames(45);
		Assert.InRange(Scenes.fader.GetComponent<tk2dSprite>().color.a, 0.45f, 0.55f);
		Assert.False(Scenes.creditsPanel.activeSelf);
		Frames(16);
		Assert.True(Scenes.creditsPanel.activeSelf);
		Assert.False(Scenes.fader.activeSelf);
		Click();
		Frames(62);
		Assert.False(Scenes.creditsPanel.activeSelf);

		ButtonOpenGameObject open = Scenes.credits.GetComponent<ButtonOpenGameObject>();
		// With shouldCloseSelf set and the button named as its own object to close, the next click
		// opens the panel and deactivates the credits button itself.
		open.shouldCloseSelf = true;
		open.ownObjectToClose = Scenes.credits;
		Click();
		Frames(62);
		Assert.True(Scenes.creditsPanel.activeSelf);
		Assert.False(Scenes.credits.activeSelf);
	}

	[Fact]
	public void QuitClosesTheGameOnRelease()
	{
		Open("Menu");
		PointAt(Scenes.quit);
		Host.Hold(mouse, true);
		Host.Step();
		// Quit waits for the release frame, not the press.
		Assert.False(Host.quit);
		Frames(1);
		Assert.True(Host.quit);
	}

	[Fact]
	public void MenuScrollMovesTheBackdropWithThePointer()
	{
		Open("Menu");
		Frames(1);
		Assert.Equal(new Vector3(0, 0, 20).ToString(), Scenes.backdrop.transform.position.ToString());
		mouse = new Vector3(800, 600, 0);
		Frames(1);
		// Moving the pointer from the centre to the far corner (800, 600) shifts the backdrop from
		// (0, 0, 20) to (2, 1, 20).
		Assert.Equal(new Vector3(2, 1, 20).ToString(), Scenes.backdrop.transform.position.ToString());
	}

	[Fact]
	public void FitToScreenKeepsTheTextureAtTheScreensSize()
	{
		Open("Menu");
		Host.SetScreen(640, 480);
		Frames(1);
		Rect inset = Scenes.background.GetComponent<GUITexture>().pixelInset;
		// After a resize to 640×480, one frame makes the background's inset match the new size.
		Assert.Equal((640f, 480f), (inset.width, inset.height));
	}

	[Fact]
	public void ScrollTextureMovesTheOffsetWithTime()
	{
		Open("Menu");
		Frames(30);
		Vector2 offset = Scenes.clouds.GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex");
		// Over 30 frames (0.5 s) the offset reaches (0.05, 0.025), which is a rate of 0.1 and 0.05
		// per second.
		Assert.Equal(0.05f, offset.x, 4);
		Assert.Equal(0.025f, offset.y, 4);
	}

	[Fact]
	public void DestroySelfRemovesTheSplashAfterItsTime()
	{
		Open("Menu");
		Frames(110);
		// The splash still exists at frame 110 and is gone by frame 125.
		Assert.NotNull(GameObject.Find("Splash"));
		Frames(15);
		Assert.Null(GameObject.Find("Splash"));
	}

	[Fact]
	public void WalkingMovesTheBodyForwardAndGravityPullsItDownOffTheGround()
	{
		Open("House");
		Frames(31, KeyCode.W);
		Vector3 walked = Scenes.body.transform.position;
		// Thirty-one frames of W carry the body about 2.5 along z while it stays at height 0.9.
		Assert.Equal(2.5f, walked.z, 1);
		Assert.Equal(0.9f, walked.y, 4);
		Scenes.body.transform.position = new Vector3(0, 10, 0);
		Frames(30);
		// Dropped from height 10 and starting at rest under the stub's step, 30 frames fall 9.81 ×
		// (1 + … + 30) / 3600 ≈ 1.27, which leaves y near 8.73. After 90 more frames the body sits
		// near its walking height instead of far below it.
		Assert.InRange(Scenes.body.transform.position.y, 8.7f, 8.9f);
		Frames(90);
		Assert.InRange(Scenes.body.transform.position.y, 0.5f, 1);
	}

	[Fact]
	public void MouseTurnsTheBodyAndAPitchStepPastTheLimitIsSkipped()
	{
		Open("House");
		Frames(1);
		mouse.x += 100;
		Frames(1);
		// A 100-pixel sideways move should turn the body by 100 × 20 / 3600 ≈ 0.556 rad, about
		// 31.8°.
		Assert.Equal(100 * 20 / 3600f / Mathf.Deg2Rad, Yaw(Scenes.body.transform.rotation), 2);
		mouse.y += 30;
		Frames(1);
		Vector3 pitched = Scenes.body.transform.forward;
		Assert.NotEqual(0, pitched.y, 2);
		mouse.y += 300;
		Frames(1);
		// A 300-pixel vertical jump goes past the pitch limit, so that step is skipped and the
		// forward vector stays exactly as it was.
		Assert.Equal(pitched.ToString(), Scenes.body.transform.forward.ToString());
	}

	[Fact]
	public void CameraEasesTowardItsTarget()
	{
		Open("House");
		Scenes.mainCamera.transform.position = new Vector3(0, 1.5f, -6);
		Frames(1);
		// Placed at z −6, the camera moves to about −5 in a single frame.
		Assert.Equal(-5, Scenes.mainCamera.transform.position.z, 3);
	}

	[Fact]
	public void TappingEToggleTheLookedAtLightQPossessesAndTheGamepadWorksToo()
	{
		Open("House");
		Light light = Scenes.lamp.GetComponent<Light>();
		Tap(KeyCode.E);
		Assert.False(light.enabled);
		// Q only prints here, while in gamepad mode E is ignored and JoystickButton0 toggles the
		// lamp back on.
		Assert.Contains("Possess Object", Printed(() => Tap(KeyCode.Q)));
		Player.inputType = PlayerBehavoir.enumInputType.Gamepad;
		Tap(KeyCode.E);
		Assert.False(light.enabled);
		Tap(KeyCode.JoystickButton0);
		Assert.True(light.enabled);
	}

	[Fact]
	public void HoldingEFlickersThenOverloadsTheLightAndItTogglesNoMore()
	{
		Open("House");
		Light light = Scenes.lamp.GetComponent<Light>();
		GameObject shade = light.GetComponent<Object_Light>().lightProperties.shade;
		Frames(58, KeyCode.E);
		// Fifty-eight frames of holding E leave the intensity at 1. After 40 more frames it
		// flickers, and the shade's emission follows the flickering value.
		Assert.Equal(1f, light.intensity);
		Frames(40, KeyCode.E);
		Assert.NotEqual(1f, light.intensity, 2);
		Assert.Equal(light.intensity, shade.renderer.material.GetFloat("_EmmisivePower"));
		Frames(150, KeyCode.E);
		// By 248 held frames the light is overloaded: it is off, and its shade becomes a physics
		// body thrown upwards. After that, releasing E toggles nothing.
		Assert.False(light.enabled);
		Assert.False(shade.rigidbody.isKinematic);
		Assert.True(shade.transform.localPosition.y > 0.3f);
		Frames(2);
		Assert.False(light.enabled);
	}

	[Fact]
	public void ToggledLightSwitchesResetsItsIntensityAndSounds()
	{
		Open("House");
		Light light = Scenes.lamp.GetComponent<Light>();
		Material shade = light.GetComponent<Object_Light>().lightProperties.shade.renderer.material;
		light.intensity = 0.4f;
		Tap(KeyCode.E);
		// A toggle switches the light off and resets the intensity from 0.4 back to 1. The shade's
		// emission follows the light, reading 0 when off and 1 when on again.
		Assert.Equal((false, 1f), (light.enabled, light.intensity));
		Assert.True(Sounded(AudioManager.SoundNames.Light));
		Assert.Equal(0, shade.GetFloat("_EmmisivePower"));
		Tap(KeyCode.E);
		Assert.Equal(1, shade.GetFloat("_EmmisivePower"));
	}

	[Fact]
	public void RadioPlaysMutesOnToggleWobblesWhileOverloadingAndIsThrown()
	{
		Open("House");
		Frames(1);
		AudioSource speaker = Scenes.radio.GetComponent<AudioSource>();
		Object_Radio radio = Scenes.radio.GetComponent<Object_Radio>();
		Assert.True(speaker.isPlaying);
		radio.OnObjectToggle(Scenes.player);
		Assert.True(speaker.mute);
		radio.OnObjectOverloading(Scenes.player, 3);
		// An overloading level of 3 wobbles the pitch away from 1 but keeps it within 0.8 to 1.2.
		// A second toggle unmutes and restores pitch 1.
		Assert.InRange(speaker.pitch, 0.8f, 1.2f);
		Assert.NotEqual(1f, speaker.pitch);
		radio.OnObjectToggle(Scenes.player);
		Assert.Equal((false, 1f), (speaker.mute, speaker.pitch));
		radio.OnObjectOverload(Scenes.player);
		Frames(5);
		// Overload mutes the radio and throws it above a height of 1.5 within five frames.
		Assert.True(speaker.mute);
		Assert.True(Scenes.radio.transform.position.y > 1.5f);
	}

	[Fact]
	public void DoorEasesOpenWithItsSoundAndBackClosed()
	{
		Open("House");
		Object_Door door = Scenes.door.GetComponent<Object_Door>();
		Transform panel = Scenes.door.transform.GetChild(1);
		Frames(1);
		door.OnObjectToggle(Scenes.player);
		Assert.True(Sounded(AudioManager.SoundNames.Door));
		Frames(30);
		// The panel eases open: about −60° after 30 frames and nearly −90° after 150. After
		// closing, it is back near 0 after 150 more frames.
		Assert.InRange(Yaw(panel.localRotation), -70, -50);
		Frames(120);
		Assert.InRange(Yaw(panel.localRotation), -90, -89);
		door.OnObjectToggle(Scenes.player);
		Frames(150);
		Assert.InRange(Yaw(panel.localRotation), -1, 0);
	}

	[Fact]
	public void AudioManagerDropsASoundAskedForWhileAnotherPlays()
	{
		Open("House");
		AudioManager.Instance().PlaySound(AudioManager.SoundNames.Door);
		AudioManager.Instance().PlaySound(AudioManager.SoundNames.Jump);
		// The Jump request made while Door plays is dropped. After 31 frames Door has finished and
		// Jump is accepted.
		Assert.True(Sounded(AudioManager.SoundNames.Door));
		Frames(31);
		AudioManager.Instance().PlaySound(AudioManager.SoundNames.Jump);
		Assert.True(Sounded(AudioManager.SoundNames.Jump));
	}

	[Fact]
	public void ToggledLightScaresAHunterInRangeAndLeavesAFarOneAlone()
	{
		Open("House");
		GameObject far = Scenes.Hunter("Far Hunter", new Vector3(15, 0.9f, -15));
		Frames(1);
		Tap(KeyCode.E);
		Frames(30);
		// One toggle of the lamp scares the nearby hunter to 30% and sends it towards the lamp.
		// The hunter placed at (15, 0.9, −15) stays at 0%.
		Assert.Equal("Scared \n30%", Hunter.scarenessText.text);
		Assert.Equal(AgentBehaviors.BehaviorStates.GoToLocation, Hunter.currentState);
		Assert.Equal(Scenes.lamp.transform, Scenes.hunter.GetComponent<Agent>().targetLocation);
		Assert.InRange(Scenes.hunter.transform.position.z, 8, 9.5f);
		Assert.Equal("Scared \n0%", far.GetComponent<AgentBehaviors>().scarenessText.text);
		Assert.NotEqual(AgentBehaviors.BehaviorStates.GoToLocation, far.GetComponent<AgentBehaviors>().currentState);
	}

	[Fact]
	public void HunterCyclesItsDefaultsAndPatrolsFromTargetToTarget()
	{
		Open("House");
		Animation animation = Scenes.hunter.GetComponent<Animation>();
		Frames(2);
		// The timeline runs as follows. The hunter stands at frame 2, patrols by frame 62, sits
		// near z 12 by frame 136, and patrols again from about z 10 by frame 320.
		Assert.True(animation.IsPlaying("Stand"));
		Frames(60);
		Assert.Equal(AgentBehaviors.BehaviorStates.Patrol, Hunter.currentState);
		Assert.True(animation.IsPlaying("Walk"));
		Frames(74);
		Assert.Equal(AgentBehaviors.BehaviorStates.SittingAnimation, Hunter.currentState);
		Assert.True(animation.IsPlaying("Sit"));
		Assert.InRange(Scenes.hunter.transform.position.z, 11.75f, 12);
		Frames(184);
		Assert.Equal(AgentBehaviors.BehaviorStates.Patrol, Hunter.currentState);
		Assert.InRange(Scenes.hunter.transform.position.z, 10, 10.25f);
	}

	[Fact]
	public void SeenPlayerScaresTheHunterFillsTheMeterAndRaisesTheAlert()
	{
		Open("House");
		Frames(310);
		Transform hunter = Scenes.hunter.transform;
		Scenes.body.transform.position = hunter.position + hunter.forward * 2;
		Frames(2);
		Assert.Equal("Scared \n5%", Hunter.scarenessText.text);
		// The meter gains 50 and then decays once by the factor 0.999, giving 49.95.
		Assert.Equal(50 * 0.999, Player.hunterAmount, 3);
		Assert.True(Scenes.hunter.GetComponent<AgentDetection>().alertSymbol.activeSelf);
		Assert.True(Sounded(AudioManager.SoundNames.Alert));
		Frames(27);
		// Twenty-seven more frames in view add no further scare.
		Assert.Equal("Scared \n5%", Hunter.scarenessText.text);

		Scenes.body.transform.position = hunter.position + hunter.forward * 4;
		Frames(4);
		// Four units ahead, the scare rises to 7%, the meter reaches 58–59 and the hunter is
		// Alerted. Standing behind the hunter lets it return to one of its default states.
		Assert.Equal("Scared \n7%", Hunter.scarenessText.text);
		Assert.InRange(Player.hunterAmount, 58, 59);
		Assert.Equal(AgentBehaviors.BehaviorStates.Alerted, Hunter.currentState);
		Scenes.body.transform.position = hunter.position - hunter.forward * 2;
		Frames(1);
		Assert.Contains(Hunter.currentState, Hunter.defaultStates);
	}

	[Fact]
	public void AlertSymbolHidesAfterItsLatestShowingAndSoundsOnceInFiveSeconds()
	{
		Open("House");
		GameObject alert = Scenes.hunter.GetComponent<AgentDetection>().alertSymbol;
		Frames(301);
		alert.SetActive(true);
		Assert.True(Sounded(AudioManager.SoundNames.Alert));
		Frames(119);
		// The symbol shown at frame 301 stays up for 119 frames and is hidden by frame 121.
		// Showing it again 181 frames (about 3 s) after the first sound plays nothing.
		Assert.True(alert.activeSelf);
		Frames(2);
		Assert.False(alert.activeSelf);
		Frames(60);
		alert.SetActive(true);
		Assert.False(Speaker.isPlaying);
		Frames(119);
		Assert.True(alert.activeSelf);
		Frames(2);
		Assert.False(alert.activeSelf);
	}

	[Fact]
	public void WinShowsWhenEveryActiveHunterHasLeft()
	{
		Open("House");
		AgentBehaviors second = Scenes.Hunter("Second Hunter", new Vector3(15, 0.9f, -15)).GetComponent<AgentBehaviors>();
		Scenes.Hunter("Away Hunter", new Vector3(-15, 0.9f, -15)).SetActive(false);
		Frames(1);
		Hunter.ScareAI(100);
		Frames(1);
		// The escaping first hunter alone is not enough for a win. Once the active second hunter
		// also escapes, the win screen shows and the body is deactivated. The inactive Away Hunter
		// is not waited for.
		Assert.True(Hunter.isEscaping);
		Assert.False(Scenes.winScreen.activeSelf);
		Frames(60);
		Assert.Equal(Scenes.houseDoor.transform, Scenes.hunter.GetComponent<Agent>().targetLocation);
		Assert.InRange(Scenes.hunter.transform.position.z, 12, 14);
		second.ScareAI(100);
		Frames(1);
		Assert.True(Scenes.winScreen.activeSelf);
		Assert.False(Scenes.body.activeSelf);
	}

	[Fact]
	public void MeterDecaysEachFrameAndPast100ShowsTheLoseScreen()
	{
		Open("House");
		Player.AddHunterAmount(50);
		Frames(60);
		// Sixty frames decay 50 to 50 × 0.999^60 ≈ 47.09, and the progress bar shows 1% of that,
		// about 0.47. Adding 60 takes the meter to about 107, which is past 100.
		Assert.Equal(50 * Math.Pow(0.999, 60), Player.hunterAmount, 3);
		Assert.Equal(Player.hunterAmount * 0.01f, Player.hunterProgress.Value, 5);
		Assert.False(Scenes.loseScreen.activeSelf);
		Player.AddHunterAmount(60);
		Frames(1);
		Assert.True(Scenes.loseScreen.activeSelf);
		Assert.False(Scenes.body.activeSelf);
	}

	[Fact]
	public void HudMarkerFollowsTheHunterOnScreen()
	{
		Open("House");
		Transform marker = Hunter.scarenessText.transform;
		Frames(1);
		Camera view = Camera.main;
		Vector2 seen = view.WorldToScreenPoint(Scenes.hunter.transform.position);
		Vector2 shown = view.WorldToScreenPoint(marker.position);
		// The marker projects onto the hunter's screen point at scale 0.15. At z 40 it shrinks to
		// 0.01, and with the hunter at z −10 it is parked at (−100, −100).
		Assert.Equal(seen.ToString(), shown.ToString());
		Assert.Equal(0.15f, marker.localScale.x);
		Scenes.hunter.transform.position = new Vector3(0, 0.9f, 40);
		Frames(1);
		Assert.Equal(0.01f, marker.localScale.x);
		Scenes.hunter.transform.position = new Vector3(0, 0.9f, -10);
		Frames(1);
		Assert.Equal(new Vector3(-100, -100, 0.8758961f).ToString(), marker.position.ToString());
	}

	[Fact]
	public void FanPushesThePlayerInsideItAndSpinsItsBlade()
	{
		Open("House");
		Frames(30);
		Transform blade = Scenes.fan.transform.GetChild(0);
		// Thirty frames turn the blade 6 × 0.5 = 3 rad, about 171.9°. Outside the fan the body
		// keeps height 0.9, and once placed inside it is pushed away within two frames.
		Assert.Equal(6 * 30 / 60f / Mathf.Deg2Rad, Yaw(blade.localRotation), 2);
		Assert.Equal(0.9f, Scenes.body.transform.position.y, 4);
		Scenes.body.transform.position = Scenes.fan.transform.position;
		Frames(2);
		Assert.NotEqual(Scenes.fan.transform.position.ToString(), Scenes.body.transform.position.ToString());
	}

	[Fact]
	public void GizmosDrawTheScareRadiusGreyOrYellowWithAHunterInRange()
	{
		Open("House");
		Frames(1);
		// Radius 8 is drawn yellow while the hunter is nearby and grey once the hunter is moved to
		// z 30.
		Assert.Contains("radius 8 " + Color.yellow, Printed(() => Host.DrawGizmos(Scenes.door)));
		Scenes.hunter.transform.position = new Vector3(0, 0.9f, 30);
		Frames(1);
		Assert.Contains("radius 8 " + Color.grey, Printed(() => Host.DrawGizmos(Scenes.door)));
	}

	[Fact]
	public void DeliberateReactsInThreeBandsOneScareBehind()
	{
		Open("House");
		Frames(1);
		Hunter.ScareAI(80);
		// Totals of 80 and then 90 give Alerted and then a chase of the body. Adding 21 with
		// rationality halved reads 100% and sends the hunter to the house door with its text
		// hidden.
		Assert.Equal(AgentBehaviors.BehaviorStates.Alerted, Hunter.currentState);
		Hunter.ScareAI(10);
		Assert.Equal(AgentBehaviors.BehaviorStates.ChasePlayer, Hunter.currentState);
		Assert.Equal(Scenes.body.transform, Hunter.navAgent.targetLocation);
		Hunter.rationality = 0.5f;
		Hunter.ScareAI(21);
		Frames(1);
		Assert.Equal("Scared \n100%", Hunter.scarenessText.text);
		Assert.Equal(AgentBehaviors.BehaviorStates.GoToLocation, Hunter.currentState);
		Assert.Equal(Scenes.houseDoor.transform, Hunter.navAgent.targetLocation);
		Assert.False(Hunter.scarenessText.gameObject.activeSelf);
	}

	[Fact]
	public void EscapingHunterTakesOnlyOverridingStates()
	{
		Open("House");
		Frames(1);
		Hunter.isEscaping = true;
		Hunter.ChangeState(AgentBehaviors.BehaviorStates.Patrol, false);
		Hunter.BackToDefault();
		Hunter.ScareAI(50);
		// While escaping, the non-overriding Patrol, BackToDefault and a 50 scare all leave
		// StandingAnimation in place, and the scare shows 0%. Only the overriding Patrol changes
		// the state.
		Assert.Equal(AgentBehaviors.BehaviorStates.StandingAnimation, Hunter.currentState);
		Hunter.ChangeState(AgentBehaviors.BehaviorStates.Patrol, true);
		Assert.Equal(AgentBehaviors.BehaviorStates.Patrol, Hunter.currentState);
		Frames(1);
		Assert.Equal("Scared \n0%", Hunter.scarenessText.text);
	}

	[Fact]
	public void ToggleIsForThePlayerForAnAiOnlyWhereAllowedAndForNobodyAfterOverload()
	{
		Open("House");
		Frames(1);
		Object_Light lamp = Scenes.lamp.GetComponent<Object_Light>();
		Light light = Scenes.lamp.GetComponent<Light>();
		lamp.OnObjectToggle(Scenes.hunter);
		Assert.True(light.enabled);
		lamp.objectProperties.canAiTigger = true;
		lamp.OnObjectToggle(Scenes.hunter);
		// The hunter toggles only after canAiTigger is set. Its overload does nothing, while the
		// player's overload turns the light off, and after that no toggle from either side changes
		// it.
		Assert.False(light.enabled);
		lamp.OnObjectToggle(Scenes.player);
		Assert.True(light.enabled);
		lamp.OnObjectOverload(Scenes.hunter);
		Assert.True(light.enabled);
		lamp.OnObjectOverload(Scenes.player);
		lamp.OnObjectToggle(Scenes.player);
		lamp.OnObjectToggle(Scenes.hunter);
		Assert.False(light.enabled);
	}
}
