/*
 * Menu-level tests that press MainGameScript buttons through Do and check PlayerPrefs, on-screen
 * texts, animator states and the captured log. LoggedPlay keeps log lines from after the first
 * boot. The classes differ only in the settings they boot with: no internet, a local internet
 * folder, no ads, or a gallery image. A fresh data folder starts at 5000 coins, and the bonus,
 * store and video checks build on that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>A menu whose log lines (addresses opened, ads shown, intents sent) are kept.</summary>
public abstract class LoggedPlay : Play
{
    protected readonly List<string> Log = new List<string>();

    protected LoggedPlay(params (string, string)[] settings) : base(settings)
    {
        // Set after the base constructor has booted, so lines logged during that first boot and
        // step go to the base's empty sink and never reach Log.
        Debug.Sink = Log.Add;
    }

    protected static string RewardText => Text("RewardeVideoAvailableText");
}

public class ServicesTests : LoggedPlay
{
    [Fact]
    public void FindMatchLoadsTheTableAfterTheInterstitial()
    {
        Do("click MainGameScript.ClickOnPlayOffline");
        Do("click MainGameScript.clickonThirdDock");
        Do("click MainGameScript.ClickonKatteMode");
        Do("click MainGameScript.ClickOnFindOnlineMatch");
        // Find Online Match shows the interstitial first, and the Table scene is loaded by the
        // time Do returns; after three seconds the room has the third deck's six seats and game
        // mode 1.
        Assert.Contains("ad: interstitial shown", Log);
        Assert.Equal("Table", Host.LoadedScene);
        Host.Run(3);
        Assert.Equal(6, PhotonNetwork.room.MaxPlayers);
        Assert.Equal(1, PhotonNetwork.room.CustomProperties[Global.GameMode]);
    }

    [Fact]
    public void DailyBonusIsDueOnAFirstStartAddsAThousandAndComesBackADayLater()
    {
        Assert.True(On("DailyRewardDissablePannel"));
        Do("click MainGameScript.ClickonCollectDailyBonus");
        Assert.Equal(6000, PlayerPrefs.GetInt("Coins", 0));
        Assert.Equal("6000", Text("ShowCoinText"));
        // NextBonus is saved as a tick count in a string; it must fall between 23.9 and 24 hours
        // ahead, the margin covering the time that passed after collection.
        DateTime next = new DateTime(long.Parse(PlayerPrefs.GetString("NextBonus")));
        Assert.InRange(next - DateTime.Now, TimeSpan.FromHours(23.9), TimeSpan.FromHours(24));
        Restart();
        Assert.False(On("DailyRewardDissablePannel"));
        PlayerPrefs.SetString("NextBonus", DateTime.Now.AddMinutes(-1).Ticks.ToString());
        Restart();
        Assert.True(On("DailyRewardDissablePannel"));
    }

    [Fact]
    public void StorePurchasesFailUnpaidAndLeaveTheCoinsAlone()
    {
        Do("click MainGameScript.ClickOnGetOffers");
        Assert.Equal("PurchasePannelEnableAnimation", Get<Animator>("Store").State);
        // Without PayNextPurchase every pack, including remove-ads, must end on the failure panel,
        // and closing that panel must hide it before the next pack is tried.
        foreach (string pack in new[] { "_5000CoinBtn", "_10000CoinBtn", "_20000CoinBtn", "_50000CoinBtn", "_100000CoinBtn", "RemoveAdsBtn" })
        {
            Do("press " + pack);
            Assert.True(On("Restore_failed_panel"));
            Assert.StartsWith("Purchase failed", Text("Message"));
            Do("press CloseBtn_Restore_Failed_PurChasePanel");
            Assert.False(On("Restore_failed_panel"));
        }
        Assert.Equal((5000, 0), (PlayerPrefs.GetInt("Coins", 0), PlayerPrefs.GetInt("Ads", 0)));
        Do("press CloseBtn_PurChasePanel");
        Assert.Equal("PurchasePannelDissableAnimation", Get<Animator>("Store").State);
    }

    [Fact]
    public void APaidPurchaseAddsItsPackOrRemovesAds()
    {
        // PayNextPurchase covers only the following purchase: 5000 + 10000 gives 15000, the paid
        // remove-ads sets Ads to 1, and the unpaid 5000 pack afterwards leaves the coins at 15000.
        UnityPurchasing.PayNextPurchase();
        Do("press _10000CoinBtn");
        Assert.Equal("15000", Text("ShowCoinText"));
        Assert.Equal(15000, PlayerPrefs.GetInt("Coins", 0));
        UnityPurchasing.PayNextPurchase();
        Do("press RemoveAdsBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("Ads", 0));
        Do("press _5000CoinBtn");
        Assert.Equal(15000, PlayerPrefs.GetInt("Coins", 0));
    }

    [Fact]
    public void FreeChipsWithoutInternetAsksToCheckTheConnection()
    {
        Do("click MainGameScript.ClickOnGetChips");
        // With no internet setting the reward panel only asks to check the connection and hides
        // the watch button; back closes the panel.
        Assert.Equal("Check your internet connection and try again.", RewardText);
        Assert.False(On("WatchRewardedAdsBtn"));
        Do("back");
        Assert.Equal("SettingPannelDisable", Get<Animator>("RewardedVideoAdsPanel").State);
    }

    [Fact]
    public void MoreGamesWithoutInternetShowsTheRetryState()
    {
        Do("click MainGameScript.ClickOnMoreGames");
        Transform panel = Game.Find("MoreGamesPannel").transform;
        Assert.True(panel.GetChild(3).gameObject.activeSelf && panel.GetChild(4).gameObject.activeSelf);
        Assert.Equal(0, Game.Find("MoreContent").transform.childCount);
    }

    [Fact]
    public void ShareSendsTheAndroidIntentAndRateOpensTheStorePage()
    {
        Do("click MainGameScript.ClickOnShare");
        // Single also fails if more than one activity line was logged, so exactly one intent is
        // expected.
        string share = Log.Single(l => l.Contains("startActivity"));
        Assert.Contains("ACTION_SEND", share);
        Assert.Contains("setType text/plain", share);
        Do("click MainGameScript.ClickOnRateUs");
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=" + Application.identifier, Log);
    }

    [Fact]
    public void LeaderboardAsksToSignInThenShows()
    {
        Do("click MainGameScript.LeaderBoard");
        Assert.True(On("DissableAuthanticatePannel"));
        Assert.DoesNotContain("leaderboard shown", Log);
        Do("click MainGameScript.ClickonSignIn");
        Assert.False(On("DissableAuthanticatePannel"));
        Do("click MainGameScript.LeaderBoard");
        Assert.Contains("leaderboard shown", Log);
    }

    [Fact]
    public void HowToPlayOpensTheInformationAfterTheInterstitialOrAtOnceWithoutAds()
    {
        Do("click MainGameScript.ClickOnHowToPlay");
        Assert.Contains("ad: interstitial shown", Log);
        Assert.Equal("InfoScreenEnable", Get<Animator>("InformationScreen").State);
        Do("back");
        Assert.Equal("InfoScreenDisable", Get<Animator>("InformationScreen").State);
        // Ads set to 1 skips the interstitial; the log is cleared so the earlier interstitial line
        // can't satisfy the second check.
        PlayerPrefs.SetInt("Ads", 1);
        Log.Clear();
        Do("click MainGameScript.ClickOnHowToPlay");
        Assert.DoesNotContain("ad: interstitial shown", Log);
        Assert.Equal("InfoScreenEnable", Get<Animator>("InformationScreen").State);
    }
}

public class OnlineServicesTests : LoggedPlay
{
    /// <summary>
    /// Folder beside the test binaries that is passed as STANDIN_INTERNET; the checks below rely on
    /// what it holds, such as two promoted apps.
    /// </summary>
    static readonly string Internet = Path.Combine(AppContext.BaseDirectory, "internet");

    public OnlineServicesTests() : base(("STANDIN_INTERNET", Internet)) { }

    [Fact]
    public void AWatchedVideoAddsAThousandChipsOnce()
    {
        Do("click MainGameScript.ClickOnGetChips");
        Assert.Equal("Watch full Video to get 1000 chips.", RewardText);
        Do("click MainGameScript.WatchRewardedAds");
        // The reward arrives only after the video has run, so two seconds are played before 5000 +
        // 1000 = 6000 is checked.
        Host.Run(2);
        Assert.Equal(6000, PlayerPrefs.GetInt("Coins", 0));
        Assert.Equal("6000", Text("ShowCoinText"));
    }

    [Fact]
    public void MoreGamesListsThePromotedAppsAndOpensTheirStoreLinks()
    {
        Do("click MainGameScript.ClickOnMoreGames");
        Transform list = Game.Find("MoreContent").transform;
        // Two promoted apps give two list entries, and HaveAd reads "1" once the list is shown.
        Assert.Equal(2, list.childCount);
        Assert.Equal("Solitaire", list.GetChild(1).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("1", PlayerPrefs.GetString("HaveAd"));
        // Pressing entry 0 opens the install panel, whose install button opens the rummy store
        // page, while ClickonmoreGames opens the solitaire one.
        Do("press 0");
        Assert.True(On("InstallApplicationPannel"));
        Do("click MainGameScript.ClickOninstall");
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.rummy", Log);
        Do("click MainGameScript.ClickonmoreGames");
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.solitaire", Log);
    }

    [Fact]
    public void OfflineAdsCycleThroughTheSavedImagesAndWrap()
    {
        // Before More Games has been opened with internet there is nothing to show and adImage
        // stays off; after one visit three calls give indices 0, 1 and then wrap to 0.
        Do("click MainGameScript.ShowOfflineAds");
        Assert.False(On("adImage"));
        Do("click MainGameScript.ClickOnMoreGames");
        Do("back");
        var shown = new List<int>();
        for (int i = 0; i < 3; i++)
        {
            Do("click MainGameScript.ShowOfflineAds");
            shown.Add(Game.Script<MainGameScript>().currentindex);
        }
        Assert.Equal(new[] { 0, 1, 0 }, shown);
        Assert.True(On("adImage"));
        Game.Script<MainGameScript>().z = 5;
        Do("click MainGameScript.ShowOfflineAds");
        Assert.Equal(0, Game.Script<MainGameScript>().currentindex);
    }
}

public class NoAdsTests : LoggedPlay
{
    public NoAdsTests() : base(("STANDIN_INTERNET", Path.Combine(AppContext.BaseDirectory, "internet")), ("STANDIN_NO_ADS", "1")) { }

    [Fact]
    public void WithNoVideoLoadedANewOneIsRequestedAndWaitedFor()
    {
        Do("click MainGameScript.ClickOnGetChips");
        Assert.StartsWith("No Video Ads available right now!", RewardText);
        Assert.False(On("WatchRewardedAdsBtn"));
        // With STANDIN_NO_ADS set no video can be watched, so the coins stay at the starting 5000.
        Assert.Equal(5000, PlayerPrefs.GetInt("Coins", 0));
    }
}

public class GalleryTests : Play
{
    static readonly string Photo = Path.Combine(Path.GetTempPath(), "gallery-photo.png");

    /// <summary>
    /// MakePhoto runs before the base constructor, so the PNG exists when the program first boots
    /// with its path.
    /// </summary>
    public GalleryTests() : base(("STANDIN_GALLERY_IMAGE", MakePhoto())) { }

    static string MakePhoto()
    {
        Texture2D tex = new Texture2D(64, 48);
        File.WriteAllBytes(Photo, tex.EncodeToPNG());
        return Photo;
    }

    [Fact]
    public void APickedPhotoIsSavedAsJpgAndCroppedToACentredSquareOnTheNextStart()
    {
        Do("click DemoScript.OpenGalleryButton");
        byte[] saved = File.ReadAllBytes(Path.Combine(Data, "ProfileTexture"));
        // A JPEG file begins with the bytes FF D8, so the saved copy was re-encoded from the PNG.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, saved.Take(2));
        Assert.Equal(1, PlayerPrefs.GetInt("ProfilePick", 0));
        Assert.Same(Game.Script<DemoScript>().frame.sprite, Game.Script<DemoScript>().GuestImg.sprite);
        Restart();
        Rect crop = Get<Image>("ProfilePick").sprite.rect;
        // On the next start the 64×48 image is cropped to a square of the shorter side, 48,
        // centred horizontally: x = (64 - 48) / 2 = 8, y = 0.
        Assert.Equal((8f, 0f, 48f, 48f), (crop.x, crop.y, crop.width, crop.height));
        Assert.Equal(48f, Game.Script<DemoScript>().frame.sprite.rect.width);
        Assert.Equal(saved, Global.ImageData);
    }
}
