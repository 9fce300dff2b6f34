/*
 * Holds the level at its mission screen until every start pop-up is confirmed, then runs a
 * 3-2-1-GO countdown before handing control to LevelManager. Start feeds the level number and the
 * collected counts into PopUP.Mission, and each KoniecPopUp call counts one confirmation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartManager : MonoBehaviour
{
    public Canvas[] popUpStart;
    private int iloscPopUp;
    private int potwierdzonychPopUp;
    public string textMission;
    public Text textStart;
    public GameObject buttonStrzala;
    public GameObject buttonMiecz;
    [Header("Aktualny Level")]
    public int level;

    private PopUP popUp;
    private LevelManager lvMg;
    private Level lvl;

    private int gwiazdki;
    private int kociolek;
    private int diamenty;
    private float opoznienieTekstu = 0.5f;

    private void Start()
    {
        lvMg = FindObjectOfType<LevelManager>();
        popUp = FindObjectOfType<PopUP>();
        lvl = FindObjectOfType<Level>();
        level = lvl.numberLvl;

        iloscPopUp = popUpStart.Length;

        gwiazdki = lvMg.ileGwiazdek;
        kociolek = lvMg.ileKociol;
        diamenty = lvMg.ileDiamenty;
        lvMg.UkryjPanele(false);
        popUp.Mission(textMission, gwiazdki, kociolek, diamenty, level);
        textStart.text = " ";
        lvMg.StopGame();
        lvMg.UkryjSterowanie(false);
    }

    public void KoniecPopUp()
    {
        potwierdzonychPopUp += 1;
        // The equality check means only the call that reaches popUpStart.Length starts the game;
        // any further calls do nothing.
        if (potwierdzonychPopUp == iloscPopUp)
        {
            startGame();
            Time.timeScale = 1;
        }
    }

    private void startGame()
    {
        lvMg.UkryjPanele(true);
        StartCoroutine(StartText());
    }



    IEnumerator StartText()
    {
        // Counts i = 3, 2, 1, 0 and shows 0 as GO. With the 0.5 s delay, each step lasts one frame
        // plus half a second, so the countdown takes about two seconds.
        for (int i = 3; i >= 0; i--)
        {
            if (i == 0)
            {
                textStart.text = "GO";
            }
            else
            {
                textStart.text = i.ToString();
            }
            yield return 0; // czeka jedną klatkę
            yield return new WaitForSeconds(opoznienieTekstu);
        }

        textStart.enabled = false;
        lvMg.StartGame();
    }
}
