/*
 * Tracks three collectible counters against per-level targets, drains a time bar while the game
 * runs, and ends the level as won or lost. Start freezes time, and Update works out stopGame from
 * Time.timeScale on every frame before checking the result. When every target is met, obstacle
 * spawning stops; once przeszkodaPojedyncza reports that the remaining obstacles have passed,
 * GameWon saves progress and a coroutine shows the win popup four seconds later. When the time bar
 * runs empty, GameOverF freezes time and shows the loss popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    private int levelIndex;


    [Header("Gwiazdki")]
    public Text star;
    private int punktyStar;
    public int ileGwiazdek;

    [Header("Kociolek")]
    public Text kociolek;
    private int punktyKociolek = 0;
    public int ileKociol = 0;

    [Header("Diamenty")]
    public Text diamenty;
    private int punktyDiamenty = 0;
    public int ileDiamenty = 0;

    [Header("Szybkosc")]
    public float szybkoscPlanszy = 1f;
    public float szybkoscPrzeszkod;
    public float iloscCzasu = 1;
    private float szybkoscPrzeszkPomoc;
    private float szybkoscPlanPomoc;

    [Header("Elementy gry")]
    public Text tekstMisjaKompletna;
    public Canvas sterowaniePanel;
    public Canvas panelGora;
    public Button jumpButton;
    public Button unikButton;
    public GameObject przeszkody;

    private int dann;
    private float timer = 0f;
    public bool stopGame;
    public bool winGame;
    private bool wygrana;

    private pasZmina zmianaDanna;
    private pasekPrzesowny pasekZycia;
    private PopUP popUp;
    private Bohater boh;
    private BohaterAudio bohAudio;
    private przeszkodaPojedyncza pojedynczaPrzeszkoda;
    private TekstCompleteMan tekstPunkty;
    private PopUpWarning warningPopUP;
    private moveBG moveScene;

    private void Start()
    {
        stopGame = true;
        winGame = false;
        levelIndex = SceneManager.GetActiveScene().buildIndex;
        zmianaDanna = FindObjectOfType<pasZmina>();
        bohAudio = FindObjectOfType<BohaterAudio>();
        pasekZycia = FindObjectOfType<pasekPrzesowny>();
        popUp = FindObjectOfType<PopUP>();
        boh = FindObjectOfType<Bohater>();
        pojedynczaPrzeszkoda = FindObjectOfType<przeszkodaPojedyncza>();
        warningPopUP = FindObjectOfType<PopUpWarning>();
        tekstPunkty = FindObjectOfType<TekstCompleteMan>();
        moveScene = FindObjectOfType<moveBG>();

        star.text = punktyStar + " / " + ileGwiazdek;
        kociolek.text = punktyKociolek + "/" + ileKociol;
        diamenty.text = punktyDiamenty + "/" + ileDiamenty;

        // Play stays frozen until something sets timeScale back to 1, such as pause() or
        // PopUpWarning.ClosePopUp.
        Time.timeScale = 0;
    }

    void Update()
    {
        // stopGame is recomputed here every frame, so a value written by StopGame, StartGame or
        // GameOverF lasts only until the next Update.
        if (Time.timeScale < 1)
        {
            stopGame = true;
        }
        else
        {
            stopGame = false;
        }
        if (!stopGame && !winGame)
        {
            mierzCzas();
        }
        sprawdzWynik();
    }

    public float getSpeedLevel()
    {
        return szybkoscPlanszy;
    }

    private void sprawdzWynik()
    {
        // A target of zero counts as met from the start. For example, with 3 stars and both other
        // targets at 0, the third star alone wins.
        if(punktyStar >= ileGwiazdek && punktyKociolek >= ileKociol && punktyDiamenty >= ileDiamenty)
        {
            winGame = true;
            // przeszkodyMove reads this value as its spawn interval and spawns only while it is
            // below 20, so this value stops new obstacles.
            szybkoscPrzeszkod = 10000000;
            if (wygrana)
            {
                // A hero still in the air at the win runs off once he has landed.
                boh.bieg();
            }
            else if (pojedynczaPrzeszkoda.przeszkodyFree)
            {
                // wygrana makes GameWon run only once. Until przeszkodaPojedyncza sets
                // przeszkodyFree, this branch waits frame by frame.
                wygrana = true;
                GameWon();
            }
        }
        
        // These calls repeat on every frame while a count equals its target. The star check also
        // fires when its target is 0, while the other two need a positive target. Text indices are
        // 0 for stars, 1 for diamenty and 2 for kociolek.
        if (punktyStar == ileGwiazdek)
        {
            tekstPunkty.PokazTekst(0);
        }

        if(punktyKociolek == ileKociol && ileKociol > 0)
        {
            tekstPunkty.PokazTekst(2);
        }
        if (punktyDiamenty == ileDiamenty && ileDiamenty > 0)
        {
            tekstPunkty.PokazTekst(1);
        }
    }

    /// <summary>
    /// The codes are 1 for a star, 2 for kociolek and 3 for diamenty, and any other value is
    /// ignored. Counts are not capped at their targets.
    /// </summary>
    public void dodajPunkt(int numerPunktu)
    {
        if (numerPunktu == 1)
        {
            punktyStar += 1;
            star.text = punktyStar + "/" + ileGwiazdek;
        }
        else if (numerPunktu == 2)
        {
            punktyKociolek++;
            kociolek.text = punktyKociolek + "/" + ileKociol;
        }
        else if (numerPunktu == 3)
        {
            punktyDiamenty++;
            diamenty.text = punktyDiamenty + "/" + ileDiamenty;
        }
        
    }

    private void mierzCzas()
    {
        if (pasekZycia.obecneZycie > 0)
        {
            // timer holds the total running time, so each frame subtracts a growing amount. With
            // iloscCzasu at 1 and 60 frames per second, the bar loses about 0.3·t² after t seconds
            // and empties near 18 seconds. A larger iloscCzasu stretches this out.
            timer += Time.deltaTime;
            pasekZycia.obecneZycie -= timer / (100 * iloscCzasu);
        }
        else
        {
            // GameOverF freezes time, so from the next frame on stopGame stays true and this
            // branch is not reached again.
            GameOverF(2);
        }
        
    }

    public void GameOverF(int rodzaj)
    {
        bohAudio.smiercSound();
        Time.timeScale = 0;
        szybkoscPlanszy = 0;
        // rodzaj picks the popup text: 2 means the time ran out and 1 means a loss.
        popUp.GameOver(rodzaj);
        stopGame = true;
    }

    public void GameWon()
    {
        // The keys are "level" plus the build index. For build index 3, "level3" becomes 2 and
        // "level4" becomes 1.
        PlayerPrefs.SetInt("level" + levelIndex, 2);
        PlayerPrefs.SetInt("level" + (levelIndex + 1), 1);
        PlayerPrefs.Save();
        szybkoscPrzeszkod = 10000000;
        szybkoscPlanszy = 0f;
        boh.bieg();
        stopGame = true;
        // WaitForSeconds counts scaled time, so pausing during the four seconds delays the popup.
        StartCoroutine(odliczanieWon());
    }

    IEnumerator odliczanieWon()
    {
        yield return new WaitForSeconds(4.0f);

        Time.timeScale = 0;
        popUp.GameWon(punktyStar, punktyKociolek, punktyDiamenty);
        // The build index minus one is passed as the level number for the belt check, so build
        // index 3 checks level 2.
        zmianaDanna.sprawdzPas(levelIndex - 1);
    }

    public void exit()
    {
        Application.Quit();
    }

    public void powrotDoMenu()
    {
        warningPopUP.WarningPopUPStart();
    }

    public void pause()
    {
        if (Time.timeScale > 0)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void restart()
    {
        // LoadScene takes effect at the end of the frame, so the lines after it still run. The
        // reloaded scene's LevelManager.Start then sets timeScale to 0 again.
        SceneManager.LoadScene(levelIndex);
        Time.timeScale = 1;
       sterowaniePanel.enabled = true;
    }

    public void przyciskiWylacz()
    {
        sterowaniePanel.enabled = false;
    }

    public void przyciskPowrotMenu()
    {
        SceneManager.LoadScene("LevelChange");
    }

    public void StopGame()
    {
        // StartGame restores these saved speeds. Calling StopGame twice saves the stopped values,
        // and calling StartGame before any StopGame restores 0 for both.
        szybkoscPlanPomoc = szybkoscPlanszy;
        szybkoscPrzeszkPomoc = szybkoscPrzeszkod;
        stopGame = true;
        szybkoscPlanszy = 0;
        szybkoscPrzeszkod = 10000000;
    }

    public void StartGame()
    {
        szybkoscPlanszy = szybkoscPlanPomoc;
        szybkoscPrzeszkod = szybkoscPrzeszkPomoc;
        stopGame = false;
        boh.dojscie();
    }

    public void UkryjPanele(bool ukrywanie)
    {
        // The argument goes straight into enabled, so true shows the panels and false hides them.
        panelGora.enabled = ukrywanie;
        sterowaniePanel.enabled = ukrywanie;
    }

    public void UkryjPanelGora(bool ukrywanie)
    {
        panelGora.enabled = ukrywanie;
    }

    public void UkryjPanelDol(bool ukrywanie)
    {
        sterowaniePanel.enabled = ukrywanie;
    }

    public void UkryjSterowanie(bool ukryj)
    {
        jumpButton.gameObject.SetActive(ukryj);
        unikButton.gameObject.SetActive(ukryj);
    }
}
