/*
 * Plays each game job end to end. xUnit builds a new instance per test, so each test starts from
 * Play's constructor: prefs cleared, console output captured and scene 0 loaded. Each test then
 * sends host command lines such as load, wait, click, set, trigger, collide and leave through
 * Commands.Run. Results are read back from components found by name, from PlayerPrefs and from the
 * printed lines, where sounds show as lines like "sound jump at volume 0". PlayerPrefs,
 * Time.timeScale and the console are static and shared, so the assembly switches off parallel test
 * runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of JOBS.md, played through the host's scenes and commands.</summary>
public class JobTests : Play
{
    [Fact]
    public void SettingsPopUpOpensAndCloses()
    {
        // Scene 0 is already loaded by Play's constructor, so after a short wait its Ui object
        // takes clicks directly.
        Do("wait 0.02", "click Ui PopUpOptionStart");
        Assert.True(Get<Canvas>("Settings").enabled);
        Do("click Ui PopUpOptionCanel");
        Assert.False(Get<Canvas>("Settings").enabled);
    }

    [Fact]
    public void SoundOffIsSavedFollowedAndShownAtTheNextStart()
    {
        // Turning sound off and confirming pauses the Music source at once.
        Do("wait 0.02", "click Ui SetSoundOff", "click Ui Confirm", "wait 0.02");
        Assert.True(Get<AudioSource>("Music").paused);
        // Registering the scenes again and loading scene 0 acts as the next start; prefs are not
        // cleared here, so the toggle must be set from the stored choice.
        Scenes.Register();
        Do("load 0", "wait 0.02");
        Assert.True(Get<Toggle>("SoundOff").isOn);
        StartLevel("Level1");
        // With sound off the jump plays at volume 0 while the win cry still plays at volume 1, so
        // the setting silences the hero's audio but not that cry.
        Do("click Bohater jump", "click AudioWin winAudio");
        Assert.Contains("sound jump at volume 0", Printed);
        Assert.Equal(0, Get<AudioSource>("BohaterAudio").volume);
        Assert.Contains("sound win cry at volume 1", Printed);
        // Switching sound back on from the menu unpauses the music.
        Do("load 0", "click Ui SetSoundOn", "wait 0.02");
        Assert.False(Get<AudioSource>("Music").paused);
    }

    [Fact]
    public void DifficultyFollowsTheScrollbar()
    {
        // A scrollbar value of 0.5 falls in the middle band, shown as MID and stored as Trudnosc
        // 2; RuleTests checks the band edges.
        Do("wait 0.02", "set Difficulty 0.5", "click Ui ZmianaTrudnosci");
        Assert.Equal("MID", TextOf("DifficultyText"));
        Assert.Equal(2, PlayerPrefs.GetInt("Trudnosc"));
    }

    [Fact]
    public void ResetAsksFirstThenDeletesEveryPref()
    {
        // The pref is set before the click so both paths show: cancel keeps it at 2, confirm
        // deletes it so GetInt falls back to 0.
        PlayerPrefs.SetInt("level3", 2);
        Do("wait 0.02", "click Ui DeleteAll");
        Assert.True(Get<Canvas>("Warning").enabled);
        Do("click Ui WarningCancel");
        Assert.Equal(2, PlayerPrefs.GetInt("level3"));
        Do("click Ui DeleteAll", "click Ui ConfirmWarning");
        Assert.False(Get<Canvas>("Warning").enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("level3"));
    }

    [Fact]
    public void AdIsShownThenTheNextLevelLoadsAndTheStoreOpens()
    {
        // nextLevel 2 is a build index, which here names Level1; showing the ad clears ads from 3
        // to 0 and then loads that level.
        PlayerPrefs.SetInt("ads", 3);
        PlayerPrefs.SetInt("nextLevel", 2);
        Do("wait 0.02", "click AdControl buyGame", "click AdControl ShowAd");
        Assert.Contains("ads initialized for YOUR_GAME_ID in test mode", Printed);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.belsalin.ratatam", Printed);
        Assert.Contains("ad shown: rewardedVideo", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GameManagerMovesBetweenScenesAndExits()
    {
        // setLevelChange goes to the level list scene.
        Do("wait 0.02", "click GameManager setLevelChange");
        Assert.Equal("LevelChange", SceneManager.GetActiveScene().name);
        // setLevel 2 loads build index 2, and setNextLevel steps on by one, to index 3.
        Do("wait 0.02", "click GameManager setLevel 2", "wait 0.02", "click LevelManager setNextLevel", "wait 0.02");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        // A star picked before restartLevel is not kept: the count reads "0 / 1" again, written
        // with spaces in this scene.
        Do("trigger Bohater Star1", "click LevelManager restartLevel", "wait 0.02");
        Assert.Equal("0 / 1", TextOf("Stars"));
        Do("click LevelManager setMenu", "wait 0.02");
        Assert.Equal("UI", SceneManager.GetActiveScene().name);
        bool quit = false;
        // The handler is added only after the scene moves, so only the exit click can set it; exit
        // also clears ads, here from 4 to 0.
        Application.quitting += () => quit = true;
        PlayerPrefs.SetInt("ads", 4);
        Do("click GameManager exit");
        Assert.True(quit);
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));
    }

    [Fact]
    public void LevelButtonsShowTheirPadlocksAndStartTheirLevel()
    {
        // Only level3 is set, so Padlock1 stays shown and Padlock2 is hidden; RuleTests shows that
        // level2 controls Padlock1.
        PlayerPrefs.SetInt("level3", 2);
        Do("load LevelChange", "wait 0.02");
        Assert.True(Get<Image>("Padlock1").enabled);
        Assert.False(Get<Image>("Padlock2").enabled);
        Do("click Level2Button startLevel");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelPagesShowOneArrowAndMove()
    {
        Do("load LevelChange", "wait 0.02");
        var pages = Get<ScrollLevel>("ScrollLevel");
        // On the first page only the right arrow shows; after NextPage the scrollbar is at 1 and
        // only the left arrow shows.
        Assert.True(pages.buttonRigth.activeSelf && !pages.buttonLeft.activeSelf);
        Do("click ScrollLevel NextPage", "wait 0.02");
        Assert.Equal(1, pages.scrol.value);
        Assert.True(pages.buttonLeft.activeSelf && !pages.buttonRigth.activeSelf);
        // PrvLevel returns the scrollbar to 0, while TabPagination moves the Page object by 820
        // units: NextPage puts it at -820, PrevPage back at 0.
        Do("click ScrollLevel PrvLevel", "click TabPagination NextPage");
        Assert.Equal(0, pages.scrol.value);
        Assert.Equal(-820, At("Page").x);
        Do("click TabPagination PrevPage");
        Assert.Equal(0, At("Page").x);
    }

    [Fact]
    public void MissionPopUpHoldsTheLevelUntilTheCountdownEnds()
    {
        // While the mission pop-up is up, time is stopped at timeScale 0, both panels are hidden
        // and no active JumpButton is found.
        Do("load Level1", "wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Mission", TextOf("MissionHeading"));
        Assert.Equal("Level 1", TextOf("MissionLevel"));
        Assert.Equal("2", TextOf("MissionStars"));
        Assert.False(Get<Canvas>("ControlPanel").enabled || Get<Canvas>("TopPanel").enabled);
        Assert.Null(GameObject.Find("JumpButton"));
        // Closing the pop-up starts the countdown at "3". At 1.6 s it reads GO with the board
        // still at speed 0. By 2.5 s the text is off, both panels show, the speeds are 1 and 2,
        // and the hero is at x = -5. StartLevel waits the same 2.5 s.
        Do("click MissionPopUp exitPopUP");
        Assert.Equal("3", TextOf("Countdown"));
        Do("wait 1.6");
        Assert.Equal("GO", TextOf("Countdown"));
        Assert.Equal(0, Manager.szybkoscPlanszy);
        Do("wait 0.9");
        Assert.False(Get<Text>("Countdown").enabled);
        Assert.True(Get<Canvas>("ControlPanel").enabled && Get<Canvas>("TopPanel").enabled);
        Assert.Equal((1f, 2f), (Manager.szybkoscPlanszy, Manager.szybkoscPrzeszkod));
        Assert.Equal(-5, At("Bohater").x);
        Assert.NotNull(GameObject.Find("JumpButton"));
    }

    [Fact]
    public void HeroJumpsOnceDodgesSwingsAndIsLaunched()
    {
        StartLevel("Level1");
        var body = Get<Rigidbody2D>("Bohater");
        var animator = Get<Animator>("Bohater");
        // Two jump clicks give one jump: the vertical speed is 10 and one jump sound is printed.
        Do("click Bohater jump", "click Bohater jump");
        Assert.Equal(10, body.velocity.y);
        Assert.Single(Printed.Split('\n'), l => l.StartsWith("sound jump"));
        // Touching Ground sets naZiemi, the flag the animator uses for standing.
        Do("collide Bohater Ground");
        Assert.True(animator.GetBool("naZiemi"));
        // unik raises gravityScale to 8, and unikkoniec puts it back to 3.
        Do("click Bohater unik");
        Assert.Equal(8, body.gravityScale);
        Assert.True(animator.GetBool("Unik"));
        // The first miecz click enables both sword colliders; the second turns them and the miecz
        // flag off, so miecz toggles.
        Do("click Bohater unikkoniec", "click Bohater miecz");
        Assert.Equal(3, body.gravityScale);
        Assert.True(Get<Collider2D>("Miecz").enabled && Get<Collider2D>("CienMiecza").enabled);
        Do("click Bohater miecz");
        Assert.False(Get<Collider2D>("Miecz").enabled || animator.GetBool("miecz"));
        // After 10 s, the Wyrzutnia trigger throws the hero up at 15 and sets its animator flag.
        Do("wait 10", "trigger Bohater Wyrzutnia");
        Assert.Equal(15, body.velocity.y);
        Assert.True(Get<Animator>("Wyrzutnia").GetBool("wyrzutnia"));
    }

    [Fact]
    public void TappingFastRunsFasterAndStoppingFallsBack()
    {
        StartLevel("Level1");
        // Two taps 0.1 s apart raise speedRun to 1.8, and the background then moves at -8 × 1.8 =
        // -14.4; both checks use 2 decimal places.
        Do("click Bieg Click", "wait 0.1", "click Bieg Click", "wait 0.04");
        Assert.Equal(1.8, Get<Bieg>("Bieg").speedRun, 2);
        Assert.True(Get<Animator>("Bohater").GetBool("bieg"));
        Assert.Equal(-8 * 1.8, Get<Rigidbody2D>("Background1").velocity.x, 2);
        // With no tap for 0.3 s the speed falls back to 1 and the run flag clears.
        Do("wait 0.3");
        Assert.Equal(1, Get<Bieg>("Bieg").speedRun);
        Assert.False(Get<Animator>("Bohater").GetBool("bieg"));
    }

    [Fact]
    public void SceneryScrollsWrapsSpawnsSpinsAndIsRemoved()
    {
        Do("load Level1", "wait 0.02");
        // Right after load one cloud is spawned at x = 24 with y between 2 and 7.
        var cloud = At("Cloud(Clone)");
        Assert.True(cloud.y >= 2 && cloud.y <= 7 && cloud.x == 24);
        StartLevel("Level1");
        // No mountain or tree exists yet when play begins.
        Assert.Null(GameObject.Find("Mountain(Clone)") ?? GameObject.Find("Tree(Clone)"));
        var turn = GameObject.Find("Tumbleweed").transform.eulerAngles.z;
        Do("wait 0.02");
        // Each 0.02 s step turns the tumbleweed by 4 degrees, wrapped at 360.
        Assert.Equal((turn + 4) % 360, GameObject.Find("Tumbleweed").transform.eulerAngles.z);
        // After 14 s the two backgrounds have wrapped round: each stays within 20 of the origin
        // and they stay 20 apart, within 1.
        Do("wait 14");
        Assert.InRange(At("Background1").x, -20, 20);
        Assert.Equal(20, System.Math.Abs(At("Background1").x - At("Background2").x), 1);
        // By then exactly two decorations have spawned, one mountain and one tree.
        var decorations = Engine.Objects.Where(o => o.name is "Mountain(Clone)" or "Tree(Clone)").ToList();
        Assert.Equal(2, decorations.Count);
        Assert.NotEqual(decorations[0].name, decorations[1].name);
        // No object carrying kasownik is left past x = -61.
        Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<kasownik>() != null && o.transform.position.x < -61);
    }

    [Fact]
    public void ObstaclesSpawnWithPickupsAndDoTheirWork()
    {
        StartLevel("Level1");
        var obstacles = GameObject.Find("Obstacles").transform;
        // Play starts with one obstacle under Obstacles, placed between x = 34 and 40; after 8.2 s
        // there are five.
        Assert.Equal(1, obstacles.childCount);
        Assert.InRange(obstacles.GetChild(0).position.x, 34, 40);
        Do("wait 8.2");
        Assert.Equal(5, obstacles.childCount);
        Assert.NotNull(GameObject.Find("Kula(Clone)"));
        // The gallows clone carries a kosc child, and a bomb clone exists.
        Assert.NotNull(GameObject.Find("Szubienica(Clone)").GetComponentsInChildren<kosc>().FirstOrDefault());
        var stone = Get<Rigidbody2D>("Kamien");
        // Triggering the gallows frees the stone: its constraints go to None and it falls.
        Do("trigger Bohater Szubienica(Clone)", "wait 0.5");
        Assert.Equal(RigidbodyConstraints2D.None, stone.constraints);
        Assert.True(stone.velocity.y < 0);
        // Falling into Dol leaves no active Bohater to be found.
        Do("trigger Bohater Dol(Clone)");
        Assert.Null(GameObject.Find("Bohater"));
    }

    [Fact]
    public void PickupsCountWithSoundWaterRefillsAndTargetTextRisesAway()
    {
        StartLevel("Level1");
        // Counts read got/target: star 1/2 and cauldron 1/1, with the star sound at volume 0.5 and
        // the coin sound at 1.
        Do("trigger Bohater Star1", "trigger Bohater Kociolek1");
        Assert.Equal("1/2", TextOf("Stars"));
        Assert.Equal("1/1", TextOf("Cauldrons"));
        Assert.Contains("sound star at volume 0.5", Printed);
        Assert.Contains("sound coin at volume 1", Printed);
        // Meeting the cauldron target spawns CauldronsComplete one step later, and within 3 s it
        // is gone.
        Do("wait 0.02");
        Assert.NotNull(GameObject.Find("CauldronsComplete(Clone)"));
        // Water refills the time bar to 100.
        Do("wait 3", "trigger Bohater Woda1");
        Assert.Null(GameObject.Find("CauldronsComplete(Clone)"));
        Assert.Equal(100, Get<pasekPrzesowny>("TimeBar").obecneZycie);
        // Level1's diamond target is 0, so one diamond reads 1/0.
        Do("trigger Bohater Diament1");
        Assert.Equal("1/0", TextOf("Diamonds"));
        Assert.Contains("sound diament", Printed);
    }

    [Fact]
    public void BombKillsTheHeroOrIsCutByTheSword()
    {
        StartLevel("Level1");
        Do("wait 8.2");
        var bomb = GameObject.Find("Kula(Clone)");
        // Touching the bomb tints Background1 to (1, 0.5, 0.5) and sets trup; within 2 s the bomb
        // object is destroyed.
        Do("trigger Bohater Kula(Clone)", "wait 0.02");
        Assert.Equal(new Color(1, 0.5f, 0.5f), Get<SpriteRenderer>("Background1").color);
        Assert.True(Get<Animator>("Bohater").GetBool("trup"));
        Do("wait 2");
        Assert.DoesNotContain(bomb, Engine.Objects);
        StartLevel("Level1");
        // Second run: with the sword out, cutting the bomb removes it and leaves Background1's
        // collider on.
        Do("wait 8.2", "click Bohater miecz");
        // Unparented kosc objects are counted first, so the check after the cut shows that exactly
        // one piece was set loose.
        var loose = Engine.Objects.Count(o => o.GetComponent<kosc>() != null && o.transform.parent == null);
        Do("trigger Miecz Kula(Clone)");
        Assert.Null(GameObject.Find("Kula(Clone)"));
        Assert.True(Get<BoxCollider2D>("Background1").enabled);
        Assert.Equal(loose + 1, Engine.Objects.Count(o => o.GetComponent<kosc>() != null && o.transform.parent == null));
    }

    [Fact]
    public void TimeBarDrainsFasterWhilePlayingAndEndsTheLevel()
    {
        StartLevel("Level1");
        var bar = Get<pasekPrzesowny>("TimeBar");
        // The drain in the first second is measured, and the second second must drain more, so the
        // rate grows during play.
        float life = bar.obecneZycie;
        Do("wait 1");
        float firstSecond = life - bar.obecneZycie;
        // The Life bar's x scale is the life fraction, obecneZycie / 100.
        Assert.Equal(bar.obecneZycie / 100, GameObject.Find("Life").transform.localScale.x);
        Do("wait 1");
        Assert.True(life - firstSecond - bar.obecneZycie > firstSecond);
        // pause stops the drain and a second pause resumes it; 40 s later the bar is empty, the
        // death sound plays, time stops and TIME IS OVER shows.
        Do("click LevelManager pause");
        life = bar.obecneZycie;
        Do("wait 1");
        Assert.Equal(life, bar.obecneZycie);
        Do("click LevelManager pause", "wait 40");
        Assert.Contains("sound smierc", Printed);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("TIME IS OVER", TextOf("EndHeading"));
    }

    [Fact]
    public void TouchingAnObstacleKillsTheHeroAndShowsTheLossTwoSecondsLater()
    {
        StartLevel("Level1");
        // Spikes stop the board at once, but the loss pop-up waits about 2 s: still closed at 1.92
        // s and shown at 2.12 s, with no Score object.
        Do("wait 8.2", "trigger Bohater Kolce", "wait 0.02");
        Assert.Equal(0, Manager.szybkoscPlanszy);
        Do("wait 1.9");
        Assert.False(Get<Canvas>("EndPopUp").enabled);
        Do("wait 0.2");
        Assert.Contains("sound smierc", Printed);
        Assert.Equal("YOU LOST", TextOf("EndHeading"));
        Assert.Null(GameObject.Find("Score"));
        // Leaving after the loss does not play the death sound a second time.
        Do("click LevelManager powrotDoMenu", "click PopUpWarning ClosePopUp", "wait 0.1");
        Assert.Single(Printed.Split('\n'), l => l.StartsWith("sound smierc"));
    }

    [Fact]
    public void WinningSavesProgressRunsOffShowsCompleteAndAwardsTheBelt()
    {
        StartLevel("Level2");
        Do("trigger Bohater Star1", "trigger Bohater Diament1", "wait 0.02");
        // After the star and diamond in Level2, the obstacle speed is at least 20.
        Assert.True(Manager.szybkoscPrzeszkod >= 20);
        // Once every spawned obstacle has left Meta, progress is saved as level3 2 and level4 1,
        // and the hero runs off at x speed 10.
        LeaveFinish();
        Do("wait 0.1");
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("level3"), PlayerPrefs.GetInt("level4")));
        Assert.Equal(10, Get<Rigidbody2D>("Bohater").velocity.x);
        // The FinishText trigger and 4 s bring COMPLETE with the totals 1, 0, 1, the message, the
        // yellow belt and Dann 1.
        Do("trigger Bohater FinishText", "wait 4");
        Assert.Equal("COMPLETE", TextOf("EndHeading"));
        Assert.Equal(("1", "0", "1"), (TextOf("EndStars"), TextOf("EndCauldrons"), TextOf("EndDiamonds")));
        Assert.Equal("WELL DONE SAMURAI", TextOf("FinishText"));
        Assert.Contains("sound win at volume", Printed);
        Assert.Equal("Yellow", TextOf("BeltName"));
        Assert.Equal(1, PlayerPrefs.GetInt("Dann"));
        Do("click BeltPopUp exitPopUP", "click LevelManager powrotDoMenu", "click PopUpWarning ClosePopUp", "wait 0.1");
        Assert.False(Get<Canvas>("BeltPopUp").enabled);
        // Reloading Level2 paints Pas in the belt colour, Color32(241, 249, 0, 255) turned into
        // floats by dividing each channel by 255.
        Do("load Level2", "wait 0.02");
        Assert.Equal((Color)new Color32(241, 249, 0, 255), Get<SpriteRenderer>("Pas").color);
    }

    [Fact]
    public void InLevelMenuPausesWarnsHidesPanelsAndLeaves()
    {
        StartLevel("Level1");
        // pause sets timeScale to 0. powrotDoMenu opens the warning and keeps time stopped, and
        // ClosePopUp brings it back to 1.
        Do("click LevelManager pause");
        Assert.Equal(0, Time.timeScale);
        Do("click LevelManager pause", "click LevelManager powrotDoMenu");
        Assert.True(Get<Canvas>("PopUpWarning").enabled);
        Assert.Equal(0, Time.timeScale);
        Do("click PopUpWarning ClosePopUp");
        Assert.Equal(1, Time.timeScale);
        Do("click LevelManager przyciskiWylacz");
        Assert.False(Get<Canvas>("ControlPanel").enabled);
        // The bool argument sets the panel: UkryjPanele true leaves ControlPanel shown,
        // UkryjPanelGora false leaves TopPanel hidden, and UkryjPanelDol false hides ControlPanel.
        Do("click LevelManager UkryjPanele true", "click LevelManager UkryjPanelGora false");
        Assert.True(Get<Canvas>("ControlPanel").enabled && !Get<Canvas>("TopPanel").enabled);
        Do("click LevelManager UkryjPanelDol false", "click PopUP ClosePopUpDann");
        Assert.False(Get<Canvas>("ControlPanel").enabled || Get<Canvas>("BeltPopUp").enabled);
        // ConfirmPopUP leaves for LevelChange with time back at 1.
        Do("click LevelManager powrotDoMenu", "click PopUpWarning ConfirmPopUP");
        Assert.Equal(("LevelChange", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
        // restart reloads the same level, and przyciskPowrotMenu goes to LevelChange.
        Do("load Level2", "wait 0.02", "click LevelManager restart", "wait 0.02");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        Do("click LevelManager przyciskPowrotMenu");
        Assert.Equal("LevelChange", SceneManager.GetActiveScene().name);
    }
}
