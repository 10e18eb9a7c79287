/*
 * Points the VideoPlayer on the same object at a URL and starts playing it.
 */
using UnityEngine;
using UnityEngine.Video;

public class StreamVideo : MonoBehaviour
{
	public void streamVid(string url)
	{
		VideoPlayer videoPlayer = GetComponent<VideoPlayer>();
		videoPlayer.url = url;
		videoPlayer.Play();
	}
}
