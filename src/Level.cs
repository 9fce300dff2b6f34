/*
 * Drives a level-select button. Start reads the saved "level" + numberLvl value and shows the lock
 * image kludka for 0 or hides it for 1 or 2. startLevel loads the scene whose build index equals
 * numberLvl.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level : MonoBehaviour
{
	public Image kludka;
	public int numberLvl = 7;
	private int kludkaNumber;
	private GameManager gameMg;
    // Start is called before the first frame update
    void Start()
    {
	    gameMg = FindObjectOfType<GameManager>();
	    kludkaNumber = PlayerPrefs.GetInt("level" + numberLvl);
	    if(kludkaNumber == 0)
	    {
		    kludka.enabled = true;
		    }else if(kludkaNumber == 1 | kludkaNumber ==2){
		    	kludka.enabled = false;
		    	
		    	}
    }

    public void startLevel()
    {
		SceneManager.LoadScene(numberLvl);	    
    }
 
}
