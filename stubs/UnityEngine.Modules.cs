// Stand-in for the Unity engine (not rebuilt): its modules that the scripts use.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.Load(sceneName, 0.9f);
		public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.Load(sceneName, 0f);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
	/// <summary>
	/// Unity's Slider clamps value to its range; this field doesn't.
	/// </summary>
	public class Slider : Component { public float value; }
	public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.Video
{
	public class VideoPlayer : Component
	{
		public string url;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log("Playing video " + url);
		}
	}
}
