/*
 * Handles scene changes for the buttons. Start caches the active scene's name and build index. The
 * methods then load the menu, the level-change scene, a given index or the next index, or reload
 * the current scene by name. exit clears the saved "ads" value before quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    string aktualnyLevel;
    int aktualnyLevelIndex;
    private AdControl Ads;

    // Start is called before the first frame update
    void Start()
    {
        aktualnyLevel = SceneManager.GetActiveScene().name;
        aktualnyLevelIndex = SceneManager.GetActiveScene().buildIndex;
        Ads = FindObjectOfType<AdControl>();
    }
    

    public void setMenu()
    {
	    SceneManager.LoadScene("UI");
    }
    
    public void setNextLevel()
    {
	    // Relies on build order, so a level at index 3 leads to index 4.
	    SceneManager.LoadScene(aktualnyLevelIndex +1);
    }
    
    public void setLevel(int scena)
    {
	    SceneManager.LoadScene(scena);
    }
    
    public void setLevelChange()
    {
	    SceneManager.LoadScene("LevelChange");
    }
    
    public void restartLevel()
    {
        SceneManager.LoadScene(aktualnyLevel);
    }  
    
    public void exit()
    {
    PlayerPrefs.SetInt("ads", 0);
    PlayerPrefs.Save();
    Application.Quit();
    }
}
