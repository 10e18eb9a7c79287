/*
 * Slows time to 0.2 on each enable and later restores normal speed.
 */
using UnityEngine;

public class showDownScript : MonoBehaviour {

    public float slowDownInterval =1f;

    void OnEnable()
    {
        Time.timeScale = 0.2f;
        // Invoke counts scaled time, so at 0.2 an interval of 1 lasts about 5 real seconds.
        Invoke("BackToNormal", slowDownInterval);
    }

    void BackToNormal()
    {
        Time.timeScale = 1f;
    }
}
