/*
 * Waits two seconds after start, then loads the scene named TestScene.
 */
using UnityEngine;
using System.Collections;

public class Test2 : MonoBehaviour
{
    // Use this for initialization
    void Start () {

        StartCoroutine(replace());
	}
    IEnumerator replace()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("TestScene");
    }
}
