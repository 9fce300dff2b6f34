/*
 * Checks the edge rules and failure paths under the job tests, starting each test from the same
 * Play base. It covers the difficulty band edges, a hidden padlock, zero targets, a belt that is
 * never lowered, single pickup counts, 30 s of obstacle rounds, ads with none ready and a scene
 * that is not in the build. Win plays a level through its pickups and the finish to the end
 * pop-up.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and error paths that the jobs rest on and the job tests don't take.</summary>
public class RuleTests : Play
{
    [Fact]
    public void DifficultyBoundsAreLowBelow0251AndHardFrom075()
    {
        Do("wait 0.02");
        // 0.25 is still LOW and 0.251 already MID, so LOW ends at 0.25 inclusive; HARD starts at
        // 0.75.
        foreach (var (value, text, level) in new[] { ("0.25", "LOW", 1), ("0.251", "MID", 2), ("0.75", "HARD", 3) })
        {
            Do("set Difficulty " + value, "click Ui ZmianaTrudnosci");
            Assert.Equal((text, level), (TextOf("DifficultyText"), PlayerPrefs.GetInt("Trudnosc")));
        }
    }

    [Fact]
    public void PadlockIsHiddenForAnOpenLevel()
    {
        PlayerPrefs.SetInt("level2", 1);
        Do("load LevelChange", "wait 0.02");
        Assert.False(Get<Image>("Padlock1").enabled);
    }

    /// <summary>
    /// Picks everything up, lets every obstacle leave Meta, then waits 4.2 s, a little past the 4 s
    /// the job test needs for the end pop-up.
    /// </summary>
    static void Win(string scene, params string[] pickups)
    {
        StartLevel(scene);
        foreach (var pickup in pickups) Do("trigger Bohater " + pickup);
        Do("wait 0.02");
        LeaveFinish();
        Do("wait 4.2");
    }

    [Fact]
    public void ZeroTargetsAreMetAndNoBeltIsGivenAtLevelOne()
    {
        // With both stars, the cauldron and a diamond target of 0, Level1 ends COMPLETE, but no
        // belt is given.
        Win("Level1", "Star1", "Star2", "Kociolek1");
        Assert.Equal("COMPLETE", TextOf("EndHeading"));
        Assert.False(Get<Canvas>("BeltPopUp").enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("Dann"));
    }

    [Fact]
    public void BeltIsNeverLowered()
    {
        // Winning Level2 gives belt 1 from a fresh start, so a stored 3 must stay 3.
        PlayerPrefs.SetInt("Dann", 3);
        Win("Level2", "Star1", "Diament1");
        Assert.Equal("COMPLETE", TextOf("EndHeading"));
        Assert.False(Get<Canvas>("BeltPopUp").enabled);
        Assert.Equal(3, PlayerPrefs.GetInt("Dann"));
    }

    [Fact]
    public void PickupCountsOnce()
    {
        StartLevel("Level1");
        Do("trigger Bohater Star1", "trigger Bohater Star1");
        Assert.Equal("1/2", TextOf("Stars"));
        Assert.Single(Printed.Split('\n'), l => l.StartsWith("sound star"));
    }

    [Fact]
    public void ObstacleRoundsPickupsAndWaterFollowTheirRules()
    {
        StartLevel("Level1");
        var obstacles = GameObject.Find("Obstacles").transform;
        var bar = Get<pasekPrzesowny>("TimeBar");
        var spawned = new List<(GameObject obstacle, float life)>();
        // 1500 steps of 0.02 s play 30 s; each new child of Obstacles is recorded once, with the
        // time bar's life when it appeared.
        for (int frame = 0; frame < 1500; frame++)
        {
            Do("wait 0.02");
            for (int i = 0; i < obstacles.childCount; i++)
                if (!spawned.Any(s => s.obstacle == obstacles.GetChild(i).gameObject))
                    spawned.Add((obstacles.GetChild(i).gameObject, bar.obecneZycie));
        }
        var names = spawned.Select(s => s.obstacle.name).ToList();
        // Each full run of five names holds five different obstacles.
        for (int round = 0; round + 5 <= names.Count; round += 5)
            Assert.Equal(5, names.Skip(round).Take(5).Distinct().Count());
        var picks = spawned.Select(s => s.obstacle.GetComponent<PrzeszkodaZmiana>().ktoryPunkt).ToList();
        // Zip pairs each ktoryPunkt with the one before, so no two obstacles in a row use the same
        // point.
        Assert.All(picks.Skip(1).Zip(picks), pair => Assert.NotEqual(pair.First, pair.Second));
        var water = spawned.Select(s => s.obstacle.GetComponentsInChildren<kosc>().Any(k => k.tag == "woda")).ToList();
        Assert.Contains(true, water);
        // Water appears at least once, only while life is below 70, never on the first obstacle
        // and never twice in a row.
        for (int i = 0; i < water.Count; i++)
        {
            Assert.True(!water[i] || spawned[i].life < 70);
            Assert.True(!water[i] || i > 0 && !water[i - 1]);
        }
    }

    [Fact]
    public void ShowAdWithNoAdReadyStillLoadsAndKeepsAds()
    {
        PlayerPrefs.SetInt("ads", 3);
        var menu = GameObject.Find("Ui");
        // With no ad ready, ShowAd shows nothing and keeps ads at 3, yet still reloads scene 0, so
        // the old Ui object is gone.
        Do("click AdControl ShowAd");
        Assert.DoesNotContain("ad shown", Printed);
        Assert.Equal(3, PlayerPrefs.GetInt("ads"));
        Assert.DoesNotContain(menu, Engine.Objects);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SceneNotInTheBuildChangesNothing()
    {
        // setLevel 9 prints the load error, and the UI scene and its Ui object stay.
        Do("wait 0.02", "click GameManager setLevel 9", "wait 0.02");
        Assert.Contains("Scene '#9' couldn't be loaded", Printed);
        Assert.Equal("UI", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Ui"));
    }
}
