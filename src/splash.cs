/*
 * Colors a sprite with the current platform color at full opacity and gives it a random Z
 * rotation. The color is set on pool spawn, at Start and just before deactivate hides it, while
 * the rotation is rolled again on every enable.
 */
using UnityEngine;

public class splash : MonoBehaviour, IPooledObject {
	void OnEnable(){
		// The integer overload gives whole degrees from 0 to 359.
		transform.localEulerAngles = new Vector3 (0, 0, Random.Range(0, 360));

	}
    public void OnObjectSpawnedUsingPool(int obstacleNumber)
    {
        // With no color holder present, the sprite keeps its previous color.
        if (PlatformMaterialHolder.instance != null)
        {
            Color newColor = PlatformMaterialHolder.instance.getCurrentColor();
            newColor.a = 1f;
            gameObject.transform.GetComponent<SpriteRenderer>().color = newColor;
        }

        
        
    }
    // Use this for initialization
    void Start () {
        if (PlatformMaterialHolder.instance != null)
        {
            Color newColor = PlatformMaterialHolder.instance.getCurrentColor();
            newColor.a = 1f;
            gameObject.transform.GetComponent<SpriteRenderer>().color = newColor;
        }

        
		transform.localEulerAngles = new Vector3 (0, 0, Random.Range(0, 360));
	}

	public void deactivate()
    {
        Color newColor = PlatformMaterialHolder.instance.getCurrentColor();
        newColor.a = 1f;
        gameObject.transform.GetComponent<SpriteRenderer>().color = newColor;
        gameObject.SetActive(false);
		
	}
}
