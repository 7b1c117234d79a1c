/*
 * Drives the offline menu to a Katte table, then overwrites seats' hands, void records and the
 * running trick, so each test can call the table's AI pickers directly. Sit comes first in every
 * test, because the other helpers write into the player list of the table it opens. A card name's
 * first letter is its suit, which Seat uses to split a hand.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the AI pickers carry, on a table whose hands a test sets.</summary>
public class AiTests : Play
{
    static NetworkHundler Table => Game.Script<NetworkHundler>();

    static void Sit(string dock)
    {
        Do("click MainGameScript.ClickOnPlayOffline");
        Do("click MainGameScript." + dock);
        Do("click MainGameScript.ClickonKatteMode");
        Do("click MainGameScript.CreateTable");
        Host.Run(12);
    }

    /// <summary>Gives the seat exactly these cards, split by suit as the deal does.</summary>
    static void Seat(int id, params string[] cards)
    {
        List<GameObject> hand = cards.Select(Game.Find).ToList();
        RoomPlayers p = Table.AllLobbyPlayers[id];
        p.TotalCards = hand;
        p.Chatti = hand.Where(c => c.name[0] == 'c').ToList();
        p.Fali = hand.Where(c => c.name[0] == 'f').ToList();
        p.Kali = hand.Where(c => c.name[0] == 'k').ToList();
        p.Lali = hand.Where(c => c.name[0] == 'l').ToList();
        p.HakamUttar = new List<char>();
        p.KapatUttar = '\0';
        Table.AllLobbyPlayers[id] = p;
    }

    static void Void(int id, char suit) => Table.AllLobbyPlayers[id].HakamUttar.Add(suit);

    static void Trick(params string[] cards) => Table.CardInRunningUtter = cards.Select(Game.Find).ToList();

    [Fact]
    public void CardSortGroupsTheSuitsEachFromTheAceDown()
    {
        Sit("clickonFirstDock");
        // Expected order is suits l, k, f, c, each from 14 down, so l14 and l03 come first and c14
        // comes ahead of c05.
        var sorted = Table.CardSort(new[] { "c05 d0", "l14 d0", "c14 d0", "f02 d0", "l03 d0", "k10 d0" }.Select(Game.Find).ToList());
        Assert.Equal(new[] { "l14 d0", "l03 d0", "k10 d0", "f02 d0", "c14 d0", "c05 d0" }, sorted.Select(c => c.name));
    }

    [Fact]
    public void VoidChecksSeeOnlyPartnersOrOpponentsStillToPlayAtFourAndSixSeats()
    {
        Sit("clickonFirstDock");
        for (int i = 0; i < 4; i++) Seat(i, "l02 d0");
        Trick("c05 d0");
        // Seat 0 led, so only seats 2 and 3 play after seat 1: partner seat 3's void is expected
        // to count, opponent seat 0's is not.
        Void(3, 'c');
        Void(0, 'c');
        Assert.True(Table.FindKapatInUttar(1, 1, 'c'));
        Assert.False(Table.FindEnymyKapatInUttar(1, 2, 'c'));
        Void(2, 'c');
        Assert.True(Table.FindEnymyKapatInUttar(1, 1, 'c'));
        Trick("c05 d0", "c06 d0", "c07 d0");
        Void(1, 'c');
        // With three cards down seat 3 plays last, so its partner seat 1's void, though recorded,
        // is expected not to count.
        Assert.False(Table.FindKapatInUttar(3, 1, 'c'));

        Restart();
        Sit("clickonThirdDock");
        for (int i = 0; i < 6; i++) Seat(i, "l02 d0");
        Trick("c05 d0");
        Void(5, 'f');
        Void(4, 'f');
        Assert.False(Table.FindKapatInUttar(1, 1, 'f'));
        Assert.True(Table.FindKapatInUttar(1, 2, 'f'));
        Assert.False(Table.FindEnymyKapatInUttar(1, 1, 'f'));
        Assert.True(Table.FindEnymyKapatInUttar(1, 2, 'f'));
    }

    [Fact]
    public void TheTenIsThrownOnlyWhenThePartnerSideTakesTheTrick()
    {
        Sit("clickonFirstDock");
        NetworkHundler t = Table;
        t.HakamPadi = true;
        t.Hakam = Game.Find("k02 d0");
        for (int i = 0; i < 4; i++) Seat(i, "l02 d0");
        Seat(1, "f10 d0", "f03 d0", "l05 d0");
        Trick("c05 d0");
        t.firstUttarindex = 0;
        // Seat 1 has no club, so the low f03 is expected while partner seat 3 may still follow
        // clubs, and the f10 once seat 3 is void.
        Assert.Equal("f03 d0", t.PicktheSecoundCardAfterHakam('c', 1, Game.Find("c05 d0")).name);
        Void(3, 'c');
        Assert.Equal("f10 d0", t.PicktheSecoundCardAfterHakam('c', 1, Game.Find("c05 d0")).name);

        Seat(1, "c10 d0", "c03 d0", "f10 d0");
        // With clubs led, the club ten is expected; with k10 and l08, neither a ten of the led
        // suit, null is expected.
        Assert.Equal("c10 d0", t.PickMindiForHideUttar(1).name);
        Seat(1, "k10 d0", "l08 d0");
        Assert.Null(t.PickMindiForHideUttar(1));
    }

    [Fact]
    public void KatteTrumpComesFromTheLongestFreeSuitKeepingItsTen()
    {
        Sit("clickonFirstDock");
        for (int i = 0; i < 4; i++) Seat(i, "l02 d0");
        Seat(1, "c05 d0", "c06 d0", "c07 d0", "c08 d0", "f10 d0", "f03 d0", "f04 d0", "f05 d0", "k02 d0");
        // Clubs and f both run four long and f is expected, with its lowest card chosen and the
        // f10 kept. With five clubs, the club c05 is expected.
        Assert.Equal("f03 d0", Table.PickCardToSetKatteHakam(1).name);
        Assert.Equal(1, Table.Katte_Hakam_player_id);
        Seat(1, "c05 d0", "c06 d0", "c07 d0", "c08 d0", "c09 d0", "f10 d0", "f03 d0", "k02 d0");
        Assert.Equal("c05 d0", Table.PickCardToSetKatteHakam(1).name);
    }
}
