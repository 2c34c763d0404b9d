/*
 * Drives the game through Play, whose Do runs scripted commands (clicks, waits in seconds, trigger
 * enters and exits, key presses) and returns output lines, while Show and Text read a controller's
 * named fields back as strings. Each test starts from a new game or from a save text of key=value
 * lines. The shared prefix fixes the stats, and each test appends its own money, debt and day
 * values. The tests follow money from the opening shop's purchases on debt, through the bank talk
 * and the payment screen, to collection when the days reach zero.
 */
using Xunit;

public class BankTests
{
    /// <summary>
    /// Every save here is this prefix plus tien, sotienno and songayconlaitrano lines, so only
    /// money, debt and days differ between tests.
    /// </summary>
    const string indebted = "daluu=1\ntheluc=100\ndotinhthan=50\ndonone=100\ntrangthai=1\n";

    [Fact]
    public void TheOpeningSellsThreeItemsAtTwentyPercentOffOnDebt()
    {
        Play play = new Play();
        // Two seconds after a new game, the shop modauctrl is open on its first item, with
        // textmodau hidden and amebut[1] shown.
        play.Do("click introctrl newgame", "wait 2");
        var shop = play.Show("modauctrl");
        Assert.Equal("off", shop["textmodau"]);
        Assert.Equal("on", shop["amebut[1]"]);
        // The total is the price less 20 percent: 45.000 gives 9000 off and 36000 to pay. The list
        // price keeps its dot separator, while the derived numbers have none.
        Assert.Equal(new[] { "ファッションウールコート", "45.000", "9000", "36000" }, new[] { play.Text("modauctrl", "textname"),
            play.Text("modauctrl", "textsotien"), play.Text("modauctrl", "textgiamgia"), play.Text("modauctrl", "texttongthanhtoan") });

        // Paying cash shows the xoay spinner with kdutien[0]. Paying by card then switches to
        // kdutien[1].
        play.Do("click modauctrl buytienmat");
        Assert.Equal(new[] { "on", "on", "off" }, new[] { play.Show("modauctrl")["xoay"], play.Show("modauctrl")["kdutien[0]"], play.Show("modauctrl")["kdutien[1]"] });
        play.Do("wait 1", "click modauctrl buythe");
        Assert.Equal(new[] { "off", "on" }, new[] { play.Show("modauctrl")["kdutien[0]"], play.Show("modauctrl")["kdutien[1]"] });
        play.Do("wait 1");
        // After one second the spinner gives way to thongbao, and the debt is still 0, so neither
        // cash nor card adds debt.
        Assert.Equal(new[] { "off", "on", "0" }, new[] { play.Show("modauctrl")["xoay"], play.Show("modauctrl")["thongbao"], play.Show("gamedata")["sotienno"] });

        // Buying on debt uses its own spinner, xoay2. After one second the item's total becomes
        // the debt: 36000.
        play.Do("click modauctrl muatheduno");
        Assert.Equal(new[] { "on", "off" }, new[] { play.Show("modauctrl")["xoay2"], play.Show("modauctrl")["xoay"] });
        play.Do("wait 1");
        Assert.Equal(new[] { "off", "on", "36000" }, new[] { play.Show("modauctrl")["xoay2"], play.Show("modauctrl")["thongbao2"], play.Show("gamedata")["sotienno"] });

        play.Do("click modauctrl tieptucmua", "wait 0.1");
        // 12000 off and 48000 to pay put the second item's list price at 60000.
        Assert.Equal(new[] { "Bluetoothヘッドセット", "12000", "48000" }, new[] { play.Text("modauctrl", "textname"),
            play.Text("modauctrl", "textgiamgia"), play.Text("modauctrl", "texttongthanhtoan") });
        play.Do("click modauctrl muatheduno", "wait 1", "click modauctrl tieptucmua", "wait 0.1");
        Assert.Equal(new[] { "ファッションメガネ", "80.000", "16000", "64000" }, new[] { play.Text("modauctrl", "textname"),
            play.Text("modauctrl", "textsotien"), play.Text("modauctrl", "textgiamgia"), play.Text("modauctrl", "texttongthanhtoan") });
        play.Do("click modauctrl muatheduno", "wait 1");
        // The three purchases on debt add up: 36000 + 48000 + 64000 = 148000.
        Assert.Equal("148000", play.Show("gamedata")["sotienno"]);
    }

