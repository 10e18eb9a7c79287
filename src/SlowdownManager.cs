/*
 * SlowDown drops the time scale to slowDownFactor, and Update eases it back up to 1.
 */
using UnityEngine;

public class SlowdownManager : MonoBehaviour {
    public float slowDownFactor = 0.05f;

	public float slowDownLength   = 2f;

	void  Update (){

        // Unscaled time keeps the recovery rate independent of the slowdown, so from 0.05 with
        // length 2, reaching 1 takes 1.9 real seconds.
        Time.timeScale += (1f / slowDownLength) * Time.unscaledDeltaTime;
		Time.timeScale = Mathf.Clamp(Time.timeScale, 0f, 1f);
	}

	public void SlowDown(){
		Time.timeScale = slowDownFactor;
	}

	void backToNormal(){
		Time.timeScale = 1f;
	}
}
