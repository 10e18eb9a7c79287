/*
 * Sets the AppraterScript app id at start and draws a button that shows its rater popup.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    // Use this for initialization
    void Start () {
        AppraterScript.SharedController().AppId = "YOUR_APP_ID";
    }
	
    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 70, 100, 60), "ShowPopup"))
        {
            AppraterScript.ShowRaterPopup();
        }
    }

}