    [Fact]
    public void AfterTheShopTheBankTalksAroundThePhoneBanner()
    {
        Play play = new Play();
        // Pressing tieptucmua three times skips every item without buying, and the pal cover
        // appears at once.
        play.Do("click introctrl newgame", "wait 2", "click modauctrl tieptucmua", "click modauctrl tieptucmua", "click modauctrl tieptucmua");
        Assert.Equal("on", play.Show("modauctrl")["pal"]);
        play.Do("wait 1.5");
        var shop = play.Show("modauctrl");
        // After 1.5 seconds the shop buttons and purchase area are gone and the bank talk shows.
        // The day counter still reads 0 at this point.
        Assert.Equal(new[] { "off", "off", "off", "on", "on" }, new[] { shop["pal"], shop["butmain"], shop["phanmuado"], shop["mennganhang"], shop["textnoichuyen"] });
        Assert.Equal("0", play.Show("gamedata")["songayconlaitrano"]);

        play.Do("click modauctrl nexttalk", "wait 0.02");
        Assert.Equal(new[] { "off", "on" }, new[] { play.Show("modauctrl")["tnoichuyen[0]"], play.Show("modauctrl")["tnoichuyen[1]"] });
        // The second page's nexttalk hides the talk and opens the phone banner in its place.
        play.Do("click modauctrl nexttalk");
        Assert.Equal("off", play.Show("modauctrl")["textnoichuyen"]);
        Assert.StartsWith("bannerdienthoaictrl on", play.Do("show bannerdienthoaictrl")[0]);
        // One second plus a frame later the talk comes back on page 2, so the banner sits between
        // pages 1 and 2.
        play.Do("wait 1", "wait 0.02");
        Assert.Equal(new[] { "on", "off", "on" }, new[] { play.Show("modauctrl")["textnoichuyen"], play.Show("modauctrl")["tnoichuyen[1]"], play.Show("modauctrl")["tnoichuyen[2]"] });
        play.Do("click modauctrl nexttalk", "wait 0.02", "click modauctrl nexttalk", "wait 0.02");
        Assert.Equal(new[] { "off", "on" }, new[] { play.Show("modauctrl")["tnoichuyen[3]"], play.Show("modauctrl")["tnoichuyen[4]"] });
        // The last page's nexttalk closes the talk for good.
        play.Do("click modauctrl nexttalk");
        Assert.Equal("off", play.Show("modauctrl")["textnoichuyen"]);
    }

    [Fact]
    public void PayingTheMinimumTakesInterestAndPrincipalAndResetsTheDays()
    {
        Play play = new Play();
        play.Do("click introctrl newgame");
        // The phone button stays disabled right after a new game and becomes usable once the bank
        // has opened after a debt purchase.
        Assert.Equal("not interactable", play.Show("gamedata")["butdienthoai"]);
        play.Do("wait 2", "click modauctrl muatheduno", "wait 1", "open bannerdienthoaictrl", "wait 0.02");
        // The minimum is 10 percent interest on the debt plus 10000 principal: 3600 + 10000 =
        // 13600 on 36000.
        Assert.Equal(new[] { "36000", "3600", "10000", "13600" }, new[] { play.Text("bannerdienthoaictrl", "textduno"),
            play.Text("bannerdienthoaictrl", "texttienlai"), play.Text("bannerdienthoaictrl", "texettiengoc"), play.Text("bannerdienthoaictrl", "textsotientoithieu") });
        // The close button butx stays hidden until a payment succeeds.
        Assert.Equal("off", play.Show("bannerdienthoaictrl")["butx"]);
        Assert.Equal("interactable", play.Show("gamedata")["butdienthoai"]);

        // A fresh Play replaces the first one, loading 30000 money, 36000 debt and one day left.
        play = new Play(indebted + "tien=30000\nsotienno=36000\nsongayconlaitrano=1\n");
        play.Do("click introctrl loadgaem", "open bannerdienthoaictrl", "wait 0.02", "click bannerdienthoaictrl pay1");
        Assert.Equal("on", play.Show("bannerdienthoaictrl")["xoaythanhcong"]);
        play.Do("wait 1");
        var bank = play.Show("bannerdienthoaictrl");
        var gamedata = play.Show("gamedata");
        Assert.Equal(new[] { "played 1", "off", "on" }, new[] { bank["thanhtoanthanhcongaudi"], bank["xoaythanhcong"], bank["butx"] });
        // Money falls by the whole minimum (30000 - 13600 = 16400), the debt only by its principal
        // (36000 - 10000 = 26000), and the days go from 1 back to 3.
        Assert.Equal(new[] { "16400", "26000", "3" }, new[] { gamedata["tien"], gamedata["sotienno"], gamedata["songayconlaitrano"] });
    }

