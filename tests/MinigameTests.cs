/*
 * Plays each job minigame from the job centre to its result and checks what the player is paid.
 * Opened and Started load the game, choose the job and start the round; Texts and Gains then read
 * the reward panel and the gamedata stats. EndsOnCoins and EndsInSawari check what follows once
 * the result is confirmed. A new game starts at 30000 money, 100 theluc, 20 donhanhnhen, 0
 * kinhnghiem and level 0. A loss pays half the money, donhanhnhen and kinhnghiem of a win, with
 * the same theluc cost.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MinigameTests
{
    /// <summary>
    /// A new game whose minigame is opened from the job centre and started; the prompt shows while
    /// the minigame is shut and hides on leaving.
    /// </summary>
    internal static Play Opened(string prompt, string job, string minigame, string save = null)
    {
        Play play = save == null ? new Play() : new Play(save);
        play.Do(save == null ? "click introctrl newgame" : "click introctrl loadgaem", "enter " + prompt + " player");
        Assert.Equal("on", play.Show(prompt)["but"]);
        play.Do("exit " + prompt + " player", "click vieclamctrl " + job, "enter " + prompt + " player");
        Assert.Equal("off", play.Show(prompt)["but"]);
        // butstart2 starts the minigame and hides its butstart button.
        play.Do("click " + minigame + " butstart2");
        Assert.Equal("off", play.Show(minigame)["butstart"]);
        return play;
    }

    static Play Started(string prompt, string job, string minigame, string save = null)
    {
        Play play = Opened(prompt, job, minigame, save);
        play.Do("wait 4.1");
        // 4.1 seconds after starting, the intro panel is gone, the round has begun and the timer
        // shows 29s in black.
        Assert.Equal(new[] { "off", "True", "\"29s\" RGBA(0.000, 0.000, 0.000, 1.000)" }, play.Show(minigame, "panelbatdau", "datdauminigame", "texttime"));
        return play;
    }

    internal static string[] Texts(Play play, string type, string field)
    {
        // Each field reads like "+1000" followed by an RGBA colour, so the piece between the first
        // two quotes is the bare text. The four slots hold the money, theluc, donhanhnhen and
        // kinhnghiem changes, in that order.
        return Enumerable.Range(0, 4).Select(i => play.Show(type)[field + "[" + i + "]"].Split('"')[1]).ToArray();
    }

    internal static string[] Gains(Play play)
    {
        // Stats are read in the same order as the reward slots, with the level added at the end.
        return play.Show("gamedata", "tien", "theluc", "donhanhnhen", "kinhnghiem", "lv");
    }

    internal static void EndsOnCoins(Play play, string minigame)
    {
        play.Do("wait 1.5");
        // The first line of a show command starts with the controller's name and whether it is on
        // or off.
        Assert.StartsWith(minigame + " off", play.Do("show " + minigame)[0]);
        Assert.Equal(new[] { "on", "on" }, play.Show("gamedata", "coin", "bannercoin"));
    }

    internal static void EndsInSawari(Play play, string minigame, string scene)
    {
        play.Do("wait 1.5");
        Assert.StartsWith(minigame + " off", play.Do("show " + minigame)[0]);
        Assert.StartsWith("sawarictrl on", play.Do("show sawarictrl")[0]);
        Assert.Equal(scene, play.Show("sawarictrl")["indexcanh"]);
    }

    /// <summary>
    /// Shelf trigger names, indexed by item number minus one.
    /// </summary>
    static readonly string[] shelves = { "hoaqua", "banhkeo", "nuocngot" };

    [Fact]
    public void SupermarketWonByFiveDeliveriesAWrongShelfKeepsTheItem()
    {
        Play play = Started("champkayer", "viec1", "minigamesieuthi");
        for (int i = 0; i < 5; i++)
        {
            play.Do("enter NewBehaviourScript box", "wait 0.02");
            Assert.Equal("on", play.Show("minigamesieuthi")["thungxop"]);
            play.Do("key F", "exit NewBehaviourScript box");
            var picked = play.Show("minigamesieuthi");
            // rangdovat is 1 to 3 and picks both the held sprite and the shelf that accepts it.
            int item = int.Parse(picked["rangdovat"]);
            Assert.Equal("on", picked["imanho"]);
            Assert.StartsWith("minigamesieuthi." + new[] { "sphoaqua", "spbanhkeo", "spnuoc" }[item - 1], picked["imaitem"]);
            if (i == 0)
            {
                // item % 3 gives the next shelf along (1 to banhkeo, 2 to nuocngot, 3 to hoaqua),
                // which is never the item's own shelf.
                string wrong = shelves[item % 3];
                play.Do("enter NewBehaviourScript " + wrong, "key F", "exit NewBehaviourScript " + wrong);
                // A wrong shelf shows paneldo for a second, adds no point, and leaves the item in
                // hand.
                Assert.Equal(new[] { "on", "0", "on" }, play.Show("minigamesieuthi", "paneldo", "point", "imanho"));
                play.Do("wait 1");
                Assert.Equal("off", play.Show("minigamesieuthi")["paneldo"]);
            }
            play.Do("enter NewBehaviourScript " + shelves[item - 1], "key F", "exit NewBehaviourScript " + shelves[item - 1]);
            Assert.Equal((i + 1).ToString(), play.Show("minigamesieuthi")["point"]);
        }
        play.Do("wait 0.02");
        Assert.Equal("on", play.Show("minigamesieuthi")["hoanthanh"]);
        Assert.Equal(new[] { "+1000", "-20", "+10", "+20" }, Texts(play, "minigamesieuthi", "textthuong"));
        play.Do("click minigamesieuthi xacnhanthanhcong");
        // 30000 + 1000, 100 - 20, 20 + 10, 0 + 20, and the level stays at 0.
        Assert.Equal(new[] { "31000", "80", "30", "20", "0" }, Gains(play));
        EndsOnCoins(play, "minigamesieuthi");
    }

    [Fact]
    public void SupermarketLostWhenTimeRunsOut()
    {
        Play play = Started("champkayer", "viec1", "minigamesieuthi");
        play.Do("wait 30");
        Assert.Equal("on", play.Show("minigamesieuthi")["palthatbai"]);
        // The loss pays half of a win (1000, 10, 20 become 500, 5, 10), while theluc still drops
        // by 20.
        Assert.Equal(new[] { "+500", "-20", "+5", "+10" }, Texts(play, "minigamesieuthi", "texttru"));
        play.Do("click minigamesieuthi xacnhanthatbai");
        Assert.Equal(new[] { "30500", "80", "25", "10", "0" }, Gains(play));
        // A lost supermarket round leads to scene 1.
        EndsInSawari(play, "minigamesieuthi", "1");
    }

    [Fact]
    public void TennisWonByTenPicksAndTheBallsAreCleared()
    {
        Play play = Started("champkayer1", "viec2", "minigametenis");
        play.Do("wait 3");
        // Three seconds in, a ball tagged bong is in play.
        GameObject ball = play.Object("bongctrl");
        Assert.Equal("bong", ball.tag);
        // With the ball entering the player's reach, fimage shows.
        play.Do("enter normalpayler1 bong");
        Assert.Equal("on", play.Show("normalpayler1")["fimage"]);
        // Pressing F with the ball in reach destroys it and scores one point.
        play.Do("enter bongctrl player", "key F", "wait 0.1");
        Assert.True(ball.destroyed);
        Assert.Equal("1", play.Show("minigametenis")["point"]);
        // The reach is never exited, so nine more presses score without needing a fresh ball,
        // reaching ten and the win.
        for (int i = 0; i < 9; i++)
        {
            play.Do("key F");
        }
        Assert.Equal("on", play.Show("minigametenis")["hoanthanh"]);
        Assert.Equal(new[] { "+2000", "-25", "+20", "+30" }, Texts(play, "minigametenis", "textthuong"));
        play.Do("exit normalpayler1 bong");
        // Balls stay in play after the win until the result is confirmed, which removes them all.
        Assert.NotEqual("0", play.Do("count bongctrl")[0]);
        play.Do("click minigametenis xacnhanthanhcong");
        Assert.Equal("0", play.Do("count bongctrl")[0]);
        Assert.Equal(new[] { "32000", "75", "40", "30", "0" }, Gains(play));
        EndsOnCoins(play, "minigametenis");
    }

    [Fact]
    public void TennisLostWhenTimeRunsOut()
    {
        Play play = Started("champkayer1", "viec2", "minigametenis");
        play.Do("enter normalpayler1 bong", "wait 30");
        // A ball within reach scores nothing once the round is over.
        for (int i = 0; i < 10; i++)
        {
            play.Do("key F");
        }
        // After time runs out, presses score nothing and the win panel stays off, while the pay
        // shown is half of 2000.
        Assert.Equal(new[] { "0", "off", "1000" }, play.Show("minigametenis", "point", "hoanthanh", "tiencong"));
        Assert.Equal(new[] { "+1000", "-25", "+10", "+15" }, Texts(play, "minigametenis", "texttru"));
        play.Do("click minigametenis xacnhanthatbai");
        Assert.Equal(new[] { "31000", "75", "30", "15", "0" }, Gains(play));
        EndsInSawari(play, "minigametenis", "4");
    }

    [Fact]
    public void OfficeWonByFiveDocumentsAWrongDeskKeepsTheDocument()
    {
        Play play = Started("champkayer5", "viec3", "minigamevanphong");
        for (int i = 0; i < 5; i++)
        {
            play.Do("enter girlvanphong banboss", "wait 0.02");
            Assert.Equal("on", play.Show("minigamevanphong")["banboss"]);
            play.Do("key F", "exit girlvanphong banboss");
            var taken = play.Show("minigamevanphong");
            // Exactly one tailieu marker is on, and its slot plus one gives the desk (1 to 3) that
            // wants this document; Single fails otherwise.
            int desk = Enumerable.Range(1, 3).Single(d => taken["tailieu[" + (d - 1) + "]"] == "on");
            if (i == 0)
            {
                // desk % 3 + 1 picks another desk: 1 to 2, 2 to 3, 3 to 1.
                string wrong = "ban" + (desk % 3 + 1);
                play.Do("enter girlvanphong " + wrong, "wait 0.02");
                Assert.Equal("on", play.Show("girlvanphong")["fiamge"]);
                Assert.Equal("on", play.Show("minigamevanphong")[wrong]);
                play.Do("key F", "exit girlvanphong " + wrong);
                // At a wrong desk the desk highlights and paneldo shows, no point is scored, and
                // the document is still carried.
                Assert.Equal(new[] { "on", "0", "True" }, play.Show("minigamevanphong", "paneldo", "point", "dalaydo"));
            }
            play.Do("enter girlvanphong ban" + desk, "key F", "exit girlvanphong ban" + desk);
            Assert.Equal((i + 1).ToString(), play.Show("minigamevanphong")["point"]);
        }
        play.Do("wait 0.02");
        Assert.Equal(new[] { "+3500", "-30", "+30", "+40" }, Texts(play, "minigamevanphong", "textthuong"));
        play.Do("click minigamevanphong xacnhanthanhcong");
        Assert.Equal(new[] { "33500", "70", "50", "40", "0" }, Gains(play));
        EndsOnCoins(play, "minigamevanphong");
    }

    [Fact]
    public void OfficeLostWhenTimeRunsOut()
    {
        Play play = Started("champkayer5", "viec3", "minigamevanphong");
        play.Do("enter girlvanphong banboss", "wait 0.02", "key F", "exit girlvanphong banboss", "wait 30");
        // The document carried when time ran out is dropped with the round.
        Assert.Equal(new[] { "False", "off", "off", "off" }, play.Show("minigamevanphong", "dalaydo", "tailieu[0]", "tailieu[1]", "tailieu[2]"));
        Assert.Equal(new[] { "+1750", "-30", "+15", "+20" }, Texts(play, "minigamevanphong", "texttru"));
        play.Do("click minigamevanphong xacnhanthatbai");
        Assert.Equal(new[] { "31750", "70", "35", "20", "0" }, Gains(play));
        // A lost office round leads to scene 5.
        EndsInSawari(play, "minigamevanphong", "5");
    }

    [Fact]
    public void BuffsAddThirtyPercentRoundedDownAndReachingMaxexpGainsALevel()
    {
        // All three buffs run with 600 seconds left, and kinhnghiem sits 10 short of maxexp.
        string buffed = "daluu=1\ntheluc=100\ndotinhthan=50\ndonone=100\ntrangthai=1\ntien=1000\ndonhanhnhen=20\nlv=2\nkinhnghiem=130\nmaxexp=140\n"
            + "dangbuffit1=1\ndangbuffit2=1\ndangbuffit3=1\nhangioit1=600\nhangioit2=600\nhangioit3=600\n";
        Play play = Started("champkayer", "viec1", "minigamesieuthi", buffed);
        play.Do("wait 30");
        // Each gain is raised by 30 percent and rounded down: 500 becomes 650, 5 becomes 6 (6.5),
        // 10 becomes 13. The theluc cost is not buffed.
        Assert.Equal(new[] { "+650", "-20", "+6", "+13" }, Texts(play, "minigamesieuthi", "texttru"));
        play.Do("click minigamesieuthi xacnhanthatbai");
        // kinhnghiem 130 + 13 = 143 reaches maxexp 140, so the level goes from 2 to 3 and
        // kinhnghiem reads 0.
        Assert.Equal(new[] { "1650", "80", "26", "0", "3" }, Gains(play));
        Assert.Equal("160", play.Show("gamedata")["maxexp"]);
    }
}
