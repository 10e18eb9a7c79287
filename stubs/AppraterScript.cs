// Stand-in for the native "rate this app" dialog plug-in (not rebuilt): the popup is a log line.
using UnityEngine;

public class AppraterScript
{
	static readonly AppraterScript controller = new AppraterScript();

	public string AppId;

	public static AppraterScript SharedController()
	{
		return controller;
	}

	public static void ShowRaterPopup()
	{
		Debug.Log("Rate this app popup shown for app " + controller.AppId);
	}
}
