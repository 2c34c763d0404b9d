/*
 * Exercises the street through Play: typed commands such as enter, key, axis and wait go in, and
 * the fields that show prints are read back. Gym machines and the champkayer6 talk are run with
 * fresh new-game stats and then with loaded saves built from the shared base save plus per-case
 * stat lines, to reach both the accepted and the refused paths. Walkers are driven by the
 * horizontal axis and checked by velocity, animator speed, position and facing. The labels are
 * checked to move on screen after the character does.
 */
using UnityEngine;
using Xunit;

public class StreetTests
{
    /// <summary>
    /// daluu=1 alone is enough to make the title's load button usable, and each case appends its
    /// own theluc, dotinhthan and trangthai lines to this base.
    /// </summary>
    const string save = "daluu=1\ndotinhthan=50\ndonone=100\ntien=30000\n";

    /// <summary>
    /// Each row gives the machine object, the trigger tag, the stamina threshold, the animator flag
    /// set while using it, the camera x after the fade, and the sawarictrl scene index it opens.
    /// </summary>
    [Theory]
    [InlineData("addmaychay", "maytap", 10, "dangchay", "-5.66", "7")]
    [InlineData("addmaychay1", "thamyoga", 15, "tapyoga", "-1.84", "8")]
    [InlineData("addmaychay2", "phongtam", 20, "tam", "-3.29", "10")]
    public void AGymMachineTakesThePlayerToItsSceneUnlessTooWeakOrTired(string machine, string tag, int stamina, string pose, string cameraX, string scene)
    {
        Play play = new Play();
        play.Do("click introctrl newgame");
        // These children are switched on by hand so the later checks can see the machine turn them
        // off.
        play.Object(machine + ".coni").SetActive(true);
        play.Object(machine + ".manbut").SetActive(true);
        play.Object(machine + ".butf").SetActive(true);
        play.Do("enter " + machine + " " + tag);
        Assert.Equal("on", play.Show(machine)["maychay"]);
        // With new-game stats (theluc 100), F is accepted: butf hides, dangchay becomes True, the
        // body turns kinematic and the row's pose flag is set, while only addmaychay switches pal
        // on.
        play.Do("key F");
        var gym = play.Show(machine);
        Assert.Equal(new[] { "off", "True" }, new[] { gym["butf"], gym["dangchay"] });
        Assert.EndsWith("Kinematic", gym["rg"]);
        Assert.Contains(pose + " True", gym["anm"]);
        Assert.Equal(machine == "addmaychay" ? "on" : "off", gym["pal"]);
        // The first printed line of show holds the object and its position; addmaychay is matched
        // only on its y and z.
        string at = play.Do("show " + machine)[0];
        Assert.Contains(machine == "addmaychay" ? ", -0.84, 0)" : machine == "addmaychay1" ? "(1.02, -2.34, 0)" : "(-3.9, -1.56, 0)", at);
        // One second after F, the gym scene is on, the helpers and pal are off, and the camera
        // sits at the row's x.
        play.Do("wait 1");
        gym = play.Show(machine);
        Assert.Equal(new[] { "on", "off", "off", "off", "MainCamera at (" + cameraX + ", 0, -10)" }, new[] { gym["sawarigym"], gym["coni"], gym["manbut"], gym["pal"], gym["cam"] });
        Assert.Equal(scene, play.Show("sawarictrl")["indexcanh"]);
        play.Do("exit " + machine + " " + tag);
        Assert.Equal("off", play.Show(machine)["maychay"]);

        // Two refusals per row: one stamina below the threshold with trangthai=1 raises the
        // stamina banner, while stamina exactly at the threshold with dotinhthan=20 and
        // trangthai=0 raises the health banner instead; for maytap that is theluc=9, then
        // theluc=10.
        foreach (string state in new[] { "theluc=" + (stamina - 1) + "\ntrangthai=1\n", "theluc=" + stamina + "\ndotinhthan=20\ntrangthai=0\n" })
        {
            play = new Play(save + state);
            play.Do("click introctrl loadgaem", "enter " + machine + " " + tag);
            play.Object(machine + ".butf").SetActive(true);
            play.Do("key F");
            gym = play.Show(machine);
            bool weak = state.Contains("trangthai=1");
            // A refusal leaves dangchay False, keeps butf on and the body Dynamic.
            Assert.Equal(new[] { weak ? "on" : "off", weak ? "off" : "on", "False", "on" }, new[] { gym["bannekdutheluc"], gym["bannersuckhoe"], gym["dangchay"], gym["butf"] });
            Assert.EndsWith("Dynamic", gym["rg"]);
            // Both banners clear after a second and the gym scene never opens.
            play.Do("wait 1");
            Assert.Equal(new[] { "off", "off", "off" }, play.Show(machine, "bannekdutheluc", "bannersuckhoe", "sawarigym"));
        }
    }

