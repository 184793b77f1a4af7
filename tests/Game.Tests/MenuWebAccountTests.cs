/*
 * Checks the race and finish menus, window and fullscreen switching, the web host checks, the
 * branding links, the account panel and the ball controller. Piracy and Branding each build a
 * one-script scene with a chosen platform and page URL. Panel turns everything Host drew into text
 * and adds " (off)" for disabled items, so the account panel's labels and buttons can be compared
 * as one array. Opened links and evaluated JavaScript are read back from Host.OpenedURLs and
 * Host.Evaluated.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Menus, window, web checks, account panel and ball.
public class MenuWebAccountTests {
	[Fact]
	public void MenuGuiFadesToTheMenuOrReloadsTheLevelByName () {
		int builds = 0;
		Scene.Load(() => {
			builds++;
			new GameObject("Level5") { tag = "SceneName" };
			Scene.Add<MenuGUI>();
		}, 5);
		Host.AddLevel(1, "CarShowroom", () => {});
		Host.Frame(0.02f);
		// Restart disables the menu at once and reloads the level about a second later: there is
		// still one build after 0.98 s and a second one by 1.02 s.
		Host.Click("Restart");
		Host.Frame(0.02f);
		Assert.False(Scene.Find<MenuGUI>("MenuGUI").enabled);
		Host.Run(0.98f);
		Assert.Equal(1, builds);
		Host.Run(0.04f);
		Assert.Equal(2, builds);
		// The reload leaves an AutoFade overlay, which is gone 0.3 s later.
		Assert.Contains(Host.Drawn, d => d.text == "AutoFade");
		Host.Run(0.3f);
		Assert.Null(GameObject.Find("AutoFade"));
		Host.Click("Menu");
		Host.Run(1.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FinishMenuButtonsAndOTogglesOptions () {
		Scene.Race();
		Host.AddLevel(1, "CarShowroom", () => {});
		NGUIButtonMethods2 buttons = Scene.Find<NGUIButtonMethods2>("FinishMenuButtons");
		UIWidget options = Scene.Find<UIWidget>("GameOptions"), menu = Scene.Find<UIWidget>("RaceFinishMenu");
		menu.alpha = 1f;
		buttons.ShowGameOptionsWidget();
		Host.Run(0.3f);
		// Showing the options fades them in over 0.3 s and fades the finish menu out.
		Assert.Equal(new[] { 1f, 0f }, new[] { options.alpha, menu.alpha });
		// O hides the options, and a second O shows them again.
		Scene.Keys(KeyCode.O);
		Host.Run(0.2f);
		Assert.Equal(0f, options.alpha);
		Scene.Keys(KeyCode.O);
		Host.Run(0.3f);
		Assert.Equal(1f, options.alpha);
		buttons.CloseGameOptions();
		Host.Run(0.2f);
		Assert.Equal(0f, options.alpha);
		buttons.GoToSeldeliaGames();
		buttons.GoToDownloadGame();
		buttons.Y8LogoClick();
		// The portal link from the logo carries tracking parameters, so only its start is
		// compared.
		Assert.Equal(new[] { "http://www.racegames.example/", "http://www.racegames.example/download/" }, Host.OpenedURLs.Take(2));
		Assert.StartsWith("http://www.gameportal.example/?utm_source=", Host.OpenedURLs[2]);
		buttons.RestartLoadedLevel();
		Assert.Equal(2, Application.loadedLevel);
		Scene.Find<NGUIButtonMethods2>("FinishMenuButtons").LoadCarSelectMenu();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EnableGameManagerScriptSwitchesTheManagerOnOnceTheRaceStarted () {
		GameManager manager = null;
		Scene.Load(() => {
			GameObject go = Scene.Make("Manager", typeof(GameManager), typeof(EnableGameManagerScript));
			manager = go.GetComponent<GameManager>();
			manager.carSoundSliderGo = Scene.Make("Slider", typeof(UISlider));
			manager.enabled = false;
		}, 1);
		Host.Run(0.5f);
		// The manager stays off until raceStarted is set; within 0.2 s after that it is on and the
		// enabling script has switched itself off.
		Assert.False(manager.enabled);
		GameManager.raceStarted = true;
		Host.Run(0.2f);
		Assert.True(manager.enabled);
		Assert.False(Scene.Find<EnableGameManagerScript>("Manager").enabled);
	}

	[Fact]
	public void WindowTogglesFullScreenByButtonOrFAndFixesTheGuiRatio () {
		Transform gui = null;
		Scene.Load(() => {
			JSwitchFS button = Scene.Add<JSwitchFS>();
			button.toFS = Scene.Texture("toFS");
			button.toWin = Scene.Texture("toWin");
			gui = Scene.Add<GuiRatioFixer>().transform;
		}, 1);
		Host.Frame(0.02f);
		// 1.33333 is 4/3, the scale set on the first frame.
		Assert.Equal(1.33333f, gui.localScale.x, 4);
		Host.Click("toFS");
		Host.Frame(0.02f);
		// The fullscreen button gives 1920 by 1080, and F returns to a 1024 by 768 window.
		Assert.Equal(new object[] { true, 1920, 1080 }, new object[] { Screen.fullScreen, Screen.width, Screen.height });
		Scene.Keys(KeyCode.F);
		Assert.Equal(new object[] { false, 1024, 768 }, new object[] { Screen.fullScreen, Screen.width, Screen.height });
	}

	[Fact]
	public void FullscreenKeyStartingFullScreenGoesToTheWindowedDefault () {
		Scene.Load(() => Scene.Add<Fullscreen>(), 1);
		Screen.fullScreen = true;
		Scene.Keys(KeyCode.F);
		// Starting in fullscreen, F gives an 800 by 600 window here, and a second F goes back to
		// 1920 by 1080.
		Assert.Equal(new object[] { false, 800, 600 }, new object[] { Screen.fullScreen, Screen.width, Screen.height });
		Scene.Keys(KeyCode.F);
		Assert.Equal(new object[] { true, 1920, 1080 }, new object[] { Screen.fullScreen, Screen.width, Screen.height });
	}

	static void Piracy (RuntimePlatform platform, string url, bool local) {
		Scene.Load(() => {
			AntiPiracy check = Scene.Add<AntiPiracy>();
			check.m_permitLocalHost = local;
			check.m_permittedLocalHosts = new[] { "file://", "http://localhost/" };
			check.m_permittedRemoteHosts = new[] { "http://good.example/", "https://mirror.example/" };
			check.m_bounceToURL = "http://shop.example/";
			Application.platform = platform;
			Application.absoluteURL = url;
		}, 0);
		Host.Frame(0.02f);
	}

	[Fact]
	public void AntiPiracyBouncesFromAHostNotPermittedInAWebPlayer () {
		Piracy(RuntimePlatform.WindowsWebPlayer, "http://copy.example/game.unity3d", true);
		// A web player on a host that is not permitted is sent to the bounce URL at once, and no
		// script is run.
		Assert.Equal(new[] { "http://shop.example/" }, Host.OpenedURLs);
		Assert.Empty(Host.Evaluated);
	}

	[Theory]
	[InlineData("http://good.example/game.unity3d", true)]
	[InlineData("file:///games/game.unity3d", true)]
	public void AntiPiracyChecksThePageInJavaScriptFromAPermittedHost (string url, bool local) {
		Piracy(RuntimePlatform.OSXWebPlayer, url, local);
		Assert.Empty(Host.OpenedURLs);
		// The expected script names the local hosts as 'localhost' and '' but keeps the trailing
		// slash on the remote ones, exactly as the script comes out.
		Assert.Equal("if ((document.location.host != 'localhost') && (document.location.host != '') && (document.location.host != 'good.example/') && (document.location.host != 'mirror.example/')){ document.location='http://shop.example/'; }", Host.Evaluated.Single());
	}

	[Fact]
	public void AntiPiracyRefusesALocalFileWhenLocalHostsAreNotPermittedAndSkipsOtherPlayers () {
		Piracy(RuntimePlatform.WindowsWebPlayer, "file:///games/game.unity3d", false);
		// A local file is bounced too when local hosts are not permitted.
		Assert.Equal(new[] { "http://shop.example/" }, Host.OpenedURLs);
		Piracy(RuntimePlatform.LinuxPlayer, "http://copy.example/", true);
		// A standalone player is not checked; this assertion also needs the list of opened links
		// to be empty after the second load.
		Assert.Empty(Host.OpenedURLs);
		Assert.Empty(Host.Evaluated);
	}

	[Fact]
	public void WebLocationCheckerRedirectsWhenTheHostHoldsNoneOfTheNames () {
		Scene.Load(() => {
			WebLocationChecker check = Scene.Add<WebLocationChecker>();
			check.domainMustContain = new[] { "good", "mirror" };
			check.redirectURL = "http://shop.example/";
		}, 0);
		// The check is evaluated during the load, before any frame, with one indexOf test for each
		// required name.
		Assert.Equal("if((document.location.host.indexOf('good') == -1) && (document.location.host.indexOf('mirror') == -1)) { document.location='http://shop.example/'; }", Host.Evaluated.Single());
	}

	static void Branding (string url) {
		Application.absoluteURL = url;
		Scene.Add<BrandingScript>();
	}

	[Fact]
	public void BrandingLinksCarryThePageHostAndGameNameAndListedDomainsDisableThem () {
		Scene.Load(() => Branding("http://arcade.example/play/racer"), 0);
		Host.Frame(0.02f);
		BrandingScript.ClickedMoreGames();
		// utm_source is the host taken from the page's absoluteURL.
		Assert.Equal("http://www.gameportal.example/?utm_source=arcade.example&utm_medium=g_moregames&utm_campaign=zendevex", Host.OpenedURLs.Single());

		Scene.Load(() => Branding("http://media2.gameportal.example/racer"), 0);
		Host.Frame(0.02f);
		// On a page from a listed domain, neither the preloader link nor the logo opens anything.
		BrandingScript.ClickedPreLoader();
		Zendevex.I.Y8LogoClicked();
		Assert.Empty(Host.OpenedURLs);
	}

	static string[] Panel () {
		return Host.Drawn.Select(d => d.text + (d.enabled ? "" : " (off)")).ToArray();
	}

	[Fact]
	public void AccountPanelSignsInAtStartShowsStatusAndExpandsWithButtonsByState () {
		Scene.Load(() => {
			ZendevexAPI panel = Scene.Add<ZendevexAPI>();
			panel.expandTex = Scene.Texture("expand");
			panel.contractTex = Scene.Texture("contract");
		}, 0);
		// The stub's AutoLogin fails while nobody has signed in during the run, and the panel logs
		// this at start.
		Assert.Contains("Autologin failed,probably user not logged-in to https://www.zendevex", Host.Logged);
		Host.Frame(0.02f);
		Assert.Equal(new[] { "ZENDEVEX:  Logged out", "", "expand" }, Panel());
		Host.Click("expand");
		Host.Frame(0.02f);
		// Two frames are run after each click before the panel is read.
		Host.Frame(0.02f);
		Assert.Equal(new[] { "ZENDEVEX:  Logged out", "", "contract", "AutoLogin", "Login", "Register", "Logout (off)" }, Panel());
		Host.Click("Login");
		Host.Frame(0.02f);
		Host.Frame(0.02f);
		string me = Zendevex.User.Current.Nickname;
		// The stub signs in under the machine's user name, so the nickname is read back rather
		// than fixed; buttons that cannot apply are shown as off.
		Assert.Equal(new[] { "ZENDEVEX:  Logged in", me, "contract", "AutoLogin", "Login (off)", "Register (off)", "Logout" }, Panel());
		Host.Click("Logout");
		Host.Frame(0.02f);
		Assert.False(Zendevex.User.LoggedIn());

		// Kept across levels, one panel at a time; the level's copy signs no one in again.
		Host.AddLevel(1, "CarShowroom", () => Scene.Add<ZendevexAPI>());
		Application.LoadLevel(1);
		Host.Frame(0.02f);
		Assert.Single(Host.Drawn, d => d.text == "ZENDEVEX:  Logged out");
	}

	[Fact]
	public void BallMovesByInputRelativeToTheMainCameraOrTheWorldAndJumps () {
		Rigidbody ball = null;
		Scene.Load(() => {
			// The camera's 90° yaw points its flat forward along +x, so a Vertical input of 1
			// moves the ball along +x, to about 0.1 after 0.04 s.
			new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.rotation = Quaternion.Euler(30f, 90f, 0f);
			ball = Scene.Make("Ball", typeof(Rigidbody), typeof(Ball), typeof(BallUserControl)).rigidbody;
		}, 0);
		Host.SetAxis("Vertical", 1f);
		Host.Run(0.04f);
		Scene.Near(new Vector3(0.1f, 0f, 0f), ball.velocity);
		Host.Press(KeyCode.Space);
		Host.Run(0.04f);
		Assert.True(ball.velocity.y > 0f);

		Scene.Load(() => ball = Scene.Make("Ball", typeof(Rigidbody), typeof(Ball), typeof(BallUserControl)).rigidbody, 0);
		Host.SetAxis("Horizontal", 1f);
		Host.Run(0.04f);
		Scene.Near(new Vector3(0.1f, 0f, 0f), ball.velocity);
		// With no main camera, Horizontal input moves the ball along world +x and a warning is
		// logged.
		Assert.Contains(Host.Logged, l => l.StartsWith("Warning: no main camera found."));
	}
}
