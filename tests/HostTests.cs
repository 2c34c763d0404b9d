using Xunit;

public class HostTests
{
    [Fact]
    public void NewGameFromTheTitleBuildsTheGameScene()
    {
        Play play = new Play();
        Assert.Equal(new[] { "scene 1" }, play.Do("click introctrl newgame"));
        var gamedata = play.Show("gamedata");
        Assert.Equal("30000", gamedata["tien"]);
        Assert.Equal("100", gamedata["theluc"]);
        Assert.Equal("0", gamedata["sotienno"]);
        Assert.Equal("on", gamedata["bannermodau"]);
    }
}
