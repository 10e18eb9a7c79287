/*
 * Gives other scripts, through the instance set in Awake, a colour per level by cycling
 * platformColors, so level 2 of two colours gets the first, and a one-based level number.
 */
using UnityEngine;

public class PlatformMaterialHolder : MonoBehaviour
{
	public static PlatformMaterialHolder instance;

	public Color[] platformColors;

	public int currentLevel;

	void Awake()
	{
		instance = this;
	}

	public Color getCurrentColor()
	{
		return platformColors[currentLevel % platformColors.Length];
	}

	public int getLevelNumberForUI()
	{
		return currentLevel + 1;
	}
}
