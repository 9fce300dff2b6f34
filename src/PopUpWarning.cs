/*
 * Pauses the level behind a confirmation to leave it. Opening sets timeScale to 0, closing sets it
 * back to 1, and confirming loads LevelChange.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopUpWarning : MonoBehaviour
{
    public Canvas popUp;

    // Start is called before the first frame update
    void Start()
    {
        popUp = GetComponent<Canvas>();
        popUp.enabled = false;
    }

    public void ConfirmPopUP()
    {
        SceneManager.LoadScene("LevelChange");
        // timeScale is global and lasts past the scene load, so it is reset here.
        Time.timeScale = 1;
        popUp.enabled = false;

    }

    public void WarningPopUPStart()
    {
        popUp.enabled = true;
        Time.timeScale = 0;
    }

    public void ClosePopUp()
    {
        popUp.enabled = false;
        Time.timeScale = 1;
    }
}
