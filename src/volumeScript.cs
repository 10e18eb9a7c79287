/*
 * Reads the stored AudioStatus preference, which defaults to ON, and sets the global listener
 * volume to 1 for ON or 0 for any other value. setAudioStatus is public, so it can be called again
 * after the preference changes.
 */
using UnityEngine;

public class volumeScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        setAudioStatus();
	}

    public void setAudioStatus()
    {
        string recordedStatus = PlayerPrefs.GetString("AudioStatus","ON");
        if (recordedStatus == "ON")
        {
            unMuteEverything();
        }
        else
        {
            muteEverything();
        }
    }
    void unMuteEverything()
    {
        AudioListener.volume = 1;
    }

    void muteEverything()
    {
        AudioListener.volume = 0;
    }
}
