using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests : Play
{
    static NetworkHundler Table => Game.Script<NetworkHundler>();

    /// <summary>From the menu: lobby, deck, mode, then create the table.</summary>
    static void Sit(string dock, string mode)
    {
        Do("click MainGameScript.ClickOnPlayOffline");
        Do("click MainGameScript." + dock);
        Do("click MainGameScript." + mode);
        Do("click MainGameScript.CreateTable");
    }

    /// <summary>Plays the local seat, tapping its first legal card (or a back card when it must
    /// hide the trump), until the game ends. Returns the plays that did not follow a suit the
    /// player held.</summary>
    static int PlayOut(int seconds = 900)
    {
        int revokes = 0;
        for (int frame = 0; frame < seconds * 30 && Table.gameState != GameState.GameEnd; frame++)
        {
            NetworkHundler t = Table;
            if (frame % 15 == 0 && t.AllLobbyPlayers.Count > t.PlayerIndex && t.RunningPlayearId == t.PlayerIndex && t.gameState != GameState.NotStarted)
            {
                GameObject card = t.AllLobbyPlayers[t.PlayerIndex].TotalCards.FirstOrDefault(c => c.GetComponent<BoxCollider2D>().enabled)
                    ?? t.BackCards.FirstOrDefault(c => c.GetComponent<BoxCollider2D>().enabled && Global.Gm_Mode == 0 && t.Hakam == null);
                if (card != null) Host.Tap(card);
            }
            int before = t.CardInRunningUtter?.Count ?? 0;
            var hands = t.AllLobbyPlayers?.Select(p => p.TotalCards.ToList()).ToList();
            Host.Frame();
            if (before > 0 && t.CardInRunningUtter.Count == before + 1)
            {
                GameObject card = t.CardInRunningUtter[before];
                char led = t.CardInRunningUtter[0].name[0], played = card.name[0];
                int seat = hands.FindIndex(h => h.Contains(card));
                if (seat >= 0 && played != led && hands[seat].Any(c => c.name[0] == led)) { revokes++; System.Console.WriteLine($"REVOKE seat {seat} me {t.PlayerIndex} led {led} played {card.name} hand {string.Join(",", hands[seat].Select(c => c.name))} trick {before} hakampadi {t.HakamPadi} mode {Global.Gm_Mode} max {t.MaxPlayer} hakam {t.Hakam?.name}"); }
            }
        }
        return revokes;
    }

    [Theory]
    [InlineData("clickonFirstDock", "ClickonKatteMode")]
    [InlineData("clickonSecoundDock", "ClickonHideMode")]
    [InlineData("clickonThirdDock", "ClickonKatteMode")]
    [InlineData("clickonThirdDock", "ClickonHideMode")]
    public void WholeGameEnds(string dock, string mode)
    {
        Sit(dock, mode);
        int revokes = PlayOut();
        Assert.Equal(GameState.GameEnd, Table.gameState);
        Assert.True(On("ShowResultPannel"));
        Assert.InRange(Table.team[0].TotalHand + Table.team[1].TotalHand, 1, 13);
        Assert.Equal(0, revokes);
    }
}
