// Plays the Unity player's part for ten simulated seconds. Arguments: [advert data URL] [advert button to press]
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

class Program
{
	/// <summary>
	/// Every call makes a fresh GameObject named after the type, so each component sits alone on
	/// its own object and, when made inside a scene builder, is unloaded with that scene.
	/// </summary>
	static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

	static StreamVideo Video()
	{
		VideoPlayer player = Add<VideoPlayer>();
		// Leaving this object inactive lets the loop in Main read either video object turning
		// active as the advert showing its video.
		player.gameObject.SetActive(false);
		return player.gameObject.AddComponent<StreamVideo>();
	}

	static void Main(string[] args)
	{
		MyAdManager advert = null;
		// Scenes chain by name, Services to Advert to Loading to Game; each builder runs when
		// Engine.Frame completes a load of that name.
		Engine.RegisterScene("Services", () => Add<ServicesManager>().SceneToLoad = "Advert");
		Engine.RegisterScene("Advert", () =>
		{
			advert = Add<MyAdManager>();
			advert.sceneNameToLoadNext = "Loading";
			advert.currentGameName = "This Game";
			if (args.Length > 0) advert.dataUrl = args[0];
			advert.SV = Video();
			advert.SVLandscape = Video();
		});
		Engine.RegisterScene("Loading", () =>
		{
			Loader loader = Add<Loader>();
			loader.slider = Add<Slider>();
			loader.percentageTextLabel = Add<Text>();
			loader.sceneToLoad = "Game";
		});
		Engine.RegisterScene("Game", () =>
		{
			Add<volumeScript>();
			Add<PlatformMaterialHolder>().platformColors = new[] { new Color(1, 0, 0, 0.5f), new Color(0, 0, 1, 0.5f) };
			ScoreManager score = Add<ScoreManager>();
			score.scoreLabel = Add<Text>();
			score.multiplierLable = Add<Text>();
			score.currentGOLabel = Add<Text>();
			score.GOHighScoreLabel = Add<Text>();
			Add<SlowdownManager>();
			Add<SpriteRenderer>().gameObject.AddComponent<splash>();
			SpriteRenderer circle = Add<SpriteRenderer>();
			circle.transform.parent = new GameObject("Fade circle holder").transform;
			circle.gameObject.AddComponent<FadeCircleMaterialHandler>();
		});
		SceneManager.LoadScene("Services");
		// With no button name there is nothing to press, so pressed starts true.
		bool pressed = args.Length < 2;
		// 600 frames of 1/60 second make the ten simulated seconds.
		for (int frame = 0; frame < 600; frame++)
		{
			Engine.Frame(1f / 60);
			if (!pressed && advert != null && (advert.SV.gameObject.activeSelf || advert.SVLandscape.gameObject.activeSelf))
			{
				pressed = true;
				Debug.Log("Pressing " + args[1]);
				// args[1] must name a public MyAdManager method without parameters; any other name
				// makes GetMethod return null and the call throw.
				typeof(MyAdManager).GetMethod(args[1]).Invoke(advert, null);
			}
		}
	}
}
