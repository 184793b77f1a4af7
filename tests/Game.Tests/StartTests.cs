/*
 * Checks the boot splash, the start and splash screens, and the car-selection bundle loader
 * against the stubbed Host. Host records drawn rectangles, stream progress, registered bundles and
 * log lines. Each test registers its levels with Host.AddLevel and sets progress with
 * Host.SetStreamProgress or Host.AddBundle before advancing time.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Start and loading.
public class StartTests {
	[Fact]
	public void BootSplashDrawsScaledOverBlackWhileTheNextLevelLoadsThenStops () {
		Scene.Fresh();
		Host.AddLevel(1, "Start", () => {});
		Host.AddLevel(0, "Boot", () => {
			Scene.Add<InitLevelManager>().splash = new Texture2D(1600, 800) { name = "splash" };
		});
		Application.LoadLevel(0);
		Host.Frame(0.02f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("InitLevelManager"));
		// The first draw covers the 1024x768 screen. The 1600x800 splash, scaled to width 1024,
		// becomes 512 high and is centred at y = (768 - 512) / 2 = 128.
		Assert.Equal(new Rect(0, 0, 1024, 768), Host.Drawn[0].rect);
		Assert.Equal(new Rect(0, 128, 1024, 512), Host.Drawn.Single(d => d.text == "splash").rect);
		Host.Frame(0.02f);
		// Once the next level has loaded, nothing more is drawn.
		Assert.Empty(Host.Drawn);
	}

	[Fact]
	public void StartScreenBarFollowsStreamingThenPlayShows4SecondsAfterItCanLoad () {
		GameObject bar = null, play = null;
		Scene.Load(() => {
			bar = Scene.Make("Bar", typeof(UIProgressBar));
			play = new GameObject("Play");
			play.SetActive(false);
			Starting_Screen screen = Scene.Add<Starting_Screen>();
			screen.progressBarGo = bar;
			screen.playButton = play;
			Host.AddLevel(1, "CarShowroom", () => {});
			Host.SetStreamProgress(1, 0.4f);
		}, 0);
		Host.Frame(0.02f);
		Assert.Equal(0.4f, bar.GetComponent<UIProgressBar>().value);
		Host.SetStreamProgress(1, 1f);
		// The play button must appear 4 s after streaming completes: it is still hidden after 3.9
		// s and shown after 4.1 s.
		Host.Run(3.9f);
		Assert.True(bar.activeSelf);
		Assert.False(play.activeSelf);
		Host.Run(0.2f);
		Assert.False(bar.activeSelf);
		Assert.True(play.activeSelf);
	}

	[Fact]
	public void SplashBarFollowsTheShowroomAndHidesAndLoadsItWhenReady () {
		UIProgressBar bar = null;
		Scene.Load(() => {
			bar = Scene.Add<UIProgressBar>("Bar");
			Scene.Add<Splash>().progressBarGo = bar.gameObject;
			Host.AddLevel(1, "CarShowroom", () => {});
			Host.SetStreamProgress(1, 0.5f);
		}, 0);
		Host.Run(1f);
		Assert.Equal(0.5f, bar.value);
		// While the showroom is still streaming, the bar stays opaque and level 0 stays loaded.
		Assert.Equal(1f, bar.alpha);
		Assert.Equal(0, Application.loadedLevel);
		Host.SetStreamProgress(1, 1f);
		Host.Run(0.3f);
		Assert.Equal(0f, bar.alpha);
		Assert.Equal("CarShowroom", Application.loadedLevelName);
	}

	static Load_Car_Sel_AB Loader () {
		UIProgressBar bar = Scene.Add<UIProgressBar>("Bar");
		Load_Car_Sel_AB loader = Scene.Make("Loader", typeof(AudioListener), typeof(Load_Car_Sel_AB)).GetComponent<Load_Car_Sel_AB>();
		loader.progressBarGo = bar.gameObject;
		return loader;
	}

	[Fact]
	public void CarSelectionDownloadsShowsProgressInstantiatesAndTurnsTheLoaderOff () {
		Load_Car_Sel_AB loader = null;
		Scene.Load(() => loader = Loader(), 1);
		GameObject assets = new GameObject("Assets");
		assets.SetActive(false);
		Object.DontDestroyOnLoad(assets);
		GameObject content = new GameObject("SRP2_Car_Sel_AB");
		content.transform.parent = assets.transform;
		Host.Frame(0.02f);
		// The loader's private WWW is read by reflection, so a bundle can be registered at the URL
		// it requested.
		WWW www = (WWW)typeof(Load_Car_Sel_AB).GetField("www", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loader);
		Host.AddBundle(www.url, new AssetBundle(content));
		Host.Frame(0.02f);
		Assert.Equal(0.25f, Scene.Find<UIProgressBar>("Bar").value);
		Host.Run(0.2f);
		Assert.NotNull(GameObject.Find("SRP2_Car_Sel_AB(Clone)"));
		Assert.False(loader.GetComponent<AudioListener>().enabled);
		Assert.False(loader.gameObject.activeSelf);

		// A second visit instantiates from the kept bundle at once.
		Application.LoadLevel(1);
		Host.Frame(0.02f);
		Assert.NotNull(GameObject.Find("SRP2_Car_Sel_AB(Clone)"));
		Assert.False(GameObject.Find("Bar") == null);
		// GameObject.Find skips inactive objects, so a null result means the loader is not left
		// active on the second visit.
		Assert.Null(GameObject.Find("Loader"));
	}

	[Fact]
	public void CarSelectionDownloadThatFailsLogsItsErrorAndKeepsTheLoader () {
		Scene.Load(() => Loader(), 1);
		Host.Run(0.1f);
		// With no bundle registered the request fails. The error is logged, the downloaded flag
		// stays false and the loader stays in the scene.
		Assert.Contains(Host.Logged, l => l.StartsWith("Cannot resolve destination host"));
		Assert.False(Load_Car_Sel_AB.bundle_Car_Sel_AB_Downloaded);
		Assert.NotNull(GameObject.Find("Loader"));
	}
}
