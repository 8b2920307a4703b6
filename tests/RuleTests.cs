/*
 * Checks ToaDoController's rules on small hand-built figures. Figure starts fresh and builds one
 * level from parallel lists of line starts, ends, passes and one-way flags. The tests read Euler's
 * ListDapAn and kiemTra's return codes, and the last test reaches lineController through a real
 * opened level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the drawing rests on: the hint's answer, kiemTra and a line's passes.</summary>
public class RuleTests
{
    /// <summary>
    /// The dot count is the largest dot index plus one, for example 0 to 3 gives 4. Every dot sits
    /// at the origin.
    /// </summary>
    static ToaDoController Figure(int[] starts, int[] ends, int[] passes, bool[] oneWay, int startDot = 0, string answer = "")
    {
        Play.Start();
        ToaDoController.initLevel level = new ToaDoController.initLevel
        {
            DotNumber = starts.Concat(ends).Max() + 1, LineNumber = starts.Length, StartDotLevel = startDot, Time = 10, DapAnSt = answer,
            listToaDo = Enumerable.Repeat(new Vector2(), starts.Concat(ends).Max() + 1).ToList(),
            ListStartDote = starts.ToList(), ListEndtDote = ends.ToList(), listCheckLine = passes.ToList(), chieu = oneWay.ToList()
        };
        // The component is added while its object is inactive so that ListInitMode is filled
        // before activation runs Unity's start-up callbacks.
        GameObject g = new GameObject("ToaDoController");
        g.SetActive(false);
        ToaDoController toaDo = g.AddComponent<ToaDoController>();
        toaDo.ListInitMode = new List<ToaDoController.initMode> { new ToaDoController.initMode { listLevel = new List<ToaDoController.initLevel> { level } } };
        g.SetActive(true);
        return toaDo;
    }

    [Fact]
    public void EulerStartsAtAnOddDotAndUsesEachLineItsPasses()
    {
        // A triangle whose line 2-0 takes two passes, with a tail 2-3: dots 0 and 3 are odd.
        ToaDoController toaDo = Figure(new[] { 0, 1, 2, 2 }, new[] { 1, 2, 0, 3 }, new[] { 1, 1, 2, 1 }, new bool[4]);
        // Counting the doubled line twice, dots 0 and 3 have odd degree (3 and 1). So the walk
        // starts at 0, runs 2-0 twice and ends on the tail at 3.
        toaDo.Euler();
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, toaDo.ListDapAn);
    }

    [Fact]
    public void EulerOfAOneWayFigureStartsAtItsStartDotAndGoesForward()
    {
        // 0->1->2->3->0 one way, and 0-2 both ways; StartDotLevel is 1-based.
        ToaDoController toaDo = Figure(new[] { 0, 1, 2, 3, 0 }, new[] { 1, 2, 3, 0, 2 }, new[] { 1, 1, 1, 1, 1 }, new[] { true, true, true, true, false }, 3);
        // StartDotLevel 3 means dot 2. The walk takes the two-way 2-0 first, then goes round the
        // one-way cycle back to 0.
        toaDo.Euler();
        Assert.Equal(new[] { 2, 0, 1, 2, 3, 0 }, toaDo.ListDapAn);

        // Two one-way lines between the same dots, one each way: taking one leaves the other.
        toaDo = Figure(new[] { 0, 1 }, new[] { 1, 0 }, new[] { 1, 1 }, new[] { true, true }, 1);
        // StartDotLevel 1 means dot 0. Going 0 to 1 spends one line, and 1 to 0 spends the other.
        toaDo.Euler();
        Assert.Equal(new[] { 0, 1, 0 }, toaDo.ListDapAn);
    }

    [Fact]
    public void AGivenAnswerIsReadAsNumbersEndedBySpaces()
    {
        // Each number ends at a space, so "12 " reads as twelve, not as 1 and 2.
        ToaDoController toaDo = Figure(new[] { 0, 1 }, new[] { 1, 12 }, new[] { 1, 1 }, new bool[2], 0, "0 1 12 ");
        toaDo.Euler();
        Assert.Equal(new[] { 0, 1, 12 }, toaDo.ListDapAn);
    }

    [Fact]
    public void KiemTraTellsOneWayTwoWayAndNoLine()
    {
        ToaDoController toaDo = Figure(new[] { 0, 2 }, new[] { 1, 1 }, new[] { 1, 1 }, new[] { true, false });
        Assert.Equal(1, toaDo.kiemTra(0, 1));
        Assert.Equal(0, toaDo.kiemTra(1, 0));
        Assert.Equal(2, toaDo.kiemTra(1, 2));
        Assert.Equal(2, toaDo.kiemTra(2, 1));
        Assert.Equal(0, toaDo.kiemTra(0, 2));
    }

    [Fact]
    public void CheckLineUsesOnePassAMoveAndOnlyForwardOnAOneWayLine()
    {
        GameController gm = Play.Open(1, 1);
        lineController line = gm.listLine[50];
        line.initDote(gm.listDot[0], gm.listDot[1], 2, true);
        Assert.Equal(Color.red, line.line.material.color);
        Assert.True(line.mt.gameObject.activeSelf);
        Assert.False(line.checkLine(1, 0));
        Assert.True(line.checkLine(0, 1));
        Assert.Equal(line.colorList[1], line.line.material.color);
        Assert.True(line.checkLine(0, 1));
        Assert.Equal(line.colorList[0], line.line.material.color);
        Assert.False(line.checkLine(0, 1));

        lineController twoWay = gm.listLine[49];
        // A two-way line with one pass hides its arrow and accepts the reverse direction, leaving
        // 0 passes.
        twoWay.initDote(gm.listDot[0], gm.listDot[1], 1, false);
        Assert.False(twoWay.mt.gameObject.activeSelf);
        Assert.True(twoWay.checkLine(1, 0));
        Assert.Equal(0, twoWay.check);
    }
}
