/*
 * Table tests that seat the local player through the menu, then run NetworkHundler frame by frame
 * and check the room, the deal, trumps, trick winners, mindi counting, payouts and the table
 * menus. Sit picks deck and mode, PlayUntil plays the local seat and counts plays that broke suit,
 * and Trick builds a hand-made trick for the scoring methods. Tests that overwrite NetworkHundler
 * state directly first let the seats fill, then call its methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests : Play
{
    static NetworkHundler Table => Game.Script<NetworkHundler>();

    /// <summary>From the menu: lobby, deck, mode, then create (or join) the table.</summary>
    static void Sit(string dock, string mode, string table = "CreateTable")
    {
        Do("click MainGameScript.ClickOnPlayOffline");
        Do("click MainGameScript." + dock);
        Do("click MainGameScript." + mode);
        Do("click MainGameScript." + table);
    }

    static List<GameObject> Hand(int seat) => Table.AllLobbyPlayers[seat].TotalCards;

    /// <summary>Runs the table, the local seat tapping its first tappable card (or a back card
    /// when it must hide the trump), until the condition holds. Returns the plays that did not
    /// follow a suit the player held.</summary>
    static int PlayUntil(Func<NetworkHundler, bool> done, int seconds = 900)
    {
        int revokes = 0;
        // Runs at most seconds × 30 frames, 27000 by default, and checks done before each frame,
        // so it returns at once when the condition already holds.
        for (int frame = 0; frame < seconds * 30 && !done(Table); frame++)
        {
            NetworkHundler t = Table;
            // Every 15th frame, once seats exist and the turn is the local seat's, the first card
            // with an enabled collider is tapped; an enabled collider is taken as playable.
            if (frame % 15 == 0 && t.AllLobbyPlayers.Count > t.PlayerIndex && t.RunningPlayearId == t.PlayerIndex)
            {
                GameObject card = Hand(t.PlayerIndex).FirstOrDefault(c => c.GetComponent<BoxCollider2D>().enabled)
                    ?? t.BackCards.FirstOrDefault(c => c.GetComponent<BoxCollider2D>().enabled && Global.Gm_Mode == 0 && t.Hakam == null);
                if (card != null) Host.Tap(card);
            }
            // The trick size and a copy of every hand are taken before the frame, because a played
            // card has left its hand by the time it shows in the trick.
            int before = t.CardInRunningUtter?.Count ?? 0;
            var hands = t.AllLobbyPlayers?.Select(p => p.TotalCards.ToList()).ToList();
            Host.Frame();
            // Only a trick that grew by exactly one card after its lead is checked. Example: c was
            // led, the new card starts with f, and the snapshot shows its seat held a c card, so
            // one revoke is counted.
            if (before > 0 && t.CardInRunningUtter.Count == before + 1)
            {
                GameObject card = t.CardInRunningUtter[before];
                int seat = hands.FindIndex(h => h.Contains(card));
                char led = t.CardInRunningUtter[0].name[0];
                if (seat >= 0 && card.name[0] != led && hands[seat].Any(c => c.name[0] == led)) revokes++;
            }
        }
        return revokes;
    }

    /// <summary>Each seat holds thirteen cards, less the one it has put in the trick.</summary>
    static void AssertDealt()
    {
        NetworkHundler t = Table;
        for (int seat = 0; seat < t.MaxPlayer; seat++)
        {
            // A seat has played when its distance after the leader, wrapping round the table, is
            // less than the trick size. Example: 4 seats, leader 3, 2 cards played: seats 3 and 0
            // hold 12, seats 1 and 2 hold 13.
            bool played = (seat - t.firstUttarindex + t.MaxPlayer) % t.MaxPlayer < t.CardInRunningUtter.Count;
            Assert.Equal(played ? 12 : 13, Hand(seat).Count);
        }
    }

    static void PlayToTheEnd() => PlayUntil(t => t.gameState == GameState.GameEnd);

    [Fact]
    public void StartFindsOrCreatesTheRoomCountsDownAndFillsTheSeats()
    {
        Sit("clickonSecoundDock", "ClickonHideMode", "JoinTable");
        Host.Run(3);
        Assert.StartsWith("match starts in ", Text("CounDown"));
        Assert.Equal(100, PhotonNetwork.room.CustomProperties[Global.TablePrice]);
        Assert.Equal(0, PhotonNetwork.room.CustomProperties[Global.GameMode]);
        Assert.Equal(2, PhotonNetwork.room.CustomProperties[Global.TotalDeck]);
        Assert.Equal(4, PhotonNetwork.room.MaxPlayers);
        Assert.Equal(0, Table.PlayerIndex);
        Host.Run(10);
        Assert.Equal(new[] { "Player", "AIPlayer", "AIPlayer", "AIPlayer" }, Table.AllLobbyPlayers.Select(p => p.PlayerTag));
        // After the countdown three AI players fill the empty seats, the 100 price comes off 5000,
        // CoinText reads 400 with four seats at 100, and the room is closed.
        Assert.Equal(4900, PlayerPrefs.GetInt("Coins", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGamePlayed", 0));
        Assert.Equal("400", Text("CoinText"));
        Assert.False(PhotonNetwork.room.IsOpen);
    }

    [Theory]
    [InlineData(1, 52)]
    [InlineData(2, 52)]
    [InlineData(3, 78)]
    public void AssignDeckTakesTheCardsOfOneTwoOrThreeDecks(int decks, int cards)
    {
        Sit("clickonFirstDock", "ClickonKatteMode");
        Host.Run(2);
        List<GameObject> deck = Table.AssignDeck(decks);
        Assert.Equal(cards, deck.Count);
        // Distinct checks that no card object appears twice; with two decks the 52 cards still
        // include two c10 cards, so two decks don't give two full sets.
        Assert.Equal(cards, deck.Distinct().Count());
        Assert.Equal(decks, deck.Count(c => c.name.StartsWith("c10")));
    }

    [Fact]
    public void DealGivesEachSeatThirteenCardsSortedBySuit()
    {
        Environment.SetEnvironmentVariable("STANDIN_SEED", "1"); // the sixth seat draws the highest card
        // Restart boots again so the changed seed is used for this deal.
        Restart();
        Sit("clickonThirdDock", "ClickonKatteMode");
        PlayUntil(t => t.gameState == GameState.GameStart);
        Assert.Equal(6, Table.AllLobbyPlayers.Count);
        AssertDealt();
        // Six seats of 13 make 78 distinct cards, counting those already moved into the trick.
        Assert.Equal(78, Table.AllLobbyPlayers.SelectMany(p => p.TotalCards).Concat(Table.CardInRunningUtter).Distinct().Count());
        // Each hand must already be in descending name order, which keeps cards of one suit letter
        // together.
        Assert.All(Table.AllLobbyPlayers, p => Assert.Equal(p.TotalCards.OrderByDescending(c => c.name).ToList(), p.TotalCards));
        List<int> drawn = Table.CheckhighestCard.Take(6).Select(c => int.Parse(c.tag)).ToList();
        // HighestIndex is the seat whose drawn card has the largest tag; IndexOf picks the first
        // seat on a tie.
        Assert.Equal(drawn.IndexOf(drawn.Max()), Table.HighestIndex);
        Assert.Equal(12, Table.TotalAekka.Values.Sum(aces => aces.Count) + Table.CardInRunningUtter.Count(c => c.tag == "13"));
    }

    [Fact]
    public void HideModeHidesATrumpRevealsItOnTheFirstVoidAndTintsTrumpCards()
    {
        Sit("clickonFirstDock", "ClickonHideMode");
        PlayUntil(t => t.Hakam != null);
        GameObject hidden = Table.Hakam;
        Assert.DoesNotContain(Table.AllLobbyPlayers, p => p.TotalCards.Contains(hidden));
        PlayUntil(t => t.HakamPadi);
        Assert.Same(hidden, Table.Hakam);
        Host.Run(1);
        var trumps = Table.AllLobbyPlayers.SelectMany(p => p.TotalCards).Where(c => c.name[0] == hidden.name[0]).ToList();
        Assert.NotEmpty(trumps);
        Assert.All(trumps, c => Assert.Equal((Color32)Global.HakamColor, (Color32)c.GetComponent<SpriteRenderer>().color));
    }

    [Fact]
    public void KatteTrumpIsTheSuitOfTheFirstCardPlayedOffSuit()
    {
        Sit("clickonFirstDock", "ClickonKatteMode");
        PlayUntil(t => t.HakamPadi);
        Assert.Contains(Table.Hakam, Table.CardInRunningUtter);
        Assert.NotEqual(Table.CardInRunningUtter[0].name[0], Table.Hakam.name[0]);
    }

    [Fact]
    public void OnlyALegalCardCanBeTappedAndATapPlaysIt()
    {
        Sit("clickonFirstDock", "ClickonKatteMode");
        // Waits for a local turn in a trick where the hand holds both a led-suit card and another
        // card, so an illegal and a legal tap can both be tried.
        PlayUntil(t => t.gameState == GameState.GameStart && t.RunningPlayearId == t.PlayerIndex && t.CardInRunningUtter.Count > 0
            && Hand(t.PlayerIndex).Any(c => c.name[0] == t.CardInRunningUtter[0].name[0])
            && Hand(t.PlayerIndex).Any(c => c.name[0] != t.CardInRunningUtter[0].name[0]));
        char led = Table.CardInRunningUtter[0].name[0];
        int count = Table.CardInRunningUtter.Count;
        Host.Tap(Hand(Table.PlayerIndex).First(c => c.name[0] != led));
        Host.Run(0.5f);
        Assert.Equal(count, Table.CardInRunningUtter.Count);
        GameObject legal = Hand(Table.PlayerIndex).First(c => c.name[0] == led);
        Host.Tap(legal);
        Host.Run(0.5f);
        Assert.Same(legal, Table.CardInRunningUtter[count]);
        Assert.DoesNotContain(legal, Hand(Table.PlayerIndex));
    }

    [Theory]
    [InlineData("clickonFirstDock", "ClickonKatteMode")]
    [InlineData("clickonSecoundDock", "ClickonHideMode")]
    [InlineData("clickonThirdDock", "ClickonKatteMode")]
    [InlineData("clickonThirdDock", "ClickonHideMode")]
    public void AiSeatsPlayWholeGamesToTheResultFollowingSuit(string dock, string mode)
    {
        Sit(dock, mode);
        int revokes = PlayUntil(t => t.gameState == GameState.GameEnd);
        Assert.Equal(GameState.GameEnd, Table.gameState);
        Assert.True(On("ShowResultPannel"));
        // Together the two teams took between 1 and 13 hands, and no play by any seat broke suit.
        Assert.InRange(Table.team[0].TotalHand + Table.team[1].TotalHand, 1, 13);
        Assert.Equal(0, revokes);
    }

    /// <summary>A trick of the named cards, led by seat 0.</summary>
    static void Trick(params string[] cards)
    {
        // With seat 0 leading, the index CheckHighestCardInRunningUtter returns is also the
        // winning seat.
        Table.firstUttarindex = 0;
        Table.CardInRunningUtter = cards.Select(Game.Find).ToList();
    }

    [Fact]
    public void TrickGoesToTrumpThenTheLedSuitAndATieToTheLaterCard()
    {
        Sit("clickonSecoundDock", "ClickonKatteMode");
        Host.Run(14);
        NetworkHundler t = Table;
        t.HakamPadi = true;
        t.Hakam = Game.Find("k02 d0");
        Trick("c05 d0", "f14 d0", "k03 d0", "c14 d0");
        // Trump k02 is set and revealed. First trick: the only trump, k03 at index 2, beats the
        // higher led-suit c14.
        Assert.Equal(2, t.CheckHighestCardInRunningUtter());
        Trick("c05 d0", "f14 d0", "c06 d0", "l13 d0");
        // Without a trump, c06 beats the led c05 while f14 and l13, off suit, can't win.
        Assert.Equal(2, t.CheckHighestCardInRunningUtter());
        Trick("c12 d0", "c13 d1", "c13 d0", "c02 d0");
        // The two c13 cards tie and the later one, at index 2, takes the trick.
        Assert.Equal(2, t.CheckHighestCardInRunningUtter());
    }

    [Fact]
    public void MindisOfATrickGoToTheWinningSeatsTeamBySuit()
    {
        Sit("clickonFirstDock", "ClickonKatteMode");
        Host.Run(14);
        NetworkHundler t = Table;
        // A new Team[2] zeroes both teams' counts; fields are written straight into the array
        // elements, which works because Team is a value type.
        t.team = new Team[2];
        Trick("c10 d0", "k10 d0", "c14 d0", "l02 d0");
        t.RpcHide_RunningCard_rpc(2);
        // Seat 2 wins the first trick for team 0: c10 and k10 count once each in ChattiMindi and
        // KaliMindi, giving 2 mindis and 1 hand.
        Assert.Equal((1, 1, 2, 1), (t.team[0].ChattiMindi, t.team[0].KaliMindi, t.team[0].TotalMindi, t.team[0].TotalHand));
        Trick("f10 d0", "c02 d0", "c03 d0", "c04 d0");
        t.RpcHide_RunningCard_rpc(3);
        // Seat 3 wins the second trick for team 1 with f10 alone, and team 0's earlier 2 mindis
        // are untouched.
        Assert.Equal((1, 1, 1), (t.team[1].FaliMindi, t.team[1].TotalMindi, t.team[1].TotalHand));
        Assert.Equal(2, t.team[0].TotalMindi);
    }

    [Fact]
    public void ResultScreenPaysTwiceThePriceOnAWinOnly()
    {
        Sit("clickonFirstDock", "ClickonKatteMode");
        PlayToTheEnd();
        NetworkHundler t = Table;
        int coins = t.PlayerCoin, won = PlayerPrefs.GetInt("TotalGameWon", 0);
        t.team = new Team[2];
        t.team[1].TotalMindi = 3;
        // Team 1 ahead 3 to 0 on mindis leaves PlayerCoin unchanged.
        t.ShowWinningStatus();
        Assert.Equal(coins, t.PlayerCoin);
        t.team[0].TotalMindi = 2;
        t.team[1].TotalMindi = 2;
        t.team[0].TotalHand = 7;
        t.ShowWinningStatus();
        // With mindis tied 2 to 2, team 0's 7 hands against 0 decide it; the win pays 200, twice
        // the 100 price, and counts one more game won.
        Assert.Equal(coins + 200, PlayerPrefs.GetInt("Coins", 0));
        Assert.Equal(won + 1, PlayerPrefs.GetInt("TotalGameWon", 0));
        Assert.Equal("Total Hands = 7 | Total Mindis = 2", Text("WinningTamText").Replace("\n", " | "));
    }

    [Fact]
    public void ContinueStartsTheNextGameOrShowsNotEnoughCoinsAndHomeGoesToTheMenu()
    {
        Sit("clickonFirstDock", "ClickonKatteMode");
        PlayToTheEnd();
        int coins = Table.PlayerCoin;
        Do("click NetworkHundler.ClickOnContinue");
        Assert.Equal(coins - 100, PlayerPrefs.GetInt("Coins", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("TotalGamePlayed", 0));
        PlayUntil(t => t.gameState == GameState.GameStart);
        AssertDealt();
        PlayToTheEnd();

        // 50 coins is below the 100 price, so Continue shows the not-enough-coins panel and no
        // third game is counted.
        Table.PlayerCoin = 50;
        Do("click NetworkHundler.ClickOnContinue");
        Assert.True(On("Not_enough_coins_panel_disable"));
        Assert.Equal("SettingPannelEnable", Get<Animator>("Not_enough_coins_panel").State);
        Do("click NetworkHundler.ClickOnhomebutton");
        Assert.Equal("MainCanvas", Host.LoadedScene);
        Assert.Equal("Total Game Played = 2", Text("TotalGamePlayed"));
    }

    [Fact]
    public void TableMenuExitScreenInformationSwitchesAndLeaving()
    {
        Sit("clickonFirstDock", "ClickonKatteMode");
        Host.Run(3);
        Do("back");
        Assert.True(On("PopScreenDisable"));
        Assert.Equal("PopExitScreen", Get<Animator>("ExitPanel").State);
        Do("back");
        Assert.False(On("PopScreenDisable"));
        Do("click NetworkHundler.ClickOnExitScreen");
        Do("click NetworkHundler.ClickOnInforMationScreen");
        Assert.Equal("InfoScreenEnable", Get<Animator>("InforMationScreen").State);
        Do("back");
        Assert.Equal("InfoScreenDisable", Get<Animator>("InforMationScreen").State);
        Do("click NetworkHundler.ClickOnSoundButton");
        Do("click NetworkHundler.ClickOnVibrateButton");
        Assert.Equal(("SoundSwitchOff", "SwitchOff"), (Get<Animator>("SoundSwitch").State, Get<Animator>("VibrationSwitch").State));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("Sound", 1), PlayerPrefs.GetInt("Vibrate", 1)));
        Do("click NetworkHundler.ClickonExitLobby");
        Assert.Equal("MainCanvas", Host.LoadedScene);
        Assert.Null(PhotonNetwork.room);
    }

    [Fact]
    public void LeavingTheRoomShowsTheDisconnectPopupAndALeaverBecomesAnAi()
    {
        Sit("clickonFirstDock", "ClickonKatteMode");
        Host.Run(2);
        // The remote player joins two seconds in, before the countdown fills the empty seats with
        // AI, and takes seat 1; once removed, that seat becomes an AI player.
        PhotonPlayer friend = PhotonNetwork.AddRemotePlayer("Friend");
        Host.Run(14);
        Assert.Equal("Player", Table.AllLobbyPlayers[1].PlayerTag);
        PhotonNetwork.RemoveRemotePlayer(friend);
        Assert.Equal("AIPlayer", Table.AllLobbyPlayers[1].PlayerTag);

        Do("click NetworkHundler.ClickOnDisconnectNetwork");
        Assert.True(On("ServerDisconnectPannel"));
        Assert.Equal(0f, Time.timeScale);
    }
}

public class ServerDownTests : Play
{
    public ServerDownTests() : base(("STANDIN_SERVER_DOWN", "1")) { }

    [Fact]
    public void AServerThatCantBeReachedShowsTheRetryState()
    {
        Do("click MainGameScript.ClickOnPlayOffline");
        Do("click MainGameScript.clickonFirstDock");
        Do("click MainGameScript.CreateTable");
        // CreateTable here comes straight after the deck with no mode chosen; the retry state is
        // child 2 of the loading panel, shown in place of child 0.
        Assert.True(Game.Find("Lodingpannel").transform.GetChild(2).gameObject.activeSelf);
        Assert.False(Game.Find("Lodingpannel").transform.GetChild(0).gameObject.activeSelf);
    }
}
