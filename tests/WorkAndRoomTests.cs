/*
 * Tests the work and entertainment menus through Play. AtHome starts or loads a game and switches
 * the home slot objects on by hand, so each test can see them swapped out. Entering a workplace or
 * room starts the fade, and after 1.5 s the home slot is replaced by the job's or room's girl, map
 * and men slot; going back swaps it again. Jobs check stamina and health first and show a refusal
 * panel for one second instead of opening. Rooms check money, and the last test confirms none of
 * them spends any.
 */
using Xunit;

public class WorkAndRoomTests
{
    /// <summary>
    /// The base load save adds donhanhnhen=20 to the street base; each caller appends its stat
    /// lines.
    /// </summary>
    const string save = "daluu=1\ndotinhthan=50\ndonone=100\ntien=30000\ndonhanhnhen=20\n";

    /// <summary>
    /// A null state means a new game; otherwise the base save plus state is loaded.
    /// </summary>
    static Play AtHome(string state = null)
    {
        Play play = state == null ? new Play() : new Play(save + state);
        play.Do(state == null ? "click introctrl newgame" : "click introctrl loadgaem");
        play.Object("vieclamctrl.girl[5]").SetActive(true);
        play.Object("vieclamctrl.map[10]").SetActive(true);
        play.Object("vieclamctrl.mainbut").SetActive(true);
        return play;
    }

    [Fact]
    public void EachWorkplaceOpensItsOwnSlotBehindTheFade()
    {
        Play play = AtHome();
        Assert.Equal("on", play.Show("vieclamctrl")["palmokhoa[0]"]);
        // The click sets indexvieclam and starts the fade at once; one frame later mainbut hides
        // and the back button shows.
        play.Do("click vieclamctrl butvaoviec1");
        Assert.Equal(new[] { "on", "chuyencanh triggered 1", "1" }, play.Show("vieclamctrl", "pankl", "palchuyencanh", "indexvieclam"));
        play.Do("wait 0.02");
        Assert.Equal(new[] { "off", "on" }, play.Show("vieclamctrl", "mainbut", "butquayve"));
        // After 1.5 s the home slot (girl[5], map[10]) is off and slot 0 is on.
        play.Do("wait 1.5");
        Assert.Equal(new[] { "off", "off", "off", "on", "on", "on" }, play.Show("vieclamctrl", "pankl", "girl[5]", "map[10]", "girl[0]", "map[0]", "men[0]"));

        // Slots for jobs 2 to 6 in order; job 1 uses slot 0, so for example job 3 opens slot 8.
        int[] slots = { 7, 8, 1, 4, 2 };
        for (int job = 2; job <= 6; job++)
        {
            play = AtHome();
            play.Do("click vieclamctrl butvaoviec" + job, "wait 1.5");
            string slot = "[" + slots[job - 2] + "]";
            Assert.Equal(new[] { "off", "on", "on", "on" }, play.Show("vieclamctrl", "map[10]", "girl" + slot, "map" + slot, "men" + slot));
        }
        // With theluc 100, trangthai 1 and donhanhnhen 100, the first lock panel starts off.
        Assert.Equal("off", AtHome("theluc=100\ntrangthai=1\ndonhanhnhen=100\n").Show("vieclamctrl")["palmokhoa[0]"]);
    }

    [Fact]
    public void EachJobOpensItsMinigameWithItsStartPanel()
    {
        // Ordered to match viec1 to viec6.
        string[] minigames = { "minigamesieuthi", "minigametenis", "minigamevanphong", "minimassagegame", "minigapquanao", "minigameyta" };
        for (int job = 1; job <= 6; job++)
        {
            Play play = AtHome();
            play.Object("coin").SetActive(true);
            play.Object("bannercoin").SetActive(true);
            // Each job opens its own minigame with its start panel, and hides the coin and its
            // banner.
            play.Do("click vieclamctrl viec" + job);
            Assert.StartsWith(minigames[job - 1] + " on", play.Do("show " + minigames[job - 1])[0]);
            Assert.Equal("on", play.Show(minigames[job - 1])["panelbatdau"]);
            Assert.Equal(new[] { "off", "off" }, play.Show("vieclamctrl", "coin", "bannercoin"));
        }
    }

    [Fact]
    public void GoingBackSwapsTheSlotBackAndClearsTheJob()
    {
        Play play = AtHome();
        play.Do("click vieclamctrl butvaoviec3", "wait 1.5");
        // mainbut is hidden by hand so the check after quayve proves going back turns it on.
        play.Object("vieclamctrl.mainbut").SetActive(false);
        play.Do("click vieclamctrl quayve", "wait 1.5");
        // Going back restores the home slot, hides slot 8 and resets indexvieclam to 0.
        Assert.Equal(new[] { "on", "on", "on", "off", "off", "off", "0" },
            play.Show("vieclamctrl", "mainbut", "girl[5]", "map[10]", "girl[8]", "map[8]", "men[8]", "indexvieclam"));
    }

