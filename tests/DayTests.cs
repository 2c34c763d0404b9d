/*
 * Checks how in-game time changes the state held by gamedata and the audio controller: the day
 * rollover, the stamina and mood rules, buff countdowns, sleep, return to the door, and which
 * music plays. Text fields read through Show come back as quoted text followed by their colour, so
 * the assertions check text and colour together. Each test starts from a new game or from a save
 * with chosen stats.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DayTests
{
    /// <summary>
    /// These match the Color strings Show appends to a text field, so an expected value is the
    /// quoted text plus one of these.
    /// </summary>
    const string red = "RGBA(1.000, 0.000, 0.000, 1.000)";
    const string white = "RGBA(1.000, 1.000, 1.000, 1.000)";

    [Fact]
    public void MidnightTurnsTheWeekdayAndCountsTheDebtDaysDown()
    {
        Play play = new Play();
        play.Do("click introctrl newgame", "wait 2");
        // Two seconds into a new game the days read 3, drawn in RGBA(0.5, 0.3, 0.3).
        Assert.Equal("\"3\" RGBA(0.500, 0.300, 0.300, 1.000)", play.Show("gamedata")["textsongayconlaitrano"]);
        // The long wait crosses into the next day: the weekday text changes, the days drop from 3
        // to 2, donone drains from 100 to 0 and turns red, and theluc stays at 100.
        play.Do("wait 1020");
        var gamedata = play.Show("gamedata");
        Assert.Equal("火曜日", play.Text("gamedata", "textthu"));
        Assert.Equal("2", gamedata["songayconlaitrano"]);
        Assert.Equal("0", gamedata["donone"]);
        Assert.Equal("\"0\" " + red, gamedata["textnone"]);
        Assert.Equal("100", gamedata["theluc"]);
    }

    [Fact]
    public void StaminaComesBackOnlyAboveSixtyHungerAndLowStaminaWithLowMoodTires()
    {
        Play play = new Play("daluu=1\ntheluc=20\ndotinhthan=20\ndonone=100\ntrangthai=1\n");
        // After 5.1 seconds at donone 100, theluc rises from 20 to 21. With low stamina and
        // dotinhthan at 20, trangthai falls to 0 and its text shows 疲れた in red.
        play.Do("click introctrl loadgaem", "wait 5.1");
        var gamedata = play.Show("gamedata");
        Assert.Equal("21", gamedata["theluc"]);
        Assert.Equal("0", gamedata["trangthai"]);
        Assert.Equal("\"疲れた\" " + red, gamedata["texttrangthai"]);
        Assert.Equal("\"21\" " + red, gamedata["texttheluc"]);

        // At donone exactly 60, theluc stays at 20, so stamina returns only above 60. With
        // dotinhthan at 50, trangthai stays 1.
        play = new Play("daluu=1\ntheluc=20\ndotinhthan=50\ndonone=60\ntrangthai=1\nsongayconlaitrano=0\n");
        play.Do("click introctrl loadgaem", "wait 5.1");
        gamedata = play.Show("gamedata");
        Assert.Equal("20", gamedata["theluc"]);
        Assert.Equal("1", gamedata["trangthai"]);
        Assert.Equal("\"60\" " + white, gamedata["textnone"]);
        Assert.Equal("\"50\" " + white, gamedata["texttinhthan"]);
        Assert.Equal("\"0\" " + red, gamedata["textsongayconlaitrano"]);
    }

    [Fact]
    public void ABuffRunsOutAndItsSlotShowsTheTextAgain()
    {
        // Buff slot 1 loads with 300 left and shows its slider at 0.5, its image on and its text
        // off.
        Play play = new Play("daluu=1\ntheluc=100\ndotinhthan=50\ndonone=100\ntrangthai=1\ndangbuffit1=1\nhangioit1=300\n");
        play.Do("click introctrl loadgaem");
        var gamedata = play.Show("gamedata");
        Assert.Equal(new[] { "0.5", "on", "on", "off" }, new[] { gamedata["sli[0]"], gamedata["gbslider[0]"], gamedata["imabuffitem[0]"], gamedata["textbuffitem[0]"] });
        // About 300 seconds later the buff flag clears and the slot shows its text again.
        play.Do("wait 300.1");
        gamedata = play.Show("gamedata");
        Assert.Equal(new[] { "0", "off", "off", "on" }, new[] { gamedata["dangbuffit1"], gamedata["gbslider[0]"], gamedata["imabuffitem[0]"], gamedata["textbuffitem[0]"] });
    }

    [Fact]
    public void SleepTakesADayOffThenRestoresStaminaAtSevenTheNextDay()
    {
        Play play = new Play();
        // Sleep first opens slepbanner. slpeeyes then fires the palsleep transition once, with the
        // panl cover on.
        play.Do("click introctrl newgame", "click gamedata sleep");
        Assert.Equal("on", play.Show("gamedata")["slepbanner"]);
        play.Do("click gamedata slpeeyes");
        Assert.Equal(new[] { "on", "chuyencanh triggered 1" }, new[] { play.Show("gamedata")["panl"], play.Show("gamedata")["palsleep"] });
        play.Do("wait 1.5");
        // After 1.5 seconds the cover is gone and one debt day has been spent, 3 to 2.
        Assert.Equal(new[] { "off", "2" }, new[] { play.Show("gamedata")["panl"], play.Show("gamedata")["songayconlaitrano"] });
        play.Do("wait 1.5");
        var gamedata = play.Show("gamedata");
        // Another 1.5 seconds sets the clock to 7:00 on weekday index 2 with full stamina. The
        // weekday text follows a frame later.
        Assert.Equal(new[] { "7", "0", "2", "100" }, new[] { gamedata["gio"], gamedata["phut"], gamedata["indexthu"], gamedata["theluc"] });
        play.Do("wait 0.02");
        Assert.Equal("火曜日", play.Text("gamedata", "textthu"));
        Assert.InRange(float.Parse(play.Show("audioctrl")["indexmusic"]), 1, 5);

        // A sleep takes stamina from 30 to 80, so it adds 50 rather than filling it.
        play = new Play("daluu=1\ntheluc=30\ndotinhthan=50\ndonone=100\ntrangthai=1\n");
        play.Do("click introctrl loadgaem", "click gamedata slpeeyes", "wait 3.1");
        Assert.Equal("80", play.Show("gamedata")["theluc"]);
    }

    [Fact]
    public void ReturnPutsEveryGirlBackAtTheDoorBehindTheCover()
    {
        Play play = new Play();
        // trove raises the panl cover for 1.5 seconds. When it lifts, all ten girls stand at (2.1,
        // -1.37).
        play.Do("click introctrl newgame", "click gamedata trove");
        Assert.Equal("on", play.Show("gamedata")["panl"]);
        play.Do("wait 1.5");
        Assert.Equal("off", play.Show("gamedata")["panl"]);
        for (int i = 0; i < 10; i++)
        {
            Vector3 at = play.Object("gamedata.girl[" + i + "]").transform.position;
            Assert.Equal((2.1f, -1.37f), (at.x, at.y));
        }
    }

    [Fact]
    public void OneMusicPlaysAndTheSliderSetsTheVolume()
    {
        Play play = new Play();
        // One frame after a new game, indexmusic is between 1 and 5, and only audi[indexmusic - 1]
        // is playing.
        play.Do("click introctrl newgame", "wait 0.02");
        var audio = play.Show("audioctrl");
        int music = int.Parse(audio["indexmusic"]);
        Assert.InRange(music, 1, 5);
        Assert.Equal(Enumerable.Range(0, 5).Select(i => i == music - 1 ? "on" : "off"), Enumerable.Range(0, 5).Select(i => audio["audi[" + i + "]"]));
        // Setting the slider to 0.3 and waiting 0.1 seconds makes the volume command report 0.3.
        Assert.Equal(new[] { "0.3" }, play.Do("slide valumectrl slivume 0.3", "wait 0.1", "volume"));
    }
}
