/*
 * Drives the showroom's behaviours through levels built by Scene.Load, then checks saved
 * preferences, paint, cameras, labels, slides and random scenery through the stubbed Host. Each
 * test creates its objects inside the level callback, so they exist before the level's first
 * frame, and then advances time with Host.Frame or Host.Run. The paint tests share the static
 * bars, body and shared fields. Picker refills all three on each call, so a test reads only what
 * its own build made.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The showroom.
public class ShowroomTests {
	[Fact]
	public void ShowroomSettingsShowAndSaveVolumeUnitAndGearboxAndTheKeysReloadAndErase () {
		// Counts level builds, because the reload key combination must build the level a second
		// time.
		int builds = 0;
		UISlider slider = null;
		UIPopupList speed = null, gearbox = null;
		Scene.Load(() => {
			builds++;
			slider = Scene.Add<UISlider>("Volume");
			speed = Scene.Add<UIPopupList>("Speed");
			gearbox = Scene.Add<UIPopupList>("Gearbox");
			CarSelectionManager manager = Scene.Add<CarSelectionManager>();
			manager.carSoundSliderGo = slider.gameObject;
			slider.onChange.Add(manager.CarSoundUpdate);
			speed.onChange.Add(manager.MphPrefsUpdate);
			gearbox.onChange.Add(manager.AutomaticPrefsUpdate);
		}, 1);
		// Saved after the load but before the first frame, so the slider can only show 0.3 if the
		// volume is read on that frame and not during the build.
		PlayerPrefs.SetFloat("carSoundVolume", 0.3f);
		Host.Frame(0.02f);
		Assert.Equal(0.3f, slider.value);
		// Changing each control fires its onChange handler, which must write the matching
		// preference at once, without a frame passing.
		slider.value = 0.8f;
		speed.value = "MPH";
		gearbox.value = "Manual";
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("carSoundVolume"));
		Assert.Equal("MPH", PlayerPrefs.GetString("carsSpeedPrefs"));
		Assert.Equal("Manual", PlayerPrefs.GetString("transmissionPrefs"));

		// Ctrl+Alt+X reloads the level, which makes builds 2. Ctrl+Shift+F12 then erases the saved
		// preferences, so the speed key falls back to the default passed in.
		Scene.Keys(KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.X);
		Assert.Equal(2, builds);
		Scene.Keys(KeyCode.LeftControl, KeyCode.LeftShift, KeyCode.F12);
		Assert.Equal("none", PlayerPrefs.GetString("carsSpeedPrefs", "none"));
	}

	/// <summary>
	/// Filled by Picker and read by the paint tests.
	/// </summary>
	static UIScrollBar[] bars;
	static Renderer body;
	static Material shared;

	static CarColorEnzo Picker (bool dev) {
		bars = new[] { "Red", "Green", "Blue" }.Select(n => Scene.Add<UIScrollBar>(n)).ToArray();
		body = Scene.Add<MeshRenderer>("Body");
		// Keeps the original shared material so the tests can tell whether painting made a
		// per-object copy.
		body.sharedMaterial = shared = new Material();
		CarColorEnzo picker = Scene.Add<CarColorEnzo>();
		picker.redUIScrollbarGo = bars[0].gameObject;
		picker.greenUIScrollbarGo = bars[1].gameObject;
		picker.blueUIScrollbarGo = bars[2].gameObject;
		picker.carBody = body.gameObject;
		picker.dev = dev;
		return picker;
	}

	[Fact]
	public void PaintStartsAtTheSavedColourPaintsTheBodyAndSavesWhenDisabled () {
		CarColorEnzo picker = null;
		Scene.Load(() => picker = Picker(false), 1, "redColorEnzo=0.2");
		// Only red is saved, as 0.2, so green and blue start at 0.
		Assert.Equal(new[] { 0.2f, 0f, 0f }, bars.Select(b => b.value));
		bars[1].value = 0.5f;
		Host.Frame(0.02f);
		Assert.Equal(new Color(0.2f, 0.5f, 0f), body.material.color);
		// Outside dev mode the painted material must be a separate instance, so the shared
		// material is left as it was.
		Assert.NotSame(shared, body.material);
		// Disabling the picker saves the colour, and re-enabling it must leave green at the saved
		// 0.5.
		picker.enabled = false;
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("greenColorEnzo"));

		picker.enabled = true;
		Assert.Equal(0.5f, bars[1].value);
	}

	[Fact]
	public void PaintInDevModeChangesTheSharedMaterial () {
		Scene.Load(() => Picker(true), 1);
		bars[2].value = 1f;
		Host.Frame(0.02f);
		Assert.Same(shared, body.sharedMaterial);
		// No red is saved here, yet the expected colour has red 0.8, green 0 and the new blue 1,
		// all written onto the shared material itself.
		Assert.Equal(new Color(0.8f, 0f, 1f), shared.color);
	}

	[Fact]
	public void ShowroomCamerasPathsSwapLabelAndSlides () {
		GameObject[] paths = null;
		SwapCamE swap = null;
		Transform a = null, b = null;
		TextAlpha label = null;
		SlideShow slides = null;
		Scene.Load(() => {
			paths = new[] { new GameObject("P0"), new GameObject("P1") };
			foreach (GameObject p in paths)
				p.SetActive(false);
			Scene.Add<CameraPathManager>().cameraPaths = paths;
			a = new GameObject("A").transform;
			a.position = new Vector3(10, 0, 0);
			b = new GameObject("B").transform;
			b.position = new Vector3(0, 0, -10);
			swap = Scene.Add<SwapCamE>();
			swap.LookObjects = new[] { a, b };
			swap.smooth = false;
			Scene.Add<Text>("camera Number Text");
			label = Scene.Add<TextAlpha>();
			slides = Scene.Add<SlideShow>();
			slides.slides = new[] { Scene.Texture("s0"), Scene.Texture("s1") };
			slides.changeTime = 2f;
		}, 1);
		Host.Frame(0.02f);
		// The first frame switches on exactly one of the inactive camera paths.
		Assert.Single(paths, p => p.activeSelf);
		// The camera sits at the origin, so facing A at (10,0,0) gives a forward of +x. With
		// smoothing off, the turn is instant.
		Assert.Equal(1f, Vector3.Dot(swap.transform.forward, Vector3.right), 3);
		Scene.Keys(KeyCode.C);
		Assert.Equal(1f, Vector3.Dot(swap.transform.forward, -Vector3.forward), 3);
		// A second C wraps past the last look target back to index 0.
		Scene.Keys(KeyCode.C);
		Assert.Equal(0, swap.CamNum);

		// Exit fades the camera-number text to alpha 0 and Enter brings it back to 1, with no time
		// advanced.
		label.LabelAlphaExit();
		Assert.Equal(0f, Scene.Find<Text>("camera Number Text").color.a);
		label.LabelAlphaEnter();
		Assert.Equal(1f, Scene.Find<Text>("camera Number Text").color.a);

		GUITexture screen = slides.guiTexture;
		Assert.Equal("s0", screen.texture.name);
		// About 0.14 s of frames have passed since the load. With changeTime 2, the texture is
		// still s0 at 1.84 s, s1 at 2.14 s, and back to s0 at 4.24 s.
		Host.Run(1.7f);
		Assert.Equal("s0", screen.texture.name);
		Host.Run(0.3f);
		Assert.Equal("s1", screen.texture.name);
		Host.Run(2.1f);
		Assert.Equal("s0", screen.texture.name);
	}

	[Fact]
	public void SmoothSwapTurnsPartWayTowardsTheTarget () {
		SwapCamE swap = null;
		Scene.Load(() => {
			Transform target = new GameObject("A").transform;
			target.position = new Vector3(10, 0, 0);
			swap = Scene.Add<SwapCamE>();
			swap.LookObjects = new[] { target };
		}, 1);
		// Smoothing is on by default, so after 0.5 s the camera has turned only part way. Its dot
		// product with +x must therefore lie between 0.1 and 0.95.
		Host.Run(0.5f);
		float towards = Vector3.Dot(swap.transform.forward, Vector3.right);
		Assert.InRange(towards, 0.1f, 0.95f);
	}

	[Fact]
	public void RandomSceneryPicksSkyBannerAndRivalPaint () {
		// There are eleven materials. The sky may pick any of them, the banner only m0 or m1, and
		// the rival car parts only m5 to m10.
		Material[] mats = Enumerable.Range(0, 11).Select(i => new Material { name = "m" + i }).ToArray();
		MeshRenderer sky = null, banner = null, body = null;
		MeshRenderer[] muscle = null;
		Scene.Load(() => {
			sky = Scene.Make("Sky", typeof(MeshRenderer), typeof(ChangeSkyMat)).GetComponent<MeshRenderer>();
			sky.GetComponent<ChangeSkyMat>().MatList = mats;
			banner = Scene.Make("Banner", typeof(MeshRenderer), typeof(ChangeAdBannerMat)).GetComponent<MeshRenderer>();
			banner.GetComponent<ChangeAdBannerMat>().MatList = mats.Take(2).ToArray();
			body = Scene.Add<MeshRenderer>("Body");
			Scene.Add<CompCarRandomColor>().CompCarBody = body.gameObject;
			muscle = Enumerable.Range(0, 5).Select(i => Scene.Add<MeshRenderer>("Part" + i)).ToArray();
			CompCarRandomMat random = Scene.Add<CompCarRandomMat>();
			random.MuscleCompCarBody = muscle.Select(m => m.gameObject).ToArray();
			random.MatList = mats.Skip(5).ToArray();
		}, 1);
		// The sky is checked before any frame, so its pick must happen while the level loads. The
		// banner and parts are checked only after one frame.
		Assert.Contains(sky.sharedMaterial, mats);
		Host.Frame(0.02f);
		Assert.Contains(banner.sharedMaterial, mats.Take(2));
		Assert.Contains(muscle[0].sharedMaterial, mats.Skip(5));
		// Every part of the rival car must end up with the same material.
		Assert.All(muscle, m => Assert.Same(muscle[0].sharedMaterial, m.sharedMaterial));
		// The rival body gets a random colour, and the test only requires it not to be white.
		Assert.NotEqual(Color.white, body.material.color);
	}
}
