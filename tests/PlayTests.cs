/*
 * Plays whole levels through the host. Play.Open enters a level from the Start screen, and
 * Play.Draw presses and moves across dot positions. The asserts then read line passes, the
 * stroke's last dot, prefs, particles, timers and the win panel. Frame counts are simulated time
 * at the 0.02 s step Play.Start sets, so 900 frames stand for 18 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 3, 4 and 5: drawing, winning and the stars, through the scenes as the host builds them.</summary>
public class PlayTests
{
    [Fact]
    public void DrawingUsesAPassAMoveAndGoesOnFromTheLastDotAfterARelease()
    {
        // Level 1 of mode 1: lines 0-3, 1-0 and 3-2, one pass each.
        GameController gm = Play.Open(1, 1);
        string said = Play.Draw(1, 0);
        Assert.Contains("Sound: note0", said);
        Assert.Contains("Sound: note1", said);
        Assert.Equal(new[] { 1, 0, 1 }, gm.listLine.Take(3).Select(l => l.check));
        Assert.Equal(gm.listLine[1].colorList[0], gm.listLine[1].line.material.color);

        // After a release, a move alone draws nothing: the stroke stays at dot 0, the last dot it
        // reached.
        Play.Do("up", "move " + Play.At(gm.listDot[3].transform.position));
        Assert.Equal(0, gm.dotDraw.GetComponent<dotDrawing>().sttTruoc);
        Play.Do("down " + Play.At(gm.listDot[0].transform.position), "move " + Play.At(gm.listDot[3].transform.position));
        Assert.Equal(new[] { 0, 0, 1 }, gm.listLine.Take(3).Select(l => l.check));

        // No line is left between 3 and 0: the move does nothing and the stroke stays at 3.
        Play.Do("move " + Play.At(gm.listDot[0].transform.position));
        Assert.Equal(3, gm.dotDraw.GetComponent<dotDrawing>().sttTruoc);
        // The escape key makes the engine quit.
        Play.Do("key escape");
        Assert.True(Engine.quit);

        // The pointer may hear a dot before the dot does: the move still takes the line to that dot.
        gm = Play.Open(1, 1);
        Play.Draw(1);
        // Feeds dot 0's collider straight to the stroke's trigger, with no move command before it.
        gm.dotDraw.GetComponent<dotDrawing>().OnTriggerEnter2D(gm.listDot[0].GetComponent<Collider2D>());
        Assert.Equal(0, gm.listLine[1].check);
        Assert.Equal(0, gm.dotDraw.GetComponent<dotDrawing>().sttTruoc);
    }

    [Fact]
    public void AOneWayLineShowsItsArrowAndTakesOnlyItsDirection()
    {
        // Level 6 of mode 1: line 0 goes one way from dot 2 to dot 0.
        GameController gm = Play.Open(1, 6);
        // The one-way line's arrow is active, placed at its position and turned to a nonzero
        // angle.
        Assert.True(gm.listLine[0].mt.gameObject.activeInHierarchy);
        Assert.Contains("arrow (0.55, -1.95) angle", Play.Do("show"));
        Assert.NotEqual(0, gm.listLine[0].mt.transform.localEulerAngles.z);
        // Drawing from 0 to 2 goes against the arrow and leaves the pass unspent. Drawn from 2 to
        // 0 on a fresh open, the line is spent.
        Play.Draw(0, 2);
        Assert.Equal(1, gm.listLine[0].check);

        gm = Play.Open(1, 6);
        Play.Draw(2, 0);
        Assert.Equal(0, gm.listLine[0].check);
    }

    [Fact]
    public void TheLastPassWinsCountsOpensTheNextLevelAndBringsTheWinPanel()
    {
        GameController gm = Play.Open(1, 1);
        // Finishing the answer sets win and plays the win sound. It also lights three particles,
        // counts one play and one pass, unlocks level 2 and stops the timer.
        string said = Play.Draw(Play.Answer());
        Assert.True(gm.win);
        Assert.Contains("Sound: win", said);
        Assert.Equal(3, gm.particleMn.listParticle.Count(p => p.activeSelf));
        Assert.Equal(1, Play.Pref("NumberPlay"));
        Assert.Equal(1, Play.Pref("NumberLevelPass"));
        Assert.Equal(1, Play.Pref("Level2_1"));
        Assert.True(gm.timePlay.stop);

        // The dots keep full alpha for 68 frames and start fading on the 69th. Forty more frames
        // bring up the win panel.
        Play.Do("frames 68");
        Assert.Equal(1f, gm.listDot[0].sp.color.a);
        Play.Do("frames 1");
        Assert.True(gm.listDot[0].sp.color.a < 1f);
        Play.Do("frames 40");
        Assert.True(gm.pn_win.activeSelf);
        Assert.Contains("winText (0, 2) \"Complete!\"", Play.Do("show"));
        // The panel's arrival leaves NumberLevelPass at 1, so the win is counted once.
        Assert.Equal(1, Play.Pref("NumberLevelPass"));
    }

    [Fact]
    public void WinningOpensTheNextLevelInEachModeAndLevel30Or50OpensMode2Or3()
    {
        GameController gm = Play.Open(1, 1);
        // Calls openLevel directly with level forced to 30. Mode 2 opens, mode 3 stays shut and
        // level 31 unlocks.
        GameController.level = 30;
        gm.openLevel();
        Assert.Equal(1, Play.Pref("mode2"));
        Assert.Equal(0, Play.Pref("mode3"));
        Assert.Equal(1, Play.Pref("Level31_1"));

        gm.openLevelNext = false;
        GameController.mode = 2;
        GameController.level = 50;
        gm.openLevel();
        Assert.Equal(1, Play.Pref("mode3"));

        // Winning in mode 3 unlocks its own level 2 pref, Level2_3.
        gm = Play.Open(3, 1);
        Play.Draw(Play.Answer());
        Assert.Equal(1, Play.Pref("Level2_3"));
    }

    [Fact]
    public void TheShipAwardsStarsByTimeAndTheTotalGrowsOnlyByANewBest()
    {
        // Waiting 900 frames (18 s) before drawing puts the timer between 16.3 and 19 s, and the
        // ship gives 2 stars. Share saves the 2 and raises the total from 10 to 12.
        GameController gm = Play.Open(1, 1, ("StarNumber", 10));
        Play.Do("frames 900");
        Play.Draw(Play.Answer());
        Assert.InRange(gm.timePlay.timePlay, 16.3f, 19f);
        Play.Do("frames 400");
        Assert.Equal(2, Play.Find<PanelController>().ship1.StarScore);
        Play.Do("click share");
        Assert.Equal(2, Play.Pref("Star1_1"));
        Assert.Equal(12, Play.Pref("StarNumber"));

        // Waiting 1300 frames (26 s) earns 0 stars, so the best of 2 and the total of 12 stay
        // unchanged.
        Play.Do("click again", "frames 1300");
        Play.Draw(Play.Answer());
        Play.Do("frames 400", "click share");
        Assert.Equal(0, Play.Find<PanelController>().ship1.StarScore);
        Assert.Equal(2, Play.Pref("Star1_1"));
        Assert.Equal(12, Play.Pref("StarNumber"));

        // An instant win earns 3 stars. The total rises only by the 1-star gain over the old best,
        // to 13, and three full stars show.
        Play.Do("click again");
        Play.Draw(Play.Answer());
        Play.Do("frames 400", "click share");
        Assert.Equal(3, Play.Pref("Star1_1"));
        Assert.Equal(13, Play.Pref("StarNumber"));
        Assert.Equal(3, Play.Do("show").Split("sprite starFull").Length - 1);
    }
}
