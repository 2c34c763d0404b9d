/*
 * Covers the title screen and saving: the load button depends on the prefs file, new game ignores
 * a save while load restores it, and a save written through gamedata lands in the Play's prefs
 * file. That file is then fed to a new Play to show the save outlasts the run. Each Play gets its
 * own prefs path, so tests do not share saves.
 */
using System.IO;
using Xunit;

public class TitleAndSaveTests
{
    [Fact]
    public void LoadIsEnabledOnlyWithASave()
    {
        // An empty prefs file disables load; a file holding only daluu=1 enables it.
        Assert.Equal("not interactable", new Play().Show("introctrl")["butload"]);
        Assert.Equal("interactable", new Play("daluu=1\n").Show("introctrl")["butload"]);
    }

    [Fact]
    public void NewGameStartsFreshWhileLoadTakesTheSavedValues()
    {
        // Every value differs from the new-game defaults, so each assert shows which source was
        // used.
        string save = "daluu=1\ntien=5000\ndonone=40\ntheluc=70\ndotinhthan=60\ntrangthai=2\nsotienno=36000\nsongayconlaitrano=2\nkinhnghiem=15\n";
        Play play = new Play(save);
        // New game ignores the save and prints only the scene change to 1.
        Assert.Equal(new[] { "scene 1" }, play.Do("click introctrl newgame"));
        var fresh = play.Show("gamedata");
        Assert.Equal(new[] { "30000", "100", "100", "50", "1", "3", "0", "20", "0", "100", "on" },
            new[] { fresh["tien"], fresh["theluc"], fresh["donone"], fresh["dotinhthan"], fresh["trangthai"], fresh["songayconlaitrano"],
                fresh["sotienno"], fresh["donhanhnhen"], fresh["lv"], fresh["maxexp"], fresh["bannermodau"] });
        // After 2 s the texts show the default money, weekday, clock 7 : 31, status and level.
        play.Do("wait 2");
        Assert.Equal(new[] { "30000", "月曜日", "7 : 31", "普通", "LV.0" }, new[] { play.Text("gamedata", "texttien"),
            play.Text("gamedata", "textthu"), play.Text("gamedata", "textgio"), play.Text("gamedata", "texttrangthai"), play.Text("gamedata", "textlv") });

        play = new Play(save);
        // Load restores each saved value, and the opening banner stays off.
        play.Do("click introctrl loadgaem");
        var loaded = play.Show("gamedata");
        Assert.Equal(new[] { "5000", "40", "70", "60", "2", "36000", "2", "15", "off" },
            new[] { loaded["tien"], loaded["donone"], loaded["theluc"], loaded["dotinhthan"], loaded["trangthai"], loaded["sotienno"],
                loaded["songayconlaitrano"], loaded["kinhnghiem"], loaded["bannermodau"] });
    }

    [Fact]
    public void ASaveOutlivesTheSceneAndTheProgram()
    {
        Play play = new Play();
        // Sixty seconds of play lowers donone from 100 before the save, so a stale value would be
        // caught.
        play.Do("click introctrl newgame", "wait 60", "click gamedata saveclick");
        string donone = play.Show("gamedata")["donone"];
        Assert.NotEqual("100", donone);
        // The save-success banner stays on for one second.
        Assert.Equal("on", play.Show("gamedata")["savethanhgcong"]);
        play.Do("wait 1");
        Assert.Equal("off", play.Show("gamedata")["savethanhgcong"]);
        // The prefs file holds key=value lines, one per line.
        string file = File.ReadAllText(play.prefs);
        Assert.Contains("daluu=1\n", file);
        Assert.Contains("donone=" + donone + "\n", file);
        Assert.Contains("hangioit3=0\n", file);

        // Loading goes back to that save, with its clock, weekday and maxexp, not to the later state.
        play.Do("wait 60");
        // loadgameclick goes back to the title, where the save now enables load.
        Assert.Equal(new[] { "scene 0" }, play.Do("click gamedata loadgameclick"));
        Assert.Equal("interactable", play.Show("introctrl")["butload"]);
        Assert.Equal(new[] { "scene 1" }, play.Do("click introctrl loadgaem"));
        Assert.Equal(donone, play.Show("gamedata")["donone"]);
        // Sixty seconds of play moved the clock from 7 : 31 at 2 s to 8 : 28, which is what the
        // save kept.
        Assert.Equal(new[] { "8 : 28", "月曜日", "0/100" }, new[] { play.Text("gamedata", "textgio"), play.Text("gamedata", "textthu"), play.Text("gamedata", "textexp") });
        Assert.Equal("30000", play.Show("gamedata")["tien"]);
        Assert.Equal("off", play.Show("gamedata")["bannermodau"]);
        // After quit, show prints nothing, so only the quit line is returned.
        Assert.Equal(new[] { "quit" }, play.Do("click gamedata quitclick", "show gamedata"));

        // A new Play built from the written file still finds the save and restores donone.
        Play again = new Play(File.ReadAllText(play.prefs));
        Assert.Equal("interactable", again.Show("introctrl")["butload"]);
        again.Do("click introctrl loadgaem");
        Assert.Equal(donone, again.Show("gamedata")["donone"]);
        // The title's uitgame quits too, even with no save.
        Assert.Equal(new[] { "quit" }, new Play().Do("click introctrl uitgame"));
    }
}
