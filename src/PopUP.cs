/*
 * Drives the level's popup canvases: the end screen for a loss or a win, the mission card and the
 * belt tier popup. Start hides the end and tier canvases and takes the level number shown on them
 * from the Level object. LevelManager calls GameOver and GameWon, and pasZmina.sprawdzPas calls
 * Dann after a win.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUP : MonoBehaviour
{
    [Header("PopUp Canvas")]
    public Canvas popUP;
    public Canvas popUpStart;
    public Canvas popUpEnd;
    public Canvas popUpMission;
    public Canvas popUpDann;
    
    [Header("PopUp Mission")]
    public Text gwiazdkiMission;
    public Text kociolekMission;
    public Text krysztalMission;
    public Text naglowekMission;
    public Text tekstMission;
    public Text numberLevelMission;
    
    [Header("PopUp End")]
    public Image przyslona;
    public GameObject panelScoreEnd;
    public Text numberLevelEnd;
    public Text naglowekEnd;
    public Text gwiazdki;
    public Text kociolek;
    public Text krysztal;
    public Text tekstEnd;

    [Header("PopUp Dann")]
    public Text dann;
    public Image pas;

    Level level;
    /// <summary>
    /// Start replaces the default of 1 with Level.numberLvl.
    /// </summary>
    private int Lvl = 1;

    // Start is called before the first frame update
    void Start()
    {
        // These canvases are hidden at start, so each appears only when GameOver, GameWon or Dann
        // enables it.
        popUpEnd.GetComponent<Canvas>().enabled = false;
        popUpDann.GetComponent<Canvas>().enabled = false;
        level = FindObjectOfType<Level>();
        Lvl = level.numberLvl;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void GameOver(int rodzaj)
    {
        popUpEnd.GetComponent<Canvas>().enabled = true;
        // On a loss the score panel is hidden and the dimming image is shown. GameWon turns the
        // image off but leaves the panel's active state as it is.
        panelScoreEnd.SetActive(false);
        przyslona.GetComponent<Image>().enabled = true;
        numberLevelEnd.text = "Level " + Lvl;
        // LevelManager passes 2 when the time bar empties. Any value other than 1 or 2 keeps the
        // header and text already in the scene.
        if (rodzaj == 2)
        {
            naglowekEnd.text = "TIME IS OVER";
            tekstEnd.text = "SAMURAI! you must work harder \n NEXT TIME RUN FASTER";
        }
        if (rodzaj == 1)
        {
            naglowekEnd.text = "YOU LOST";
            tekstEnd.text = "SAMURAI! you must work harder \n next time you must be more careful";
        }
        
    }

    public void GameWon(int gwiazdkiF, int kociolekF, int krysztalF)
    {
        popUpEnd.GetComponent<Canvas>().enabled = true;
        przyslona.GetComponent<Image>().enabled = false;
        naglowekEnd.text = "COMPLETE";
        tekstEnd.text = "GOOD JOB SAMURAI! \nNEXT TIME WILL BE MORE DIFFICULT";
        gwiazdki.text = gwiazdkiF.ToString();
        kociolek.text = kociolekF.ToString();
        krysztal.text = krysztalF.ToString();
        numberLevelEnd.text = "Level " + Lvl;

    }

    /// <summary>
    /// Only fills the mission texts; popUpMission is not enabled here. The level parameter hides
    /// the field of the same name.
    /// </summary>
    public void Mission(string text, int gwiazdkiF, int kociolekF, int krysztalF, int level)
    {
        gwiazdkiMission.text = gwiazdkiF.ToString();
        kociolekMission.text = kociolekF.ToString();
        krysztalMission.text = krysztalF.ToString();
        naglowekMission.text = "Mission";
        tekstMission.text = text;
        numberLevelMission.text = "Level " + level.ToString();
    }

  
    public void ClosePopUpMission()
    {
       
        
        popUpMission.enabled = false;

    }

    public void ClosePopUpDann()
    {


        popUpDann.enabled = false;

    }


    /// <summary>
    /// Tiers 1 to 6 each set the name, enable the canvas and tint pas with the same color
    /// pasZmina.zmianaPasa uses for that tier. Any other value changes nothing.
    /// </summary>
    public void Dann(int numberDan)
    {
        if (numberDan == 1)
        {
            dann.text = "Yellow";
            popUpDann.GetComponent<Canvas>().enabled = true;
            pas.GetComponent<Image>().color = new Color32(241, 249, 000, 255);
        }

        else if(numberDan == 2)
        {
            
            dann.text = "Orange";
            popUpDann.GetComponent<Canvas>().enabled = true;
            pas.GetComponent<Image>().color = new Color32(255, 085, 000, 255);
        }

        else if (numberDan == 3)
        {
            dann.text = "Green";
            popUpDann.GetComponent<Canvas>().enabled = true;
            pas.GetComponent<Image>().color = new Color32(16, 149, 0, 255);
        }

        else if (numberDan == 4)
        {
            dann.text = "Blue";
            popUpDann.GetComponent<Canvas>().enabled = true;
            pas.GetComponent<Image>().color = Color.blue;
        }

        else if (numberDan == 5)
        {
            dann.text = "Brown";
            popUpDann.GetComponent<Canvas>().enabled = true;
            pas.GetComponent<Image>().color = new Color32(100, 050, 000, 255);
        }

        else if (numberDan == 6)
        {
            dann.text = "Black";
            popUpDann.GetComponent<Canvas>().enabled = true;
            pas.GetComponent<Image>().color = Color.black;
        }
    }
}
