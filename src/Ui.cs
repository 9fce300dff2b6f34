/*
 * Drives the settings screen. Start restores the time scale, hides both canvases and sets the
 * sound toggles from the stored "Sound" string; UI callbacks write sound and difficulty to
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Ui : MonoBehaviour
{
    public Canvas popUpUstawienia;
    public Canvas popUpWarning;
    public Toggle soundOn;
    public Toggle soundOff;
    public Toggle resetScore;
    public Scrollbar trudnosc;
    public Text tekstTrudnosc;
    public float poziomTrudnosci;

    void Start()
    {
        Time.timeScale = 1f;
        popUpUstawienia.enabled = false;
        popUpWarning.enabled = false;

        if (PlayerPrefs.GetString("Sound") =="ON")
        {
            soundOn.isOn = true;
        }
        if (PlayerPrefs.GetString("Sound") == "OFF")
        {
            soundOff.isOn = true;
        }
    }

    public void ZmianaTrudnosci()
    {
        // The ranges overlap at the edge: a value of 0.2505 passes both the LOW and MID checks,
        // and MID wins because it is written second. Values from 0.75 up give HARD.
        if (trudnosc.value < 0.251)
        {
            PlayerPrefs.SetInt("Trudnosc", 1);
            tekstTrudnosc.text = "LOW";
            poziomTrudnosci = 1;
        }

        
        if (trudnosc.value > 0.25 && trudnosc.value < 0.75)
        {
            PlayerPrefs.SetInt("Trudnosc", 2);
            tekstTrudnosc.text = "MID";
            poziomTrudnosci = 1.25f;
        }

        if (trudnosc.value > 0.25 && trudnosc.value >= 0.75)
        {
            PlayerPrefs.SetInt("Trudnosc", 3);
            tekstTrudnosc.text = "HARD";
            poziomTrudnosci = 1.5f;
        }
    }

    public void PopUpOptionStart()
    {
        popUpUstawienia.enabled = true;
    }

    public void PopUpOptionCanel()
    {
        popUpUstawienia.enabled = false;
    }

    public void SetSoundOn()
    {
        PlayerPrefs.SetString("Sound", "ON");
    }

    public void SetSoundOff()
    {
        PlayerPrefs.SetString("Sound", "OFF");
    }

    public void DeleteAll()
    {
        popUpWarning.enabled = true;
    }

    public void Confirm()
    {
        // Settings are written as the controls change. Confirm only flushes them to disk and
        // closes the panel, so Cancel leaves earlier writes in place.
        PlayerPrefs.Save();
        popUpUstawienia.enabled = false;
    }

    public void ConfirmWarning()
    {
        // Erases every stored PlayerPrefs key, including sound and difficulty.
        PlayerPrefs.DeleteAll();
        popUpWarning.enabled = false;
    }

    public void WarningCancel()
    {
        popUpWarning.enabled = false;
    }

}
