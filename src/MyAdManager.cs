/*
 * Counts app launches in PlayerPrefs and, once the count passes a set threshold, downloads a
 * plus-separated advert record and plays its video in a portrait or landscape player. The advert
 * is skipped when the record is malformed, names the current game, or names a game the player
 * already chose to download. In those cases, and on every HTTP error, timeout or button path, the
 * next scene is loaded. The download button also flags the advertised game and opens its Android
 * link.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Ucss;

public class MyAdManager : MonoBehaviour
{
    //SETUP THE FETCH DATA FROM SERVER URL BEFORE USING THIS CODE
    public string sceneNameToLoadNext;
    public string currentGameName = string.Empty;    //SET THE CURRENT GAME NAME HERE
    public GameObject advertImageHolder;
    public GameObject advertCanvas;
    public int numberOfLauchBeforeAdvert;           //SET WHEN THE ADD HAS TO BE DISPLAYED
    public StreamVideo SV;
    public StreamVideo SVLandscape;
    public string dataUrl = "http://ads.example/AppRedirects/newVideoLink.php";         //set the appropriate data url
    /// <summary>
    /// Holds the five response fields in this order: iOS link, game name, media URL, Android link,
    /// orientation.
    /// </summary>
    private string[] arrData = new string[5];
    private string gameNameBeingAdvertised = string.Empty;
    private string gameUrlBeingAdvertisediOS = string.Empty;
    private string gameUrlBeingAdvertisedAndroid = string.Empty;
    private string gameImageUrlBeingAdvertised = string.Empty;

    void Start()
    {
        // The count persists across runs under this key and is never reset here; with a threshold
        // of 2, launches 1 and 2 skip the advert and launch 3 onward fetch it.
        int launchCount = PlayerPrefs.GetInt("numberOfLauchBeforeAdvert", 0);	//0 is the default value in the above parantheses when there is nothing so reads '0'
        launchCount++;
        PlayerPrefs.SetInt("numberOfLauchBeforeAdvert",launchCount);
        if(launchCount>numberOfLauchBeforeAdvert)
        {
            GetText();
        }
        else
        {
            // Invoke finds the method by this name string, so renaming loadTheNextScene breaks
            // every delayed call to it.
            Invoke("loadTheNextScene", 0.5f);
        }
    }

    void GetText()
    {
        UCSS.HTTP.GetString(this.dataUrl, this.OnTextDownloaded, this.OnHTTPError, this.OnHTTPTimeOut, 5);
    }

    void OnTextDownloaded(string text, string transactionId)
    {
        Debug.Log("[TestWWWScene] [OnTextDownloaded] text = " + text);
        createDataArrayFromResponse(text);
    }

    void OnHTTPError(string error, string transactionId)
    {
        Debug.LogError("[TestWWWScene] [OnHTTPError] error = " + error + " (transaction [" + transactionId + "])");
        loadTheNextScene();
    }

    void OnHTTPTimeOut(string transactionId)
    {
        Debug.LogError("[TestWWWScene] [OnHTTPTimeOut] transactionId = " + transactionId);
        UCSS.HTTP.RemoveTransaction(transactionId);  // Call in OnHTTPError(), OnHTTPTimeOut(), and OnFTPError(), because if you don't use the transaction ID, remove it from the list after an error.
        loadTheNextScene();
    }


    void createDataArrayFromResponse(string str)
    {
        // Splits on the plus character; a null response is treated as empty, which yields a single
        // part and fails the length check below.
        string[] tempStrArr = (str ?? string.Empty).Split("+"[0]);
        if (tempStrArr.Length < arrData.Length)
        {
            Debug.LogError("[TestWWWScene] [createDataArrayFromResponse] unexpected response format");
            Invoke("loadTheNextScene", 0);
            return;
        }
        // Only the first five parts are copied; any extra parts are ignored.
        for (int i=0;i<arrData.Length;i++)
        {
            arrData[i] = tempStrArr[i];
        }
        // A stored 1 under the game's name is written by downloadButtonClicked, so a game keeps
        // being advertised until the player taps download.
        if (currentGameName == arrData[1] || PlayerPrefs.GetInt(arrData[1],0) == 1)
        {
            Invoke("loadTheNextScene", 0);
        }
        else
        {
            gameUrlBeingAdvertisediOS = arrData[0];
            gameNameBeingAdvertised = arrData[1];
            gameImageUrlBeingAdvertised = arrData[2];
            gameUrlBeingAdvertisedAndroid = arrData[3];
			// Only the exact text horizontal selects the landscape player; any other value uses
			// the portrait one.
			if(arrData[4]=="horizontal")
			{
				SV.gameObject.SetActive(false);
				SVLandscape.gameObject.SetActive(true);
				SVLandscape.streamVid(gameImageUrlBeingAdvertised);
			}
			else
			{
				SVLandscape.gameObject.SetActive(false);
				SV.gameObject.SetActive(true);
				SV.streamVid(gameImageUrlBeingAdvertised);
			}
        }
    }

    void GetTexture()
    {
        UCSS.HTTP.GetTexture(this.gameImageUrlBeingAdvertised, this.OnTextureDownloaded, this.OnHTTPError, this.OnHTTPTimeOut, 10);
    }

    void OnTextureDownloaded(Texture2D texture, string transactionId)
    {
        Debug.Log("[TestWWWScene] [OnTextureDownloaded] texture.width = " + texture.width + ", texture.height = " + texture.height);
        setTheImage(texture);
    }

    void setTheImage(Texture2D texture)
    {
        advertCanvas.SetActive(true);
        advertImageHolder.transform.GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    void loadTheNextScene()
    {
        Debug.Log("NEXT SCENE CALLLED");
        SceneManager.LoadScene(sceneNameToLoadNext);
    }

    public void cancelButtonClicked()
    {
        loadTheNextScene();
    }

    public void mayBeLaterButtonClicked()
    {
        loadTheNextScene();
    }

    public void downloadButtonClicked()
    {
        // Marks this game as downloaded so that later responses naming it are skipped.
        PlayerPrefs.SetInt(gameNameBeingAdvertised,1);
        Debug.Log("ios Game url : "+gameUrlBeingAdvertisediOS);
        Debug.Log("android Game url : "+gameUrlBeingAdvertisedAndroid);
        //For Android
        Application.OpenURL(gameUrlBeingAdvertisedAndroid);
        Invoke("loadTheNextScene", 0.5f);
     }
}