    [Fact]
    public void AChosenAmountStaysBetweenTheMinimumAndTheDebt()
    {
        // On a 26000 debt the minimum is 2600 + 10000 = 12600, and thanhtoantudo starts the chosen
        // amount there.
        Play play = new Play(indebted + "tien=16400\nsotienno=26000\nsongayconlaitrano=3\n");
        play.Do("click introctrl loadgaem", "open bannerdienthoaictrl", "wait 0.02", "click bannerdienthoaictrl thanhtoantudo");
        Assert.Equal("12600", play.Show("bannerdienthoaictrl")["sotienmuontra"]);
        // Each butcong adds 10000: 12600 becomes 22600.
        play.Do("click bannerdienthoaictrl butcong");
        Assert.Equal("22600", play.Show("bannerdienthoaictrl")["sotienmuontra"]);
        // A further 10000 would reach 32600, so the amount is capped at the debt, 26000.
        play.Do("click bannerdienthoaictrl butcong");
        Assert.Equal("26000", play.Show("bannerdienthoaictrl")["sotienmuontra"]);
        // Two butru presses give 16000 and then 6000, which is clamped back up to the minimum,
        // 12600.
        play.Do("click bannerdienthoaictrl butru", "click bannerdienthoaictrl butru");
        Assert.Equal("12600", play.Show("bannerdienthoaictrl")["sotienmuontra"]);
        play.Do("click bannerdienthoaictrl pay2", "wait 1");
        // The interest comes out of the payment first: 12600 - 2600 leaves 10000 for the debt,
        // which becomes 16000, while money is 16400 - 12600 = 3800.
        Assert.Equal(new[] { "3800", "16000" }, new[] { play.Show("gamedata")["tien"], play.Show("gamedata")["sotienno"] });

        // Unchosen, the amount is the minimum; chosen, it follows the debt down after a payment.
        play = new Play(indebted + "tien=60000\nsotienno=26000\nsongayconlaitrano=3\n");
        play.Do("click introctrl loadgaem", "open bannerdienthoaictrl", "wait 0.02");
        Assert.Equal("12600", play.Show("bannerdienthoaictrl")["sotienmuontra"]);
        // Paying the full 26000 takes 2600 as interest and 23400 off the debt, leaving 2600 of
        // debt and 34000 of money.
        play.Do("click bannerdienthoaictrl butcong", "click bannerdienthoaictrl butcong", "click bannerdienthoaictrl pay2", "wait 1");
        Assert.Equal(new[] { "34000", "2600" }, new[] { play.Show("gamedata")["tien"], play.Show("gamedata")["sotienno"] });
        play.Do("click bannerdienthoaictrl pay2", "wait 1");
        // The next amount is the 2600 debt plus its 260 interest, 2860: 34000 - 2860 = 31140, and
        // the debt is cleared.
        Assert.Equal(new[] { "31140", "0" }, new[] { play.Show("gamedata")["tien"], play.Show("gamedata")["sotienno"] });
    }

