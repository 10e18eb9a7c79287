/*
 * xUnit tests that drive the game's scripts through the engine in stubs: each starts from
 * Engine.Reset with an empty Next scene registered, adds just the components it needs, steps time
 * with Run, then checks what the scripts left, such as the active scene, label texts, colours,
 * time scale, volume, prefs, reported scores or log output.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

// One class: its tests run one at a time, as the engine's state is shared.
public class GameScriptsTests
{
	/// <summary>
	/// Four plus-separated fields and a trailing separator, so a case appends the orientation; by
	/// the expectations below, the second names the advertised game, the third is the video URL and
	/// the fourth the URL the download button opens.
	/// </summary>
	const string Advert = "ios-url+Other Game+video-url+android-url+";

	/// <summary>
	/// xUnit builds the class anew per test, so this runs before each; Reset leaves
	/// Application.openedURL and AudioListener.volume alone, so tests reading them set them first.
	/// </summary>
	public GameScriptsTests()
	{
		Engine.Reset();
		Engine.RegisterScene("Next", () => { });
	}

	static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	static void Run(float seconds)
	{
		// Steps 0.05-second frames while the counted time is below seconds: Run(0.05f) is one
		// frame, Run(1) about twenty; Time.time grows by each step times timeScale.
		for (float time = 0; time < seconds; time += 0.05f) Engine.Frame(0.05f);
	}

	/// <summary>
	/// Expects no scene until 0.1 s before the delay and the scene within half a second after,
	/// enough for the one frame of LoadScene or the four of an async load (0.3, 0.6, 0.9, then
	/// load).
	/// </summary>
	static void AssertLoadsAfter(float seconds, string scene)
	{
		Run(seconds - 0.1f);
		Assert.Equal(string.Empty, Engine.activeScene);
		Run(0.5f);
		Assert.Equal(scene, Engine.activeScene);
	}

	static PlatformMaterialHolder Platforms()
	{
		PlatformMaterialHolder holder = Add<PlatformMaterialHolder>();
		holder.platformColors = new[] { new Color(1, 0, 0, 0.5f), new Color(0, 0, 1, 0.5f) };
		return holder;
	}

	// Its data URL, on a free port of 127.0.0.1, serves the line, if one is given.
	static MyAdManager AdvertScene(string line)
	{
		// Port 0 lets the OS pick a free port, and the probe stops so the HttpListener can take
		// it; with a null line nothing listens there, so the fetch fails.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		if (line != null)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			// Answers one request only, with the line as the body.
			listener.GetContextAsync().ContinueWith(context => context.Result.Response.Close(Encoding.UTF8.GetBytes(line), false));
		}
		MyAdManager advert = Add<MyAdManager>();
		advert.sceneNameToLoadNext = "Next";
		advert.currentGameName = "This Game";
		advert.dataUrl = url;
		advert.SV = Add<VideoPlayer>().gameObject.AddComponent<StreamVideo>();
		advert.SVLandscape = Add<VideoPlayer>().gameObject.AddComponent<StreamVideo>();
		return advert;
	}

	[Fact]
	public void ServicesScreenLoadsTheNextSceneAfterItsDelay()
	{
		Add<ServicesManager>().SceneToLoad = "Next";
		AssertLoadsAfter(3f, "Next");
	}

	[Theory]
	[InlineData(Advert + "portrait", 0, "portrait video-url")]
	[InlineData(Advert + "horizontal", 0, "landscape video-url")]
	[InlineData(Advert + "portrait", 1, "Next")]
	[InlineData("ios-url+This Game+video-url+android-url+portrait", 0, "Next")]
	[InlineData(null, 0, "Next")]
	[InlineData("ios-url+Other Game+video-url", 0, "Next")]
	public void AdvertStartsTheVideoOrGoesOn(string line, int launchesBeforeAdvert, string outcome)
	{
		MyAdManager advert = AdvertScene(line);
		advert.numberOfLauchBeforeAdvert = launchesBeforeAdvert;
		Run(1);
		VideoPlayer portrait = advert.SV.GetComponent<VideoPlayer>(), landscape = advert.SVLandscape.GetComponent<VideoPlayer>();
		// Folds three outcomes into one string: the playing player with its URL, or else the scene
		// now active.
		Assert.Equal(outcome, portrait.isPlaying ? "portrait " + portrait.url : landscape.isPlaying ? "landscape " + landscape.url : Engine.activeScene);
	}

	[Theory]
	[InlineData("downloadButtonClicked", 1, "android-url")]
	[InlineData("mayBeLaterButtonClicked", 0, null)]
	public void AdvertButtonsGoOn(string button, int downloaded, string openedURL)
	{
		Application.openedURL = null;
		MyAdManager advert = AdvertScene(Advert + "portrait");
		// One frame first, so the advert's Start has run before the button method.
		Run(0.05f);
		typeof(MyAdManager).GetMethod(button).Invoke(advert, null);
		Run(1);
		Assert.Equal("Next", Engine.activeScene);
		Assert.Equal(downloaded, PlayerPrefs.GetInt("Other Game", 0));
		Assert.Equal(openedURL, Application.openedURL);
	}

	[Fact]
	public void LoadingScreenEndsAtAHundredPercentInTheTargetScene()
	{
		Loader loader = Add<Loader>();
		loader.slider = Add<Slider>();
		loader.percentageTextLabel = Add<Text>();
		loader.sceneToLoad = "Next";
		Run(1);
		Assert.Equal("100%", loader.percentageTextLabel.text);
		Assert.Equal("Next", Engine.activeScene);
	}

	[Fact]
	public void ScoreAddsTheMultiplierAndShowsIt()
	{
		ScoreManager score = Add<ScoreManager>();
		score.scoreLabel = Add<Text>();
		score.multiplierLable = Add<Text>();
		score.increaseMultiplier();
		score.increaseMultiplier();
		score.increaseScore();
		Assert.Equal("3", score.scoreLabel.text);
		Assert.Equal("+3", score.multiplierLable.text);
		score.resetMultiplier();
		Assert.Equal(string.Empty, score.multiplierLable.text);
		Assert.False(score.multiplierLable.gameObject.activeSelf);
	}

	[Fact]
	public void GameOverKeepsTheBestScore()
	{
		// Level 2 should read Level 3; the stored 10 beats the score 5, so 10 is expected reported
		// and shown, until 12 replaces it.
		Platforms().currentLevel = 2;
		PlayerPrefs.SetInt("HSRapidFall", 10);
		ScoreManager score = Add<ScoreManager>();
		score.currentGOLabel = Add<Text>();
		score.GOHighScoreLabel = Add<Text>();
		score.score = 5;
		score.setGameOverScoreLabels();
		Assert.Equal(10, Social.reportedScores[Leaderboard.staticLeaderboardIdForScore]);
		Assert.Equal("Level 3", score.currentGOLabel.text);
		Assert.Equal("10", score.GOHighScoreLabel.text);
		score.score = 12;
		score.setGameOverScoreLabels();
		Assert.Equal("12", score.GOHighScoreLabel.text);
	}

	[Fact]
	public void SlowMotionReturnsToNormalWithinItsLength()
	{
		SlowdownManager slowdown = Add<SlowdownManager>();
		slowdown.SlowDown();
		Assert.Equal(slowdown.slowDownFactor, Time.timeScale);
		Run(slowdown.slowDownLength);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ShowDownSlowsTimeUntilItsInterval()
	{
		Add<showDownScript>();
		// Checked before any frame, when only Awake and OnEnable, sent by AddComponent, have run.
		Assert.Equal(0.2f, Time.timeScale);
		Run(5.5f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SplashTakesThePlatformColourOpaque()
	{
		PlatformMaterialHolder platforms = Platforms();
		SpriteRenderer renderer = Add<SpriteRenderer>();
		splash drop = renderer.gameObject.AddComponent<splash>();
		Run(0.05f);
		Assert.Equal(new Color(1, 0, 0, 1), renderer.color);
		platforms.currentLevel = 1;
		drop.OnObjectSpawnedUsingPool(0);
		Assert.Equal(new Color(0, 0, 1, 1), renderer.color);
		drop.deactivate();
		Assert.False(drop.gameObject.activeSelf);
	}

	[Fact]
	public void FadeCircleIsColouredAndHidesItsParent()
	{
		Platforms();
		SpriteRenderer renderer = Add<SpriteRenderer>();
		renderer.transform.parent = new GameObject("Holder").transform;
		renderer.gameObject.AddComponent<FadeCircleMaterialHandler>().deactivateMe();
		Assert.Equal(new Color(1, 0, 0, 0.5f), renderer.color);
		Assert.False(renderer.transform.parent.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("OFF", 0f)]
	[InlineData(null, 1f)]
	public void AudioSettingMutesOrUnmutes(string status, float volume)
	{
		// Starting at the opposite value means only a change made by the script passes.
		AudioListener.volume = 1f - volume;
		if (status != null) PlayerPrefs.SetString("AudioStatus", status);
		Add<volumeScript>();
		Run(0.05f);
		Assert.Equal(volume, AudioListener.volume);
	}

	[Fact]
	public void RateAppButtonShowsThePopupForTheAppId()
	{
		// Debug.Log writes to Console, so this captures the popup line; the queued click waits for
		// GUI.Button to consume it in the next frame's OnGUI.
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		Add<Test>();
		Run(0.05f);
		Engine.Click("ShowPopup");
		Run(0.05f);
		Assert.Contains("popup shown for app YOUR_APP_ID", log.ToString());
	}

	[Fact]
	public void Test2LoadsTestSceneAfterTwoSeconds()
	{
		Engine.RegisterScene("TestScene", () => { });
		Add<Test2>();
		AssertLoadsAfter(2f, "TestScene");
	}
}