    [Fact]
    public void TalkingLeadsToSawariOnlyWhenTired()
    {
        Play play = new Play();
        // With new-game stats, talking only shows tranthaion for a second and sawari stays False.
        play.Do("click introctrl newgame", "click champkayer6 buttalk");
        Assert.Equal(new[] { "on", "False" }, play.Show("champkayer6", "tranthaion", "sawari"));
        play.Do("wait 1");
        Assert.Equal("off", play.Show("champkayer6")["tranthaion"]);

        // theluc 20, dotinhthan 20 and trangthai 0 form the tired state that lets talking lead to
        // sawari.
        play = new Play(save + "theluc=20\ndotinhthan=20\ntrangthai=0\n");
        play.Do("click introctrl loadgaem", "enter champkayer6 player");
        play.Object("coin").SetActive(true);
        Assert.Equal("on", play.Show("champkayer6")["but"]);
        // Talking outside the trigger and then re-entering with axis 1 starts sawari: the button
        // and coin hide, the fade fires once, and normalpayler is frozen Static at speed 0 despite
        // the axis.
        play.Do("exit champkayer6 player", "click champkayer6 buttalk", "enter champkayer6 player", "axis 1", "wait 0.1");
        Assert.Equal(new[] { "off", "True", "off", "chuyencanh triggered 1", "off" }, play.Show("champkayer6", "but", "sawari", "coin", "palchuyencanh", "wari"));
        Assert.Equal(new[] { "velocity (0, 0, 0) Static", "speed 0" }, play.Show("normalpayler", "rg", "anm"));
        // After 1.5 s, wari is on, sawarictrl shows scene 6, and the player is placed at (4.5,
        // -0.93) facing scale x -1 with the kham flag set.
        play.Do("axis 0", "wait 1.5");
        Assert.Equal(new[] { "on", "6" }, new[] { play.Show("champkayer6")["wari"], play.Show("sawarictrl")["indexcanh"] });
        Assert.Equal("normalpayler on at (4.5, -0.93, 0) scale (-1, 1, 0)", play.Do("show normalpayler")[0]);
        Assert.Contains("kham True", play.Show("normalpayler")["anm"]);
        // thoatsawari clears sawari, so re-entering the trigger shows the talk button again.
        play.Do("click champkayer6 thoatsawari", "exit champkayer6 player", "enter champkayer6 player");
        Assert.Equal(new[] { "False", "on" }, play.Show("champkayer6", "sawari", "but"));
    }

    [Fact]
    public void EveryWalkerWalksBothWaysAndStopsFacingTheLastWay()
    {
        // All eight walker components must behave alike under the same axis input.
        string[] walkers = { "normalpayler2", "normalpayler3", "normalpayler4", "normalpayler5", "NewBehaviourScript", "normalpayler1", "girlvanphong", "normalpayler" };
        Play play = new Play();
        // One second at velocity 10 puts each walker within 9.9 to 10.1 on x, implying a start
        // near 0; moving right gives scale x -1.
        play.Do("click introctrl newgame", "axis 1", "wait 1");
        foreach (string walker in walkers)
        {
            Assert.Equal(new[] { "velocity (10, 0, 0) Dynamic", "speed 10" }, play.Show(walker, "rg", "anm"));
            Vector3 at = play.Object(walker).transform.position;
            Assert.InRange(at.x, 9.9f, 10.1f);
            Assert.Equal(-1, play.Object(walker).transform.localScale.x);
        }
        // girlvanphong also drives three extra animators, each at speed 10.
        Assert.Equal(new[] { "speed 10", "speed 10", "speed 10" }, play.Show("girlvanphong", "abntaileiu[0]", "abntaileiu[1]", "abntaileiu[2]"));
        // Half a second at -10 brings normalpayler3 from about 10 back to about 5 and flips scale
        // x to 1.
        play.Do("axis -1", "wait 0.5");
        Assert.Equal(new[] { "velocity (-10, 0, 0) Dynamic", "speed 10" }, play.Show("normalpayler3", "rg", "anm"));
        Assert.InRange(play.Object("normalpayler3").transform.position.x, 4.9f, 5.1f);
        Assert.Equal(1, play.Object("normalpayler3").transform.localScale.x);
        // With the axis released, velocity and speed drop to 0 while position and facing are kept.
        play.Do("axis 0", "wait 0.5");
        Assert.Equal(new[] { "velocity (0, 0, 0) Dynamic", "speed 0" }, play.Show("normalpayler3", "rg", "anm"));
        Assert.InRange(play.Object("normalpayler3").transform.position.x, 4.9f, 5.1f);
        Assert.Equal(1, play.Object("normalpayler3").transform.localScale.x);
    }

    [Fact]
    public void LabelsFollowTheirCharacterOnScreen()
    {
        Play play = new Play();
        play.Do("click introctrl newgame");
        // Before any movement, each label sits at (960, 540).
        foreach (string label in new[] { "iteamfollow.anhiteam", "iteamfollow.fbut", "menbutton.anhiteam" })
        {
            Assert.Equal((960f, 540f), (play.Object(label).transform.position.x, play.Object(label).transform.position.y));
        }
        // After the player moves about 10 to the right, each label is expected near 2040, a shift
        // of roughly 1080.
        play.Do("axis 1", "wait 1", "axis 0", "wait 0.02");
        foreach (string label in new[] { "iteamfollow.anhiteam", "iteamfollow.fbut", "menbutton.anhiteam" })
        {
            Assert.InRange(play.Object(label).transform.position.x, 2030f, 2050f);
        }
    }
}
