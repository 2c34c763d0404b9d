/*
 * Plays the nurse, massage and clothes-folding minigames by stepping frames and acting on what is
 * shown, reusing the MinigameTests helpers to open them and read rewards. Each game has levels or
 * targets plus a three-heart limit, and a loss pays half of a win. The massage game ends the other
 * way round from the rest: its win leads to the sawari scene and its loss to the coins.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MinigameTests;

public class MoreMinigameTests
{
    /// <summary>
    /// Waits frame by frame until the nurse's bar is inside (or outside) the 45 to 55 window, then
    /// clicks, and gives the bar's value at the click.
    /// </summary>
    static float ClickBar(Play play, bool inside)
    {
        // 500 frames of 0.02 seconds cap the search at 10 seconds of game time.
        for (int frame = 0; frame < 500; frame++)
        {
            float bar = float.Parse(play.Show("minigameyta")["indexbar"]);
            // Both ends of the 45 to 55 window count as inside.
            if ((bar >= 45 && bar <= 55) == inside)
            {
                play.Do("click minigameyta click");
                return bar;
            }
            play.Do("wait 0.02");
        }
        throw new Xunit.Sdk.XunitException("the bar never got there");
    }

    [Fact]
    public void NurseWonByAHitOnEachOfThreeFasterLevels()
    {
        Play play = Opened("champkayer3", "viec6", "minigameyta");
        play.Do("wait 4.1");
        // At 4.1 seconds the level panel pallv is up and the round has not started; one more
        // second starts it.
        Assert.Equal(new[] { "on", "False" }, play.Show("minigameyta", "pallv", "datdauminigame"));
        play.Do("wait 1");
        // Level 1 starts with three hearts and a bar speed of 80.
        Assert.Equal(new[] { "True", "3", "on", "80" }, play.Show("minigameyta", "datdauminigame", "tim", "traitim[2]", "speed"));
        // Expected speeds for levels 2 and 3, indexed by the finished level minus one.
        string[] speeds = { "100", "120" };
        for (int level = 1; level <= 3; level++)
        {
            ClickBar(play, true);
            // A second tap on the frozen bar is ignored, so no level is skipped.
            play.Do("click minigameyta click");
            // A hit keeps all three hearts, shows no paneldo, and leaves the level unchanged until
            // the pause ends.
            Assert.Equal(new[] { level.ToString(), "3", "off" }, play.Show("minigameyta", "lv", "tim", "paneldo"));
            play.Do("wait 1.5", "wait 0.02");
            if (level < 3)
            {
                // After the 1.5-second pause and a frame, the next level starts with the bar back
                // at 0 and the speed 20 higher.
                Assert.Equal(new[] { (level + 1).ToString(), "0", speeds[level - 1] }, play.Show("minigameyta", "lv", "indexbar", "speed"));
                play.Do("wait 2");
            }
        }
        Assert.Equal(new[] { "on", "False" }, play.Show("minigameyta", "hoanthanh", "datdauminigame"));
        Assert.Equal(new[] { "+13000", "-45", "+60", "+70" }, Texts(play, "minigameyta", "textthuong"));
        play.Do("click minigameyta xacnhanthanhcong");
        // 30000 + 13000 money, 100 - 45 theluc, 20 + 60 and 0 + 70.
        Assert.Equal(new[] { "43000", "55", "80", "70", "0" }, Gains(play));
        EndsOnCoins(play, "minigameyta");
    }

    [Fact]
    public void NurseLostByThreeMissesEachCostingAHeart()
    {
        Play play = Opened("champkayer3", "viec6", "minigameyta");
        play.Do("wait 5.1");
        for (int heart = 2; heart >= 0; heart--)
        {
            ClickBar(play, false);
            play.Do("wait 0.02");
            // Each miss costs a heart and shows paneldo for a second, while the level stays at 1.
            Assert.Equal(new[] { heart.ToString(), "on", "1" }, play.Show("minigameyta", "tim", "paneldo", "lv"));
            Assert.Equal(heart == 0 ? "on" : "off", play.Show("minigameyta")["palthatbai"]);
            // traitim[1] stays lit only while at least two hearts remain.
            Assert.Equal(heart >= 2 ? "on" : "off", play.Show("minigameyta")["traitim[1]"]);
            play.Do("wait 1");
            Assert.Equal("off", play.Show("minigameyta")["paneldo"]);
        }
        Assert.Equal(new[] { "+6500", "-45", "+30", "+35" }, Texts(play, "minigameyta", "texttru"));
        play.Do("click minigameyta xacnhanthatbai");
        Assert.Equal(new[] { "36500", "55", "50", "35", "0" }, Gains(play));
        // A lost nurse round leads to scene 3.
        EndsInSawari(play, "minigameyta", "3");
    }

    [Fact]
    public void MassageWonByTenTargetsOnTheCanvas()
    {
        Play play = Opened("champkayer2", "viec4", "minimassagegame");
        play.Do("wait 4.1", "wait 1");
        // Either kind of target may appear first, under a parent tagged Canvas.
        GameObject target = play.Object("clickvong") ?? play.Object("clickvong1");
        Assert.Equal("Canvas", target.transform.parent.gameObject.tag);
        play.Do("wait 3");
        // A target left alone for three seconds is destroyed.
        Assert.True(target.destroyed);
        // The loop is capped at 2000 tries. It clicks whenever a clickvong target is present and
        // otherwise lets time run.
        for (int frame = 0; play.Show("minimassagegame")["hoanthanh"] == "off" && frame < 2000; frame++)
        {
            if (play.Do("count clickvong")[0] != "0")
            {
                play.Do("click clickvong OnMouseDown", "wait 0.02");
                int hand = int.Parse(play.Show("minimassagegame")["indextay"]);
                // indextay runs from 1 to 4, and only taygb[indextay - 1] is shown.
                Assert.Equal(Enumerable.Range(1, 4).Select(i => i == hand ? "on" : "off"), Enumerable.Range(0, 4).Select(i => play.Show("minimassagegame")["taygb[" + i + "]"]));
            }
            play.Do("wait 0.1");
        }
        Assert.Equal(new[] { "+5500", "-35", "+40", "+50" }, Texts(play, "minimassagegame", "textthuong"));
        // Once the round is won, no targets of either kind remain.
        Assert.Equal(new[] { "0", "0" }, play.Do("count clickvong", "count clickvong1"));
        play.Do("click minimassagegame xacnhankhoanthanh");
        Assert.Equal(new[] { "35500", "65", "60", "50", "0" }, Gains(play));
        EndsInSawari(play, "minimassagegame", "2");
    }

    [Fact]
    public void MassageLostWhenTheHeartsOrTheTimeRunOut()
    {
        Play play = Opened("champkayer2", "viec4", "minimassagegame");
        play.Do("wait 4.1");
        for (int heart = 2; heart >= 0; heart--)
        {
            // Waits in half-second steps until a clickvong1 target appears.
            while (play.Do("count clickvong1")[0] == "0")
            {
                play.Do("wait 0.5");
            }
            // Clicking a clickvong1 target costs a heart and shows paneldo.
            play.Do("click clickvong1 OnMouseDown", "wait 0.02");
            Assert.Equal(new[] { heart.ToString(), "on" }, play.Show("minimassagegame", "tim", "paneldo"));
            play.Do("wait 2.1");
        }
        Assert.Equal(new[] { "on", "False" }, play.Show("minimassagegame", "palthatbai", "datdauminigame"));
        Assert.Equal(new[] { "+2750", "-35", "+20", "+25" }, Texts(play, "minimassagegame", "texttru"));
        play.Do("click minimassagegame xacnhan");
        Assert.Equal(new[] { "32750", "65", "40", "25", "0" }, Gains(play));
        EndsOnCoins(play, "minimassagegame");

        play = Opened("champkayer2", "viec4", "minimassagegame");
        // A round left untouched for its 30 seconds is also lost, with 0 points and no clickvong
        // targets left.
        play.Do("wait 4.1", "wait 30");
        Assert.Equal(new[] { "on", "False", "0" }, play.Show("minimassagegame", "palthatbai", "datdauminigame", "point"));
        Assert.Equal("0", play.Do("count clickvong")[0]);
    }

    /// <summary>
    /// The order matches the sprite number, so spmuiten[n] is answered with arrows[n].
    /// </summary>
    static readonly string[] arrows = { "DownArrow", "LeftArrow", "RightArrow", "UpArrow" };

    /// <summary>
    /// Answers the four arrows on screen 0.1 s apart, the first one wrongly if asked to.
    /// </summary>
    static void Answer(Play play, bool firstWrong)
    {
        var shown = play.Show("minigapquanao");
        for (int i = 0; i < 4; i++)
        {
            // Splitting on the brackets takes the number after the first "[", for example
            // spmuiten[2] gives 2 and RightArrow.
            int arrow = int.Parse(shown["imamuiten[" + i + "]"].Split('[', ']')[1]);
            // (arrow + 1) % 4 is always a different key from the right one.
            play.Do("key " + arrows[i == 0 && firstWrong ? (arrow + 1) % 4 : arrow], "wait 0.1");
            Color color = play.Object("minigapquanao.imamuiten[" + i + "]").GetComponent<Image>().color;
            // An answered arrow turns green if right and red if wrong.
            Assert.Equal(i == 0 && firstWrong ? Color.red : Color.green, color);
        }
    }

    [Fact]
    public void ClothesWonByFourLevelsOfRightArrowsEachFaster()
    {
        Play play = Opened("champkayer4", "viec5", "minigapquanao");
        play.Do("wait 0.5");
        // Half a second in, the countdown reads 3.
        Assert.Equal("3", play.Text("minigapquanao", "texttimedemnguoc"));
        play.Do("wait 3.6");
        Assert.Equal(new[] { "on", "False" }, play.Show("minigapquanao", "pallv", "datdauminigame"));
        // At 4.1 seconds it reads 0, the level panel shows, and all four arrows have sprites.
        Assert.Equal("0", play.Text("minigapquanao", "texttimedemnguoc"));
        Assert.All(Enumerable.Range(0, 4), i => Assert.StartsWith("minigapquanao.spmuiten[", play.Show("minigapquanao")["imamuiten[" + i + "]"]));
        play.Do("wait 1");
        // The round starts one second later with three hearts at level 1 and speed 2.
        Assert.Equal(new[] { "True", "3", "1", "2" }, play.Show("minigapquanao", "datdauminigame", "tim", "lv", "speed"));
        for (int level = 1; level <= 4; level++)
        {
            Answer(play, false);
            if (level < 4)
            {
                // Four seconds separate levels, and the speed is always the level plus one.
                play.Do("wait 4");
                Assert.Equal(new[] { "True", (level + 1).ToString(), (level + 2).ToString(), "3" }, play.Show("minigapquanao", "datdauminigame", "lv", "speed", "tim"));
            }
        }
        Assert.Equal("on", play.Show("minigapquanao")["hoanthanh"]);
        Assert.Equal(new[] { "+8500", "-40", "+50", "+60" }, Texts(play, "minigapquanao", "textthuong"));
        play.Do("click minigapquanao xacnhanthanhcong");
        Assert.Equal(new[] { "38500", "60", "70", "60", "0" }, Gains(play));
        EndsOnCoins(play, "minigapquanao");
    }

    [Fact]
    public void ClothesLostWhenTheBarFillsOrAnArrowIsWrongThreeTimes()
    {
        Play play = Opened("champkayer4", "viec5", "minigapquanao");
        // Left unanswered for 5 seconds, the bar fills: the round stops and paneldo shows with the
        // level panel.
        play.Do("wait 5.1", "wait 5");
        Assert.Equal(new[] { "False", "on", "on" }, play.Show("minigapquanao", "datdauminigame", "paneldo", "pallv"));
        play.Do("wait 2");
        // Two seconds later a heart is gone and traitim[2] is dark.
        Assert.Equal(new[] { "2", "off" }, play.Show("minigapquanao", "tim", "traitim[2]"));
        for (int heart = 1; heart >= 0; heart--)
        {
            // Each retry restarts level 1 after two seconds.
            play.Do("wait 2");
            Assert.Equal(new[] { "True", "1" }, play.Show("minigapquanao", "datdauminigame", "lv"));
            // A wrong first arrow shows paneldo, and two seconds later one more heart is gone.
            Answer(play, true);
            Assert.Equal("on", play.Show("minigapquanao")["paneldo"]);
            play.Do("wait 2");
            Assert.Equal(heart.ToString(), play.Show("minigapquanao")["tim"]);
        }
        Assert.Equal("on", play.Show("minigapquanao")["palthatbai"]);
        Assert.Equal(new[] { "+4250", "-40", "+25", "+30" }, Texts(play, "minigapquanao", "texttru"));
        play.Do("click minigapquanao xacnhanthatbai");
        Assert.Equal(new[] { "34250", "60", "45", "30", "0" }, Gains(play));
        // A lost clothes round leads to scene 9.
        EndsInSawari(play, "minigapquanao", "9");
    }
}
