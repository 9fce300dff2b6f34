/*
 * Colors the sprite by the belt tier saved under the PlayerPrefs key "Dann" and raises that tier
 * after certain levels. Start reads the key, which gives 0 and white when the key is absent.
 * LevelManager calls sprawdzPas after a win; it stores the new tier and shows PopUP.Dann but
 * leaves obecnyPas and the sprite color unchanged.
 */
using UnityEngine;

public class pasZmina : MonoBehaviour
{
    private SpriteRenderer pas;
    private int obecnyPas;
    private PopUP popUp;
    
    void Start()
    {
        pas = GetComponent<SpriteRenderer>();
        popUp = FindObjectOfType<PopUP>();
        obecnyPas = PlayerPrefs.GetInt("Dann");
        zmianaPasa(obecnyPas);
    }


    /// <summary>
    /// Levels 2, 4, 6, 9, 11 and 13 grant tiers 1 to 6 when the stored tier is lower. For example,
    /// level 4 with tier 1 stored gives tier 2, while level 4 with tier 3 stored changes nothing.
    /// </summary>
    public void sprawdzPas(int level)
    {
        if (level == 2 && obecnyPas < 1)
        {
            popUp.Dann(1);
            PlayerPrefs.SetInt("Dann", 1);
        }

        else if (level == 4 && obecnyPas < 2)
        {
            popUp.Dann(2);
            PlayerPrefs.SetInt("Dann", 2);
        } 

        else if (level == 6 && obecnyPas < 3)
        {
            popUp.Dann(3);
            PlayerPrefs.SetInt("Dann", 3);
        }

        else if (level == 9 && obecnyPas < 4)
        {
            popUp.Dann(4);
            PlayerPrefs.SetInt("Dann", 4);
        }

        else if (level == 11 && obecnyPas < 5)
        {
            popUp.Dann(5);
            PlayerPrefs.SetInt("Dann", 5);
        }

        else if (level == 13 && obecnyPas < 6)
        {
            popUp.Dann(6);
            PlayerPrefs.SetInt("Dann", 6);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Values outside 0 to 6 leave the color unchanged.
    /// </summary>
    public void zmianaPasa(int dann)
    {
        if (dann == 0)
        {
            pas.color = Color.white;
        }
        else if (dann == 1)
        {
            pas.color = new Color32(241, 249, 000, 255);
        }
        else if (dann == 2)
        {
            pas.color = new Color32(255, 085, 000, 255);
        }
        else if (dann == 3)
        {
            pas.color = new Color32(16, 149, 0, 255);
        }

        else if (dann == 4)
        {
            pas.color = Color.blue;
        }

        else if (dann == 5)
        {
            pas.color = new Color32(100, 050, 000, 255);
        }
        else if (dann == 6)
        {
            pas.color = Color.black;
        }
    }
}
