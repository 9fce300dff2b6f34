/*
 * Starts the ads service and reads the saved "ads" and "nextLevel" values. ShowAd plays a rewarded
 * video only when one is ready, and then resets the saved "ads" value. It loads the saved level
 * index whether or not an ad played.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdControl : MonoBehaviour
{
    public int ads;
    private int nextLevel;
	
	
	// Use this for initialization
	void Start()
	{
		Advertisement.Initialize("YOUR_GAME_ID", true);
		ads = PlayerPrefs.GetInt("ads");
		nextLevel = PlayerPrefs.GetInt("nextLevel");
	}

	public void buyGame()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.belsalin.ratatam");
	}

	public void ShowAd()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show("rewardedVideo");
			PlayerPrefs.SetInt("ads", 0);
		    PlayerPrefs.Save();
		}
			
			SceneManager.LoadScene(nextLevel);
	}
	
	



}
