/*
 * Drives the Start screen, level select and win panel through Play's host commands, then checks
 * the printed text, the saved prefs and GameController's static mode and level. Each scenario
 * starts with Play.Start or Play.Open, so it begins from fresh prefs and statics. Count and Win
 * are the shared helpers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1, 2, 8 and 12: the Start screen, the level select, the win panel's buttons and sound.</summary>
public class MenuTests
{
    /// <summary>
    /// Counts non-overlapping occurrences by splitting: "a,b,a" split on "a" gives three pieces, so
    /// the count is 2.
    /// </summary>
    static int Count(string text, string part) { return text.Split(part).Length - 1; }

    /// <summary>
    /// Draws the hint's answer and then runs 400 frames. That is well past the 109 frames PlayTests
    /// needs before the win panel shows, so the panel's buttons can be clicked.
    /// </summary>
    static void Win()
    {
        Play.Draw(Play.Answer());
        Play.Do("frames 400");
    }

    [Fact]
    public void ModesOpenOnlyOnceUnlockedAndTheSoundButtonSwitchesSound()
    {
        Play.Start();
        // On fresh prefs, mode 2 is shown but locked, and clicking the locked mode 3 finds no
        // active button.
        Assert.Contains("mode2 (0, 0) [not interactable]", Play.Do("show"));
        Assert.Contains("No active button mode3", Play.Do("click mode3"));
        // The first sound click turns sound off, so it plays nothing and stores 1. The second
        // click turns it back on, plays the button sound and stores 0.
        Assert.DoesNotContain("Sound:", Play.Do("click sound"));
        Assert.Equal(1, Play.Pref("sound"));
        Assert.Contains("sound (-2, -3) image soundOff", Play.Do("show"));
        Assert.Contains("Sound: button", Play.Do("click sound"));
        Assert.Equal(0, Play.Pref("sound"));

        Play.Do("click mode1");
        Assert.Equal(1, GameController.mode);
        Assert.Contains("LevelSelect", Play.Do("show"));

        // A saved mode3 pref of 1 unlocks mode 3. Entering it sets Level1_3, labels the first
        // button "1" and swaps in background3, leaving the Start screen.
        Play.Start(("mode3", 1));
        string screen = Play.Do("click mode3", "show");
        Assert.Equal(3, GameController.mode);
        Assert.Equal(1, Play.Pref("Level1_3"));
        Assert.Contains("label (0, 0) \"1\"", screen);
        Assert.Contains("background (0, 0) image background3", screen);
        Assert.DoesNotContain("StartScreen", screen);
    }

    [Fact]
    public void TheLevelSelectShowsFiftyButtonsOnThreePagesWithLocksAndStars()
    {
        // With level 2 opened and a 2-star best on level 1 of mode 1, all 50 buttons appear. 48 of
        // them carry a lock, and exactly one shows star2.
        Play.Start(("Level2_1", 1), ("Star1_1", 2));
        string screen = Play.Do("click mode1", "show");
        Assert.Equal(50, Count(screen, "level (0, 0) image button1"));
        Assert.Equal(48, Count(screen, "lock (0, 0) image lock"));
        Assert.Equal(1, Count(screen, "starImage (0, -0.3) image star2"));
        Assert.Contains("tab (0, 3.5) \"1 / 3\"", screen);
        // Only the text between the page1 and page2 entries is counted, so this pins the first
        // page at 20 buttons.
        Assert.Equal(20, Count(screen.Substring(screen.IndexOf("page1"), screen.IndexOf("page2") - screen.IndexOf("page1")), "level ("));

        // Each tab click gets 20 frames to slide. Three forward clicks from tab 1 stop at tab 3,
        // not 4, with the panel left of x -10. Three back clicks return it to tab 1 at x 0.
        Play.Do("click nextTab", "frames 20", "click nextTab", "frames 20", "click nextTab", "frames 20");
        ButtonLevelController levels = Play.Find<ButtonLevelController>();
        Assert.Equal(3, levels.tabLevel);
        Assert.True(levels.panelButtonController.transform.position.x < -10);
        Play.Do("click backTab", "frames 20", "click backTab", "frames 20", "click backTab", "frames 20");
        Assert.Equal(1, levels.tabLevel);
        Assert.Equal(0, levels.panelButtonController.transform.position.x, 3);

        // Level 3 is still locked, so its button is inactive.
        Assert.Contains("No active button 3", Play.Do("click 3"));
        screen = Play.Do("click 2", "show");
        Assert.Equal(2, GameController.level);
        // The leading newline matches only lines that begin with a dot entry. Their number must
        // equal the DotNumber of level 2 in the first mode's data.
        Assert.Equal(Host.Scenes.Levels()[0].listLevel[1].DotNumber, Count(screen, "\ndot ("));
        Play.Start(("Level2_1", 1));
        // The back button leads from the level select to the Start screen.
        Assert.Contains("StartScreen", Play.Do("click mode1", "click back", "show"));
    }

    [Fact]
    public void WinPanelButtonsSaveTheStarsAndShowAnAdUnlessAdsAreRemoved()
    {
        Play.Open(1, 1);
        Win();
        // A win straight after opening earns 3 stars. Next saves them, shows an interstitial and
        // moves on to level 2.
        Assert.Contains("Interstitial ad shown", Play.Do("click next"));
        Assert.Equal(3, Play.Pref("Star1_1"));
        Assert.Equal(2, GameController.level);
        Win();
        // Share saves the stars without an ad. Again shows an ad, stays on level 2 and clears win.
        Assert.DoesNotContain("Interstitial", Play.Do("click share"));
        Assert.Equal(3, Play.Pref("Star2_1"));
        Assert.Contains("Interstitial ad shown", Play.Do("click again"));
        Assert.Equal(2, GameController.level);
        Assert.False(Play.Find<GameController>().win);
        Win();
        Assert.Contains("StartScreen", Play.Do("click menu", "show"));

        // On level 50 of mode 2 with Noads set, next shows no ad, returns to the Start screen and
        // still saves 3 stars.
        Play.Open(2, 50, ("Noads", 1));
        Win();
        string said = Play.Do("click next", "show");
        Assert.DoesNotContain("Interstitial", said);
        Assert.Contains("StartScreen", said);
        Assert.Equal(3, Play.Pref("Star50_2"));
    }

    [Fact]
    public void OneSoundPlayerKeptAcrossScenesPlaysEachEventUnlessSoundIsOff()
    {
        Play.Open(1, 1);
        SoundController sound = SoundController.SoundInstance;
        string said = Play.Draw(Play.Answer());
        // Solving level 1 prints note0 to note3 and then win, in that order.
        Assert.Equal(new[] { "note0", "note1", "note2", "note3", "win" },
            said.Split('\n').Where(l => l.StartsWith("Sound: ")).Select(l => l.Substring(7).Trim()));
        Play.Do("frames 400", "click menu");
        // The same SoundController survives the return to the menu, and the scene lists only one.
        Assert.Same(sound, SoundController.SoundInstance);
        Assert.Equal(1, Count(Play.Do("show"), "SoundController"));
        sound.stt = 7;
        sound.audioSoundPlay();
        sound.audioSoundPlay();
        Assert.Equal(1, sound.stt);

        // With the sound pref at 1, which is off, neither the hint click nor the winning draw
        // prints a Sound line.
        Play.Open(1, 1, ("sound", 1), ("StarNumber", 20));
        Assert.DoesNotContain("Sound:", Play.Do("click hint") + Play.Draw(Play.Answer()));
    }
}
