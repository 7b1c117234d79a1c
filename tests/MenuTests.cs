using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void M1_FreshStartShowsDefaults()
    {
        Assert.Equal("5000", Text("ShowCoinText"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Coins", 0));
        Assert.Equal("Guest", Text("UpperPlayerText"));
        Assert.Equal("Total Game Played = 0", Text("TotalGamePlayed"));
        Assert.Equal("Winning Ratio = 0%", Text("WinningRatio"));
        Texture2D image = new Texture2D(2, 2);
        Assert.True(image.LoadImage(Global.ImageData));
        Assert.Equal((128, 128), (image.width, image.height));
    }
}