    [Fact]
    public void TooLittleStaminaOrBadHealthRefusesForASecond()
    {
        // theluc 30 with trangthai 1 refuses job 4 both ways and job 6: both stamina panels show,
        // pankl and the hand-enabled panlv stay off, and the minigame stays closed.
        Play play = AtHome("theluc=30\ntrangthai=1\n");
        play.Object("vieclamctrl.panlv").SetActive(true);
        play.Do("click vieclamctrl butvaoviec4", "click vieclamctrl viec4", "click vieclamctrl viec6");
        Assert.Equal(new[] { "on", "on", "off", "off", "0" }, play.Show("vieclamctrl", "palkdutheluc", "palkdutheluc2", "pankl", "panlv", "indexvieclam"));
        Assert.StartsWith("minimassagegame off", play.Do("show minimassagegame")[0]);
        play.Do("wait 1");
        Assert.Equal(new[] { "off", "off" }, play.Show("vieclamctrl", "palkdutheluc", "palkdutheluc2"));
        // Job 3 still opens at theluc 30, so the refusal depends on the job.
        play.Do("click vieclamctrl butvaoviec3", "wait 1.5");
        Assert.Equal("on", play.Show("vieclamctrl")["map[8]"]);

        // theluc 20, dotinhthan 20 and trangthai 0 show the bad-health panel for job 1, not the
        // stamina one.
        play = AtHome("theluc=20\ndotinhthan=20\ntrangthai=0\n");
        play.Do("click vieclamctrl viec1");
        Assert.Equal(new[] { "on", "off" }, play.Show("vieclamctrl", "paltrangthaitsuckhoexau", "palkdutheluc2"));
        Assert.StartsWith("minigamesieuthi off", play.Do("show minigamesieuthi")[0]);
        play.Do("wait 1");
        Assert.Equal("off", play.Show("vieclamctrl")["paltrangthaitsuckhoexau"]);
    }

    [Fact]
    public void ARoomOpensWithEnoughMoneyAndNoneIsTaken()
    {
        Play play = new Play();
        play.Do("click introctrl newgame");
        play.Object("giaitrictrl.girl[1]").SetActive(true);
        play.Object("giaitrictrl.map[4]").SetActive(true);
        play.Object("giaitrictrl.butmain").SetActive(true);
        play.Object("giaitrictrl.bannergiaitri").SetActive(true);
        // With new-game money (30000), room 1 starts the fade; after 1.5 s slot 0 replaces girl[1]
        // and map[4], and fbut stays off one more second.
        play.Do("click giaitrictrl m1");
        Assert.Equal(new[] { "on", "chuyencanh triggered 1" }, play.Show("giaitrictrl", "panl", "palchuyencanh"));
        play.Do("wait 1.5");
        Assert.Equal(new[] { "off", "off", "on", "off", "off", "on", "on", "on", "off", "off" },
            play.Show("giaitrictrl", "panl", "butmain", "buttrove", "girl[1]", "map[4]", "girl[0]", "map[0]", "men[0]", "bannergiaitri", "fbut"));
        play.Do("wait 1");
        Assert.Equal("on", play.Show("giaitrictrl")["fbut"]);
        play.Do("click giaitrictrl buttroveclick", "wait 1.5");
        Assert.Equal(new[] { "on", "on", "off", "off", "off" }, play.Show("giaitrictrl", "girl[1]", "map[4]", "girl[0]", "map[0]", "men[0]"));

        // Room 2 uses slot 1 and room 3 uses slot 2, each replacing map[4].
        play.Do("click giaitrictrl m2", "wait 1.5");
        Assert.Equal(new[] { "on", "on", "off" }, play.Show("giaitrictrl", "map[1]", "men[1]", "map[4]"));
        play.Do("click giaitrictrl buttroveclick", "wait 1.5", "click giaitrictrl m3", "wait 1.5");
        Assert.Equal(new[] { "off", "on", "on", "on" }, play.Show("giaitrictrl", "map[1]", "map[2]", "men[2]", "girl[2]"));

        // Room 4 shows the not-enough-money banner, keeps panl off and records indexroom 3.
        play.Do("click giaitrictrl buttroveclick", "wait 1.5", "click giaitrictrl m4");
        Assert.Equal(new[] { "on", "off", "3" }, play.Show("giaitrictrl", "bannerkdutien", "panl", "indexroom"));
        play.Do("wait 1.5");
        // The banner clears, no slot swap happens, and money is still 30000 after all rooms.
        Assert.Equal(new[] { "off", "off", "on" }, play.Show("giaitrictrl", "bannerkdutien", "map[3]", "map[4]"));
        Assert.Equal("30000", play.Show("gamedata")["tien"]);
    }
}