    [Fact]
    public void APaymentBeyondTheMoneyIsRefused()
    {
        // The chosen 22600 exceeds the 16400 on hand, so pay2 shows the failure message, its
        // spinner and the panl cover.
        Play play = new Play(indebted + "tien=16400\nsotienno=26000\nsongayconlaitrano=2\n");
        play.Do("click introctrl loadgaem", "open bannerdienthoaictrl", "wait 0.02", "click bannerdienthoaictrl thanhtoantudo",
            "click bannerdienthoaictrl butcong", "click bannerdienthoaictrl pay2");
        var bank = play.Show("bannerdienthoaictrl");
        Assert.Equal(new[] { "on", "on", "on" }, new[] { bank["thanhtoanthatbai"], bank["xoaythatbai"], bank["panl"] });
        play.Do("wait 1");
        Assert.Equal(new[] { "off", "off" }, new[] { play.Show("bannerdienthoaictrl")["xoaythatbai"], play.Show("bannerdienthoaictrl")["panl"] });
        // After the one-second failure display, money, debt and the two remaining days are all
        // unchanged.
        Assert.Equal(new[] { "16400", "26000", "2" }, new[] { play.Show("gamedata")["tien"], play.Show("gamedata")["sotienno"], play.Show("gamedata")["songayconlaitrano"] });

        // Here the minimum is 1600 + 10000 = 11600, more than the 3800 on hand, so pay1 fails
        // without playing the success sound and changes nothing.
        play = new Play(indebted + "tien=3800\nsotienno=16000\nsongayconlaitrano=2\n");
        play.Do("click introctrl loadgaem", "open bannerdienthoaictrl", "wait 0.02", "click bannerdienthoaictrl pay1", "wait 1");
        Assert.Equal("played 0", play.Show("bannerdienthoaictrl")["thanhtoanthanhcongaudi"]);
        Assert.Equal(new[] { "3800", "16000" }, new[] { play.Show("gamedata")["tien"], play.Show("gamedata")["sotienno"] });
    }

    [Fact]
    public void WhenTheDaysRunOutTheBankCollects()
    {
        // The save loads with zero days left on a 16000 debt.
        Play play = new Play(indebted + "tien=1000\nsotienno=16000\nsongayconlaitrano=0\n");
        play.Do("click introctrl loadgaem");
        // Coin and coin banner are switched on by hand so the end of the collection can be seen to
        // hide them.
        play.Object("coin").SetActive(true);
        play.Object("bannercoin").SetActive(true);
        play.Do("wait 0.02");
        var gamedata = play.Show("gamedata");
        // One frame after loading, the collection dialogue covers the main and return buttons and
        // shows boynganhang on page 0.
        Assert.Equal(new[] { "off", "off", "on", "on", "off" }, new[] { gamedata["butmain"], gamedata["buttrove"], gamedata["boynganhang"], gamedata["textnoichuyen[0]"], gamedata["textnoichuyen[1]"] });
        play.Do("click gamedata nextnoichuyen", "wait 0.02");
        Assert.Equal(new[] { "off", "on" }, new[] { play.Show("gamedata")["textnoichuyen[0]"], play.Show("gamedata")["textnoichuyen[1]"] });
        play.Do("click gamedata nextnoichuyen");
        // Finishing the dialogue resets the days to 3 and fires the scene transition once.
        Assert.Equal(new[] { "3", "chuyencanh triggered 1" }, new[] { play.Show("gamedata")["songayconlaitrano"], play.Show("gamedata")["palchuyencanh"] });
        play.Do("wait 1.5", "wait 0.02");
        var sawari = play.Show("sawarictrl");
        // The collection scene is indexcanh 11, shown as canh[10], so the scene number runs one
        // above its array slot.
        Assert.Equal(new[] { "11", "on", "off" }, new[] { sawari["indexcanh"], sawari["canh[10]"], sawari["canh[0]"] });
        Assert.Equal(new[] { "on", "off", "off" }, new[] { play.Show("gamedata")["swari"], play.Show("gamedata")["coin"], play.Show("gamedata")["bannercoin"] });

        // The next time the days run out, the dialogue starts again from its first page.
        play.Do("click gamedata slpeeyes", "wait 3", "click gamedata slpeeyes", "wait 3", "click gamedata slpeeyes", "wait 3.02");
        Assert.Equal(new[] { "0", "on", "off" }, play.Show("gamedata", "songayconlaitrano", "textnoichuyen[0]", "textnoichuyen[1]"));
        play.Do("click gamedata nextnoichuyen");
        Assert.Equal("chuyencanh triggered 1", play.Show("gamedata")["palchuyencanh"]);
    }
}
