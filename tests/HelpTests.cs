using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>Jobs 6, 7 and 9: the mode 2 countdown, hints and the rate prompt.</summary>
public class HelpTests
{
    static string RunOut()
    {
        float time = Scenes.Levels()[1].listLevel[GameController.level - 1].Time;
        Play.Do("frames " + (int)(time * 2 / Time.deltaTime - 5));
        Assert.False(GameController.gameOver);
        string said = Play.Do("frames 10");
        Assert.True(GameController.gameOver);
        return said;
    }

    [Fact]
    public void Mode2CountsDownToGameOverThenAgainHomeAndNextLevel()
    {
        GameController gm = Play.Open(2, 1);
        Assert.Equal(Scenes.Levels()[1].listLevel[0].Time * 2, gm.TimePlay);
        Assert.True(gm.pn_time.activeSelf);
        string said = RunOut();
        Assert.True(gm.pn_gameOver.activeSelf);
        Assert.Contains("Sound: gameOver", said);
        Assert.Equal(1, Play.Pref("NumberPlay"));

        Play.Do("click again");
        Assert.False(GameController.gameOver);
        Assert.Equal(1, GameController.level);
        RunOut();
        Play.Do("frames 1", "click nextLevel");
        Assert.Equal(2, GameController.level);
        Assert.Equal(2, Play.Find<ToaDoController>().mo);
        RunOut();
        Assert.Contains("StartScreen", Play.Do("frames 1", "click home", "show"));

        // On a device at 25 frames a second the countdown and the clock still run in seconds.
        gm = Play.Open(2, 1);
        Time.deltaTime = 0.04f;
        RunOut();
        Assert.InRange(gm.timePlay.timePlay, gm.TimePlay, gm.TimePlay + 1);
    }

    [Fact]
    public void AMode2LevelWonInTimeGetsStarsByTheShareOfTimeUsed()
    {
        GameController gm = Play.Open(2, 1);
        Play.Do("frames " + (int)(gm.TimePlay / 0.02f * 0.75f));
        Play.Draw(Play.Answer());
        Play.Do("frames 400", "click share");
        Assert.Equal(2, Play.Pref("Star1_2"));
        Assert.False(GameController.gameOver);
    }

    [Fact]
    public void HintsCostStarsAndLightTheAnswerDotByDotOrOpenTheNote()
    {
        GameController gm = Play.Open(1, 1, ("StarNumber", 25));
        Play.Draw(1, 0);
        Assert.Contains("Sound: hint", Play.Do("click hint"));
        Assert.Equal(5, Play.Pref("StarNumber"));
        Assert.Equal("5", gm.tx_star.text);
        Assert.All(gm.listLine.Take(3), l => Assert.Equal(1, l.check));
        int[] answer = gm.toaDo.ListDapAn.ToArray();
        Assert.Equal(Color.green, gm.listDot[answer[0]].sp.color);
        Play.FollowHint();
        Assert.True(gm.win);

        gm = Play.Open(1, 1, ("StarNumber", 5));
        Play.Do("click oneHint");
        Assert.Equal(2, Play.Pref("StarNumber"));
        Assert.Equal(Color.green, gm.listDot[answer[0]].sp.color);
        Assert.Equal(1, gm.listDot.Count(d => d.sp != null && d.sp.color == Color.green));

        Assert.Contains("Sound: hintOver", Play.Do("click hint", "click oneHint"));
        Assert.Equal(2, Play.Pref("StarNumber"));
        Assert.True(gm.panelNote.activeSelf);
        Play.Do("click note");
        Assert.False(gm.panelNote.activeSelf);
    }

    [Fact]
    public void EveryShippedLevelIsWonByFollowingItsHint()
    {
        foreach ((int mode, int count) in new[] { (1, 50), (2, 29), (3, 50) })
            for (int level = 1; level <= count; level++)
            {
                GameController gm = Play.Open(mode, level, ("StarNumber", 20));
                Play.Do("click hint");
                Play.FollowHint();
                Assert.True(gm.win, "mode " + mode + " level " + level);
            }
    }

    [Fact]
    public void TheRatePromptTakesTheFadesPlaceUntilRated()
    {
        GameController gm = Play.Open(1, 1, ("NumberPlay", 6));
        Play.Draw(Play.Answer());
        Play.Do("frames 80");
        Assert.True(gm.pn_rate.activeSelf);
        Assert.False(gm.pn_win.activeSelf);
        Assert.Contains("Open URL: " + DataSetting.instance.storeUrl, Play.Do("click rate"));
        Assert.Equal(1, Play.Pref("Rated"));
        Assert.Equal(0, Play.Pref("NumberPlay"));
        Play.Do("frames 20");
        Assert.True(gm.pn_win.activeSelf);

        gm = Play.Open(1, 1, ("NumberPlay", 6));
        Play.Draw(Play.Answer());
        Play.Do("frames 80", "click later", "frames 20");
        Assert.Equal(0, Play.Pref("NumberPlay"));
        Assert.Equal(0, Play.Pref("Rated"));
        Assert.True(gm.pn_win.activeSelf);

        // Once rated, later wins fade to the win panel with no prompt.
        gm = Play.Open(1, 1, ("NumberPlay", 9), ("Rated", 1));
        Play.Draw(Play.Answer());
        Play.Do("frames 100");
        Assert.False(gm.pn_rate.activeSelf);
        Assert.True(gm.pn_win.activeSelf);
    }
}
