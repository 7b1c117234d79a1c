/*
 * Drives the main menu through scripted steps such as clicks, button presses, typing, back and
 * waits. It then checks texts, animator states, saved PlayerPrefs and Global fields. Tests that
 * check how saved values are read set PlayerPrefs and then Restart, so the menu starts again over
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    static MainGameScript Menu => Game.Script<MainGameScript>();
    static string State(string name) => Get<Animator>(name).State;

    [Fact]
    public void FreshStartShowsDefaultsAndAStartKeepsWhatWasSaved()
    {
        Assert.Equal("5000", Text("ShowCoinText"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Coins", 0));
        Assert.Equal("Guest", Text("UpperPlayerText"));
        Assert.Equal("Total Game Played = 0", Text("TotalGamePlayed"));
        Assert.Equal("Winning Ratio = 0%", Text("WinningRatio"));
        Assert.Equal("100", Text("TablePrice"));
        Texture2D image = new Texture2D(2, 2);
        // Global.ImageData decodes through the stub's LoadImage as a 128 by 128 image.
        Assert.True(image.LoadImage(Global.ImageData));
        Assert.Equal((128, 128), (image.width, image.height));

        PlayerPrefs.SetInt("Coins", 4200);
        PlayerPrefs.SetInt("TotalGamePlayed", 9);
        PlayerPrefs.SetInt("TotalGameWon", 7);
        Restart();
        Assert.Equal("4200", Text("ShowCoinText"));
        // With nine played and seven won, 7/9 is about 77.8 but is shown as 77%, so the ratio is
        // cut down rather than rounded.
        Assert.Equal("Winning Ratio = 77%", Text("WinningRatio"));
    }

    [Fact]
    public void SelectTableShowsAndSavesThePriceAndLocksDearTables()
    {
        Do("click MainGameScript.ClickonSelectTableButton");
        Assert.Equal("PopExitScreen", State("SelectTablePannel"));
        Do("press tablePriceButton2");
        Assert.Equal("1000", Text("TablePrice"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TableValue", 0));
        Do("back");
        Assert.Equal("PopScreenDisable", State("SelectTablePannel"));
        Assert.False(Menu.tablePriceButton[4].enabled);
        // At the default 5000 coins table 4 is disabled with its fourth child shown, while table 3
        // stays enabled.
        Assert.True(Menu.tablePriceButton[4].transform.GetChild(3).gameObject.activeSelf);
        Assert.True(Menu.tablePriceButton[3].enabled);
    }

    [Fact]
    public void SavedTableStepsDownToWhatTheCoinsCover()
    {
        // Index 3 is saved but 600 coins cover only the 500 table at index 1, so the menu steps
        // down and saves 1. With 50 coins it still falls back to the 100 table.
        PlayerPrefs.SetInt("Coins", 600);
        PlayerPrefs.SetInt("SelectedTablePrice", 3);
        Restart();
        Assert.Equal("500", Text("TablePrice"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedTablePrice", 0));

        PlayerPrefs.SetInt("Coins", 50);
        Restart();
        Assert.Equal("100", Text("TablePrice"));
    }

    [Fact]
    public void LobbyDocksSetDecksAndPlayersAndModesOpenTheTableInformation()
    {
        Do("click MainGameScript.ClickOnPlayOffline");
        Assert.True(On("SecoundScreen"));
        Do("click MainGameScript.clickonThirdDock");
        Assert.Equal((3, 6), (Global.Total_Deck, Global.TotalPLayer));
        Assert.Equal("total allow player = 6", Text("TotalPlayerText"));
        Do("click MainGameScript.ClickOnPannelDissableButton");
        Assert.Equal("RightPannelDissable", State("GameModePannel"));
        Do("wait 0.5");
        Do("click MainGameScript.clickonSecoundDock");
        Assert.Equal((2, 4), (Global.Total_Deck, Global.TotalPLayer));
        Do("click MainGameScript.ClickonKatteMode");
        Assert.Equal("game mode = katte", Text("GameModeText"));
        Assert.Equal(1, Global.Gm_Mode);
        // The first back closes the table information panel; the second back leaves the lobby for
        // the first screen.
        Do("back");
        Assert.Equal("SettingPannelDisable", State("TableInformationPannel"));
        Do("back");
        Assert.True(On("FirstScreen"));
    }

    [Fact]
    public void DeckPanelClosesOnlyFromItsDockStateAndBackWaitsHalfASecond()
    {
        Do("click MainGameScript.ClickOnPlayOffline");
        Do("click MainGameScript.clickonFirstDock");
        // A state other than ClickOnFirstDeck makes the close button do nothing, so the button
        // stays on.
        Get<Animator>("GameModePannel").Play("Elsewhere");
        Do("click MainGameScript.ClickOnPannelDissableButton");
        Assert.True(On("PannelDissableButton"));

        Get<Animator>("GameModePannel").Play("ClickOnFirstDeck");
        Do("click MainGameScript.ClickOnPannelDissableButton");
        Assert.False(On("PannelDissableButton"));
        Assert.False(Menu.BackButtonEvent == Menu.ClickonBackToLobby);
        // The back handler becomes ClickonBackToLobby only after this half-second wait.
        Do("wait 0.5");
        Assert.True(Menu.BackButtonEvent == Menu.ClickonBackToLobby);
        // Back is seen as down in the frame after the press, so one frame runs before the screen
        // is checked.
        Host.Back();
        Host.Frame();
        Assert.True(On("FirstScreen"));
    }

    [Fact]
    public void DocksAreRefusedWhenTheCoinsAreBelowTheTablePrice()
    {
        PlayerPrefs.SetInt("Coins", 50);
        Restart();
        // Total_Deck is zeroed first so a refused dock leaves 0, where the second dock would give
        // 2.
        Global.Total_Deck = 0;
        Do("click MainGameScript.ClickOnPlayOffline");
        Do("click MainGameScript.clickonSecoundDock");
        Assert.Equal(0, Global.Total_Deck);
        Assert.Equal("SettingPannelEnable", State("NotEnoughCoinPanel"));
        Do("back");
        Assert.False(On("DisableNotEnoughCoinPanelBtn"));
    }

    [Fact]
    public void NameIsCutToEightCharactersABlankNameBecomesGuestAndBothAreSaved()
    {
        Do("click MainGameScript.ClickOnPlayerProfile");
        Do("type Name AshaKumariLong");
        Assert.Equal("AshaKuma", Text("UpperPlayerText"));
        Assert.Equal("AshaKuma", PlayerPrefs.GetString("PlayerName"));
        // A name of only spaces counts as blank.
        Do("type Name   ");
        Assert.Equal("Guest", Text("UpperPlayerText"));
        Assert.Equal("Guest", PlayerPrefs.GetString("PlayerName"));
    }

    [Fact]
    public void SoundAndVibrateSwitchesFlipAndAreReadBackOnTheNextStart()
    {
        Do("click MainGameScript.ClickOnSetting");
        Do("click MainGameScript.ClickOnSound");
        Do("click MainGameScript.ClickOnVibrate");
        Assert.Equal("SettingSoundOff", State("SoundSwitch"));
        Assert.Equal("SettingVibrateoff", State("VibrateSwitch"));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("Sound", 1), PlayerPrefs.GetInt("Vibrate", 1)));
        Restart();
        // After Restart both switches show the off sprite, read from the saved zeros, and the next
        // sound click flips the saved value back to 1.
        Assert.Same(Menu.SwitchOff, Get<Image>("SoundSwitch").sprite);
        Assert.Same(Menu.SwitchOff, Get<Image>("VibrateSwitch").sprite);
        Do("click MainGameScript.ClickOnSound");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound", 0));
    }

    [Fact]
    public void BackClosesTheOpenPanelElseOpensTheExitDialog()
    {
        Do("click MainGameScript.ClickOnPlayWithWifi");
        Assert.True(On("DisableComingSoonPanelbtn"));
        // The first back closes the open coming-soon panel; only with no panel open does back
        // bring up the exit dialog.
        Do("back");
        Assert.False(On("DisableComingSoonPanelbtn"));
        Do("back");
        Assert.True(On("DarkExitPannel"));
        // No closes the exit dialog without quitting; Yes then sets the host's quit flag.
        Do("click MainGameScript.ClickonNo");
        Assert.False(On("DarkExitPannel"));
        Assert.False(Host.QuitRequested);
        Do("click MainGameScript.ClickonYes");
        Assert.True(Host.QuitRequested);
    }
}
