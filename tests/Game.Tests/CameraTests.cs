/*
 * Builds small scenes through Scene.Load, advances simulated time with Host.Run and Host.Frame and
 * presses keys with Scene.Keys, then checks camera components, saved preferences and what
 * Host.Drawn records. Many waits sit just past the moment at which an assertion first holds, such
 * as 2.1 s for the rear camera or 6.2 s for the minimap blips. MiniMapRace serves both minimap
 * tests and returns the map still disabled, so the enabling script can be checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Race cameras and the minimap.
public class CameraTests {
	[Fact]
	public void RearCameraAndItsTextureTakeTheSavedChoiceAtGoAndBTogglesAndSaves () {
		Camera rear = null;
		UIWidget texture = null;
		Scene.Load(() => {
			rear = Scene.Add<Camera>("Rear");
			Scene.Add<RearCamera>().rearCamera = rear;
			texture = Scene.Make("RearTexture", typeof(UIWidget), typeof(Rear_Cam_Texture)).GetComponent<UIWidget>();
		}, 2, "RearCameraEnabled=1");
		// The preference string saves the choice as 1, so after 2.1 s the texture is fully shown.
		Host.Run(2.1f);
		Assert.Equal(1f, texture.alpha);
		Scene.Keys(KeyCode.B);
		// Toggling with B logs nothing, and the camera and its texture turn off together.
		Assert.Empty(Host.Logged);
		Assert.False(rear.enabled);
		Assert.Equal(0f, texture.alpha);
		Scene.Keys(KeyCode.B);
		Assert.Equal(1f, texture.alpha);
		// With the race marked as started and both forced off by hand, the next 0.2 s must bring
		// them back from the saved choice, which is still 1 here.
		GameManager.raceStarted = true;
		rear.enabled = false;
		texture.alpha = 0f;
		Host.Run(0.2f);
		Assert.True(rear.enabled);
		Assert.Equal(1f, texture.alpha);
		Scene.Keys(KeyCode.B);
		Assert.False(rear.enabled);
		Assert.Equal(0f, texture.alpha);
		// The default of 1 passed to GetInt makes this check fail unless the B press actually
		// stored a 0.
		Assert.Equal(0, PlayerPrefs.GetInt("RearCameraEnabled", 1));
		Scene.Keys(KeyCode.B);
		Assert.Equal(1, PlayerPrefs.GetInt("RearCameraEnabled"));
	}

	[Fact]
	public void RearViewMirrorIsMirroredTakesTheSavedChoiceAndBTogglesIt () {
		Camera mirror = null;
		Scene.Load(() => {
			mirror = Scene.Make("Mirror", typeof(Camera), typeof(RearViewMirrorCam)).GetComponent<Camera>();
			Scene.Add<RearViewMirrorManager>().RearViewMirror = Scene.Texture("mirror");
		}, 2, "renderMirrorPref=0");
		// Negating the [0,0] element of the projection matrix flips the image left to right; the
		// unflipped value is read before the first frame.
		float normal = mirror.projectionMatrix[0, 0];
		Host.Frame(0.02f);
		Assert.Equal(-normal, mirror.projectionMatrix[0, 0]);
		Assert.False(mirror.enabled);
		Assert.False(RearViewMirrorManager.renderMirrorTex);
		// The saved choice 0 keeps the mirror camera off and its texture undrawn until B is
		// pressed.
		Assert.DoesNotContain(Host.Drawn, d => d.text == "mirror");
		Scene.Keys(KeyCode.B);
		Assert.True(mirror.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("renderMirrorPref"));
		// As fractions of 1024 by 768, the expected values are 0.325, 0.01, 0.355 and 0.22.
		Assert.Equal(new Rect(332.8f, 7.68f, 363.52f, 168.96f).ToString(), Host.Drawn.Single(d => d.text == "mirror").rect.ToString());
		Assert.False(GL.revertBackfacing);
	}

	[Fact]
	public void InvertCameraMirrorsWithoutCompoundingAndCullDistancesAreSet () {
		Camera invert = null, main = null, main2 = null, rear = null, sel = null;
		Scene.Load(() => {
			invert = Scene.Make("Invert", typeof(InvertCamera)).GetComponent<Camera>();
			main = Scene.Make("Main", typeof(Camera), typeof(MainCam_LayerCullDistance)).GetComponent<Camera>();
			main2 = Scene.Make("Main2", typeof(Camera), typeof(MainCam_LayerCullDistance2)).GetComponent<Camera>();
			rear = Scene.Make("Rear", typeof(Camera), typeof(Rear_LayerCullDistance)).GetComponent<Camera>();
			sel = Scene.Make("Sel", typeof(Camera), typeof(Sel_LayerCullDist)).GetComponent<Camera>();
		}, 2);
		float normal = invert.projectionMatrix[0, 0];
		// After 0.06 s the element is still negated once and not back to its normal value, so the
		// flip is not applied on top of itself.
		Host.Run(0.06f);
		Assert.Equal(-normal, invert.projectionMatrix[0, 0]);
		Assert.Equal(new[] { 400f, 50f, 100f, 10f }, new[] { main.layerCullDistances[13], main2.layerCullDistances[8], rear.layerCullDistances[13], sel.layerCullDistances[9] });
		// A layer that no script sets keeps a cull distance of 0.
		Assert.Equal(0f, main.layerCullDistances[9]);
	}

	[Fact]
	public void TrackCameraFollowsBehindAndAboveAndTheMapCameraWaitsForThePlayer () {
		Transform target = null, cam = null;
		GameObject map = null;
		Scene.Load(() => {
			target = new GameObject("Target").transform;
			target.rotation = Quaternion.Euler(0f, 90f, 0f);
			cam = Scene.Add<TrackBuildRCamera>().transform;
			// The script's target field is private, so the test sets it by reflection.
			typeof(TrackBuildRCamera).GetField("target", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(cam.GetComponent<TrackBuildRCamera>(), target);
			map = new GameObject("MapCamera");
			map.SetActive(false);
			Scene.Add<SetActiveMapCamera>().mapCamera = map;
		}, 2);
		Host.Frame(0.02f);
		// After its 90° yaw the target faces +x, so (-4.5, 2, 0) is 4.5 units behind it and 2
		// above; a dot product over 0.999 means the camera looks straight at it.
		Scene.Near(new Vector3(-4.5f, 2f, 0f), cam.position);
		Assert.True(Vector3.Dot(cam.forward, (target.position - cam.position).normalized) > 0.999f);
		// For a full second with no player, the map camera stays inactive; setting playerExists
		// turns it on within 0.4 s.
		Host.Run(1f);
		Assert.False(map.activeSelf);
		InstantiatePlayerCar.playerExists = true;
		Host.Run(0.4f);
		Assert.True(map.activeSelf);
	}

	static MiniMapOffset MiniMapRace () {
		MiniMapOffset map = null;
		Scene.Load(() => {
			Example.BuildRaceLevel();
			GameObject go = Scene.Make("MiniMap", typeof(MiniMapOffset), typeof(EnableMiniMapOffsetCsharp));
			map = go.GetComponent<MiniMapOffset>();
			map.enabled = false;
		}, 2, "opponentsPrefs=3");
		return map;
	}

	[Fact]
	public void MinimapShowsBlipsForThePlayerEachRivalRacingAndTheFinishOnceTheRaceStarted () {
		MiniMapOffset map = MiniMapRace();
		Host.Run(1f);
		// The enabling script has switched the map on within 1 s, but no blips are drawn until the
		// race starts.
		Assert.True(map.enabled);
		Assert.DoesNotContain(Host.Drawn, d => d.kind == "Box");
		Host.Run(5.2f);
		Host.Drawn.RemoveAll(d => d.kind != "Box");
		// At 6.2 s there are five boxes: the player, the three rivals from opponentsPrefs=3 and
		// the finish.
		Assert.Equal(5, Host.Drawn.Count);
		Assert.Equal(new Rect(46f, 66.5f, 8f, 8f), Host.Drawn[0].rect);
		Assert.Equal(new Rect(50f, 70f, 4f, 8f), Host.Drawn[4].rect);
		GameObject.FindWithTag("CompCar").SetActive(false);
		// Deactivating one rival drops the count to four on the next frame.
		Host.Frame(0.02f);
		Assert.Equal(4, Host.Drawn.Count(d => d.kind == "Box"));
	}

	[Fact]
	public void MinimapPlacesARivalBlipByItsMapPosition () {
		MiniMapOffset map = MiniMapRace();
		Host.Run(6.2f);
		GameObject rival = GameObject.FindWithTag("CompCar");
		// A rival moved to this world position must show as a 4 by 4 blip at (58, 88).
		rival.transform.position = new Vector3(100f, 0f, -200f);
		Host.Frame(0.02f);
		Assert.Contains(new Rect(58f, 88f, 4f, 4f), Host.Drawn.Select(d => d.rect));
	}
}
