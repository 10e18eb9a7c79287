/*
 * Tints this sprite with the current platform color whenever it is enabled, and deactivateMe hides
 * its parent object.
 */
using UnityEngine;

public class FadeCircleMaterialHandler : MonoBehaviour
{
	void OnEnable()
	{
		
		gameObject.transform.GetComponent<SpriteRenderer>().color = PlatformMaterialHolder.instance.getCurrentColor();

		
	}

	public void deactivateMe()
	{
		gameObject.transform.parent.gameObject.SetActive(false);
	}

}
