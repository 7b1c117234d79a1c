/*
 * Chooses which card an AI seat plays in a trick game whose hand is split into four lists, Chatti,
 * Fali, Kali and Lali, selected by the letters c, f, k and l. The first character of a card's name
 * is compared with those letters throughout, and its tag is read as a number, with "9" handled on
 * its own. PickCardOfNotFirstUttarFirstCard, PicktheSecoundCardAfterHakam and
 * PicktheSecoundCardBeforeHakam first pick a letter with the Check* methods and then a card with
 * the Pick* helpers, and each ends in a random fallback. The rules read shared state:
 * AllLobbyPlayers, MaxPlayer (four or six seats), HakamPadi, Hakam, CardInRunningUtter,
 * Katte_Hakam_player_id and PickCard. Seats at even offsets (+2, +4) and odd offsets (+1, +3, +5)
 * are checked separately.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public partial class NetworkHundler : MonoBehaviour
{
    /// <summary>
    /// Returns the card with the smallest tag at or above tag, skipping 9s. temp starts at 15 and
    /// drops to each match, and the &lt;= test lets a later equal tag replace an earlier one.
    /// Example: tags 10, 14, 12 with tag 11 take 14 first, then 12, so 12 is returned. Returns null
    /// when nothing qualifies, which includes tags above 15.
    /// </summary>
    public GameObject PickTheHighestValueCardThanMindi(List<GameObject> card, int tag)
    {
        GameObject Card = null;
        int count = card.Count;
        int temp = 15;
        for (int i = 0; i < count; i++)
        {
            // int.Parse runs on every tag, so each card's tag must be a numeric string.
            if (int.Parse(card[i].tag) != 9 && int.Parse(card[i].tag) >= tag && int.Parse(card[i].tag) <= temp)
            {
                Card = card[i];
                temp = int.Parse(card[i].tag);
            }
        }
        return Card;
    }

    /// <summary>
    /// Chooses the card Player_ID plays, stores it in the shared PickCard field and returns it.
    /// Without HakamPadi it follows the letter recorded by the even-offset seats, then the
    /// odd-offset seats, then a default. With HakamPadi it follows the Hakam letters those seats
    /// list instead. Every path ends with the random fallback below, so a non-null card comes back
    /// whenever the hand holds one.
    /// </summary>
    public GameObject PickCardOfNotFirstUttarFirstCard(int Player_ID)
    {
        // With a single card left there is no choice, and none of the letter checks run.
        if (AllLobbyPlayers[Player_ID].TotalCards.Count == 1)
        {
            PickCard = AllLobbyPlayers[Player_ID].TotalCards[0];
        }
        else
        {
            if (!HakamPadi)
            {
                // '\0' (the value new char() gives) means no even-offset seat has a KapatUttar
                // recorded.
                char kapatUttar = CheckKapatPlayer(Player_ID);
                if (kapatUttar == 0)
                {
                    kapatUttar = CheckTheEnymyKapatPlayear(Player_ID);
                    if (kapatUttar == 0)
                    {
                        // SetKapatPlayer records the letter of the card being played, but only
                        // while this player's own KapatUttar is still unset, so the first recorded
                        // letter is kept.
                        PickCard = PickFirstCardOfFirstUttarOfAIPlayer(Player_ID);        //Pick First Card of Utter;-)

                        if (AllLobbyPlayers[Player_ID].KapatUttar == 0)                         //Set The Kapat Player of Uttter;-/
                            SetKapatPlayer(Player_ID, PickCard.name[0]);
                    }
                    else
                    {
                        PickCard = PickTheSmallestCardFromAnyUttar(kapatUttar, Player_ID);
                        if (AllLobbyPlayers[Player_ID].KapatUttar == 0)
                            SetKapatPlayer(Player_ID, PickCard.name[0]);
                    }
                }
                else
                {
                    // The even-offset letter is followed only while this player still holds a card
                    // of it. Otherwise the odd-offset letter decides.
                    bool containCard = CheckAnyPlayerContainsAnyCard(kapatUttar, Player_ID);
                    if (containCard)
                    {
                        PickCard = PickTheSmallestCardFromAnyUttar(kapatUttar, Player_ID);
                    }
                    else
                    {
                        kapatUttar = CheckTheEnymyKapatPlayear(Player_ID);
                        if (kapatUttar == 0)
                        {
                            PickCard = PickFirstCardOfFirstUttarOfAIPlayer(Player_ID);        //Pick First Card of Utter;-)

                            if (AllLobbyPlayers[Player_ID].KapatUttar == 0)                         //Set The Kapat Player of Uttter;-/
                                SetKapatPlayer(Player_ID, PickCard.name[0]);
                        }
                        else
                        {
                            PickCard = PickTheSmallestCardFromAnyUttar(kapatUttar, Player_ID);
                            if (AllLobbyPlayers[Player_ID].KapatUttar == 0)
                                SetKapatPlayer(Player_ID, PickCard.name[0]);
                        }
                    }
                    // The last resort on this branch leaves out 9s and the Hakam letter. Hakam is
                    // read here, so it must be set.
                    if (PickCard == null)
                    {
                        PickCard = PickSmallestHideCard(Player_ID);
                        if (AllLobbyPlayers[Player_ID].KapatUttar == 0)
                            SetKapatPlayer(Player_ID, PickCard.name[0]);
                    }
                }
            }
            else
            {
                // With CheckCount 2, a six-seat table also checks seat +4 when seat +2 yields
                // nothing.
                char HakamKapatUttar = CheckTheHakamKapatPlayer(Player_ID, 2);
                if (HakamKapatUttar != 0)
                {
                    bool conatins = CheckAnyPlayerContainsAnyCard(HakamKapatUttar, Player_ID);
                    if (conatins)
                    {
                        // The 9 of that letter goes first, and the lowest card of the letter only
                        // when the player has no 9 there.
                        PickCard = PickTheMindiFromTheUttar(HakamKapatUttar, Player_ID);
                        if (PickCard == null)
                        {
                            PickCard = PickTheSmallestCardFromAnyUttar(HakamKapatUttar, Player_ID);
                        }
                    }
                    else
                    {
                        // CheckCount 3 drops the letters listed by seats +1, +3 and, at six seats,
                        // +5. CheckMinimumCards then picks among the rest.
                        HakamKapatUttar = CheckTheEnymyKapatUttar(Player_ID, 3);
                        if (HakamKapatUttar != 0)
                        {
                            bool Enymykapat = CheckAnyPlayerContainsAnyCard(HakamKapatUttar, Player_ID);
                            if (Enymykapat)
                            {
                                PickCard = PickTheSmallestCardFromAnyUttar(HakamKapatUttar, Player_ID);
                            }
                            else
                            {
                                // When the player lacks the chosen letter, the lowest card of the
                                // Hakam letter is played, or a random card if the player has none
                                // of that letter either.
                                bool GetHakam = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);
                                if (GetHakam)
                                {
                                    PickCard = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                }
                                else
                                {
                                    PickCard = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
                                }
                            }
                        }
                        else
                        {
                            HakamKapatUttar = CheckTheEnymyKapatPlayear(Player_ID);
                            if (HakamKapatUttar == 0)
                            {
                                PickCard = PickFirstCardOfFirstUttarOfAIPlayer(Player_ID);
                            }
                            else
                            {
                                PickCard = PickTheSmallestCardFromAnyUttar(HakamKapatUttar, Player_ID);
                            }
                        }
                    }
                }
                else
                {
                    HakamKapatUttar = CheckTheEnymyKapatUttar(Player_ID, 3);
                    if (HakamKapatUttar != 0)
                    {
                        bool Enymykapat = CheckAnyPlayerContainsAnyCard(HakamKapatUttar, Player_ID);
                        if (Enymykapat)
                        {
                            PickCard = PickTheSmallestCardFromAnyUttar(HakamKapatUttar, Player_ID);
                        }
                        else
                        {
                            bool GetHakam = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);
                            if (GetHakam)
                            {
                                PickCard = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                // A 9 from the Hakam letter is rejected here, and the null sends
                                // the choice to PickSmallestHideCard below.
                                if (PickCard.tag == "9")
                                    PickCard = null;
                            }
                            else
                            {
                                PickCard = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
                            }
                        }
                    }
                    else
                    {
                        HakamKapatUttar = CheckTheEnymyKapatPlayear(Player_ID);
                        if (HakamKapatUttar == 0)
                        {
                            PickCard = PickFirstCardOfFirstUttarOfAIPlayer(Player_ID);
                        }
                        else
                        {
                            PickCard = PickTheSmallestCardFromAnyUttar(HakamKapatUttar, Player_ID);
                        }
                    }
                    if (PickCard == null)
                    {
                        PickCard = PickSmallestHideCard(Player_ID);
                    }
                }
            }
            // Unity's Random.Range(int, int) excludes its upper bound, so the index falls in
            // 0..Count-1.
            if (PickCard == null)
            {
                PickCard = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
            }
        }
        return PickCard;
    }

    /// <summary>
    /// Returns the KapatUttar letter of seat +2, or at six seats of seat +4 when seat +2 has none,
    /// and '\0' when neither has one.
    /// </summary>
    public char CheckKapatPlayer(int Player_ID)
    {
        int TempPlayer_ID = Player_ID;
        char kapat = new char();
        // One subtraction is enough to wrap because Player_ID is below MaxPlayer. Example: four
        // seats, Player_ID 3 gives 5, which wraps to seat 1.
        TempPlayer_ID = TempPlayer_ID + 2;
        if (TempPlayer_ID >= MaxPlayer)                             //Jump over the own player;-?
            TempPlayer_ID = TempPlayer_ID - MaxPlayer;

        if (AllLobbyPlayers[TempPlayer_ID].KapatUttar != 0)        //check the Kapat Player having the kapat or not;-?
        {
            kapat = AllLobbyPlayers[TempPlayer_ID].KapatUttar;
        }

        // Only a six-seat table has a second even-offset seat. Example: Player_ID 1 of 6 checks
        // seat 3, then seat 5.
        if (MaxPlayer == 6 && kapat == 0)
        {
            TempPlayer_ID = TempPlayer_ID + 2;
            if (TempPlayer_ID >= MaxPlayer)                         //Jump over the own player;-?
                TempPlayer_ID = TempPlayer_ID - MaxPlayer;

            if (AllLobbyPlayers[TempPlayer_ID].KapatUttar != 0)    //check the Kapat Player having the kapat or not;-?
            {
                kapat = AllLobbyPlayers[TempPlayer_ID].KapatUttar;
            }
        }

        return kapat;
    }

    /// <summary>
    /// Starts from all four letters and removes the KapatUttar of each odd-offset seat.
    /// CheckMinimumCards then picks, from what is left, the letter in which this player holds the
    /// fewest cards.
    /// </summary>
    public char CheckTheEnymyKapatPlayear(int Player_ID)
    {
        char KapatUttar = new char();
        int TempPlayer = Player_ID;
        List<char> allPlayers = new List<char>();
        allPlayers.Add('c');
        allPlayers.Add('f');
        allPlayers.Add('k');
        allPlayers.Add('l');

        // The seat index is advanced cumulatively, +1 then +2 more, giving offsets +1, +3 and +5.
        // Example: Player_ID 2 of 4 checks seat 3, then seat 5-4 = 1.
        TempPlayer = TempPlayer + 1;
        if (TempPlayer >= MaxPlayer)
        {
            TempPlayer = TempPlayer - MaxPlayer;
        }

        if (AllLobbyPlayers[TempPlayer].KapatUttar != 0)
        {
            // List.Remove does nothing when the letter is already gone, so two seats with the same
            // letter leave the list consistent.
            allPlayers.Remove(AllLobbyPlayers[TempPlayer].KapatUttar);
        }

        TempPlayer = TempPlayer + 2;
        if (TempPlayer >= MaxPlayer)
        {
            TempPlayer = TempPlayer - MaxPlayer;
        }

        if (AllLobbyPlayers[TempPlayer].KapatUttar != 0)
        {
            allPlayers.Remove(AllLobbyPlayers[TempPlayer].KapatUttar);
        }

        if (MaxPlayer == 6)
        {
            TempPlayer = TempPlayer + 2;
            if (TempPlayer >= MaxPlayer)
            {
                TempPlayer = TempPlayer - MaxPlayer;
            }

            if (AllLobbyPlayers[TempPlayer].KapatUttar != 0)
            {
                allPlayers.Remove(AllLobbyPlayers[TempPlayer].KapatUttar);
            }
        }

        KapatUttar = CheckMinimumCards(allPlayers, Player_ID);

        return KapatUttar;
    }

    /// <summary>
    /// Returns the letter in Cards for which Player_ID holds the fewest cards, ignoring letters
    /// with zero cards and, once HakamPadi is set, the Hakam letter. Letters other than c, f, k and
    /// l are ignored. When nothing qualifies, '\0' is returned.
    /// </summary>
    public char CheckMinimumCards(List<char> Cards, int Player_ID)
    {
        char kapat = new char();
        Dictionary<char, int> utterWithCards = new Dictionary<char, int>();

        // Cards must not repeat a letter, because Dictionary.Add throws on a duplicate key. The
        // shown callers build it from the four distinct letters.
        for (int i = 0; i < Cards.Count; i++)    //add all cards left utter Players in aRRay for check minimum number of cards left player has :-)
        {
            if (Cards[i] == 'c')
            {
                utterWithCards.Add('c', AllLobbyPlayers[Player_ID].Chatti.Count);
            }
            else if (Cards[i] == 'f')
            {
                utterWithCards.Add('f', AllLobbyPlayers[Player_ID].Fali.Count);
            }
            else if (Cards[i] == 'k')
            {
                utterWithCards.Add('k', AllLobbyPlayers[Player_ID].Kali.Count);
            }
            else if (Cards[i] == 'l')
            {
                utterWithCards.Add('l', AllLobbyPlayers[Player_ID].Lali.Count);
            }
        }

        // OrderBy is a stable sort, so letters with equal counts keep their order from Cards.
        // Example: c=3, f=1, k=0 gives k, f, c; k is skipped for having zero cards, so f is
        // returned.
        utterWithCards = utterWithCards
        .OrderBy(x => x.Value)
        .ToDictionary(x => x.Key, x => x.Value);

        foreach (char card in utterWithCards.Keys)
        {
            int temp = utterWithCards[card];

            if (temp != 0)       //check 0 cards left attach player;-)
            {
                if (!HakamPadi)       //check hakam decide or not;-(
                {                   //hakam not decide then;- ) 
                    kapat = card;
                    break;
                }
                else if (card != Hakam.name[0])     //check hakam decide then if card hakam then leave the attach ot;-(
                {
                    kapat = card;
                    break;
                }
            }
        }

        return kapat;
    }

    /// <summary>
    /// Any letter other than c, f or k selects Lali. A null from PickTheSmallestValueCard falls
    /// back to a random card of the same list.
    /// </summary>
    public GameObject PickTheSmallestCardFromAnyUttar(char c, int Player_ID)
    {
        GameObject Card = null;
        if (c == 'c')
        {
            Card = PickTheSmallestValueCard(AllLobbyPlayers[Player_ID].Chatti);
            if (Card == null)
            {
                Card = AllLobbyPlayers[Player_ID].Chatti.ElementAt(Random.Range(0,
                    AllLobbyPlayers[Player_ID].Chatti.Count));
            }
        }
        else if (c == 'f')
        {
            Card = PickTheSmallestValueCard(AllLobbyPlayers[Player_ID].Fali);
            if (Card == null)
            {
                Card = AllLobbyPlayers[Player_ID].Fali.ElementAt(Random.Range(0,
                    AllLobbyPlayers[Player_ID].Fali.Count));
            }
        }
        else if (c == 'k')
        {
            Card = PickTheSmallestValueCard(AllLobbyPlayers[Player_ID].Kali);
            if (Card == null)
            {
                Card = AllLobbyPlayers[Player_ID].Kali.ElementAt(Random.Range(0,
                    AllLobbyPlayers[Player_ID].Kali.Count));
            }
        }
        else
        {
            Card = PickTheSmallestValueCard(AllLobbyPlayers[Player_ID].Lali);
            if (Card == null)
            {
                Card = AllLobbyPlayers[Player_ID].Lali.ElementAt(Random.Range(0,
                    AllLobbyPlayers[Player_ID].Lali.Count));
            }
        }
        return Card;
    }

    /// <summary>
    /// Returns the highest card of suit c held by Player_ID, the mirror of
    /// PickTheSmallestCardFromAnyUttar: a 9 is taken only when the suit holds nothing else.
    /// </summary>
    public GameObject PickTheHighestCardFromAnyUttar(char c, int Player_ID)
    {
        // Like the other pickers, any letter other than c, f or k maps to Lali.
        List<GameObject> Uttar = c == 'c' ? AllLobbyPlayers[Player_ID].Chatti : c == 'f' ? AllLobbyPlayers[Player_ID].Fali : c == 'k' ? AllLobbyPlayers[Player_ID].Kali : AllLobbyPlayers[Player_ID].Lali;
        GameObject Card = PickTheHighestValueCard(Uttar);
        if (Card == null)
        {
            Card = Uttar.ElementAt(Random.Range(0, Uttar.Count));
        }
        return Card;
    }

    /// <summary>
    /// Looks only at Player_ID's own list for the letter. An unknown letter returns false, whereas
    /// the Pick helpers map it to Lali.
    /// </summary>
    public bool CheckAnyPlayerContainsAnyCard(char c, int Player_ID)
    {
        bool contains = false;
        if (c == 'c')
        {
            if (AllLobbyPlayers[Player_ID].Chatti.Count != 0)
            {
                contains = true;
            }
        }
        else if (c == 'f')
        {
            if (AllLobbyPlayers[Player_ID].Fali.Count != 0)
            {
                contains = true;
            }
        }
        else if (c == 'k')
        {
            if (AllLobbyPlayers[Player_ID].Kali.Count != 0)
            {
                contains = true;
            }
        }
        else if (c == 'l')
        {
            if (AllLobbyPlayers[Player_ID].Lali.Count != 0)
            {
                contains = true;
            }
        }
        return contains;
    }

    /// <summary>
    /// Lowest-tagged card in the whole hand, skipping the Hakam letter and 9s. Hakam.name is always
    /// read here, so Hakam must be set before the call.
    /// </summary>
    public GameObject PickSmallestHideCard(int Player_ID)
    {
        // 15 is the starting ceiling, so only tags below 15 can be chosen. The strict < keeps the
        // first of equal tags. Example: tags 12, 10, 10 return the first 10.
        GameObject Card = null; int cardVal = 15;
        for (int i = 0; i < AllLobbyPlayers[Player_ID].TotalCards.Count; i++)
        {
            if (AllLobbyPlayers[Player_ID].TotalCards[i].name[0] != Hakam.name[0])
            {
                if (int.Parse(AllLobbyPlayers[Player_ID].TotalCards[i].tag) != 9)
                {
                    if (int.Parse(AllLobbyPlayers[Player_ID].TotalCards[i].tag) < cardVal)
                    {
                        cardVal = int.Parse(AllLobbyPlayers[Player_ID].TotalCards[i].tag);
                        Card = AllLobbyPlayers[Player_ID].TotalCards[i];
                    }
                }
            }
        }
        return Card;
    }

    /// <summary>
    /// Returns the first nonzero HakamUttar letter of seat +2 that survives the check below. With
    /// CheckCount 2 at six seats, seat +4 is also scanned when seat +2 yields nothing.
    /// </summary>
    public char CheckTheHakamKapatPlayer(int Player_ID, int CheckCount)
    {
        int TempPlayer_Id = Player_ID;
        char HakamUttar = new char();
        TempPlayer_Id = Player_ID + 2;

        if (CheckCount == 1 || CheckCount == 2)
        {
            if (TempPlayer_Id >= MaxPlayer)
                TempPlayer_Id = TempPlayer_Id - MaxPlayer;

            for (int i = 0; i < AllLobbyPlayers[TempPlayer_Id].HakamUttar.Count; i++)
            {
                if (AllLobbyPlayers[TempPlayer_Id].HakamUttar[i] != 0)
                {
                    HakamUttar = AllLobbyPlayers[TempPlayer_Id].HakamUttar[i];

                    // When CardInRunningUtter holds an even number of cards, a letter that the
                    // seat right after the checked one also lists is rejected. Example: four
                    // seats, Player_ID 0 checks seat 2 and compares it with seat 3.
                    if (CardInRunningUtter.Count % 2 == 0)
                    {
                        int temp = TempPlayer_Id + 1;
                        if (temp >= MaxPlayer)
                            temp = temp - MaxPlayer;

                        for (int j = 0; j < AllLobbyPlayers[temp].HakamUttar.Count; j++)
                        {
                            if (AllLobbyPlayers[temp].HakamUttar.ElementAt(j) == HakamUttar)
                            {
                                // Resetting to '\0' keeps the outer loop running, so the next
                                // entry of the same seat is tried.
                                HakamUttar = new char();
                            }
                        }
                    }
                    if (HakamUttar != 0)
                    {
                        break;
                    }
                }
            }
        }
        // At six players the second scan looks at the other partner when the first gave none.
        if (MaxPlayer == 6)
        {
            if (CheckCount == 2 && HakamUttar == 0)
            {
                TempPlayer_Id = TempPlayer_Id + 2;
                if (TempPlayer_Id >= MaxPlayer)
                    TempPlayer_Id = TempPlayer_Id - MaxPlayer;

                for (int i = 0; i < AllLobbyPlayers[TempPlayer_Id].HakamUttar.Count; i++)
                {
                    if (AllLobbyPlayers[TempPlayer_Id].HakamUttar[i] != 0)
                    {
                        HakamUttar = AllLobbyPlayers[TempPlayer_Id].HakamUttar[i];

                        // The second scan applies the same rejection when the card count is odd
                        // instead, comparing seat +4 with seat +5.
                        if (CardInRunningUtter.Count % 2 == 1)
                        {
                            int temp = TempPlayer_Id + 1;
                            if (temp >= MaxPlayer)
                                temp = temp - MaxPlayer;

                            for (int j = 0; j < AllLobbyPlayers[temp].HakamUttar.Count; j++)
                            {
                                if (AllLobbyPlayers[temp].HakamUttar.ElementAt(j) == HakamUttar)
                                {
                                    HakamUttar = new char();
                                }
                            }
                        }
                        if (HakamUttar != 0)
                        {
                            break;
                        }
                    }
                }
            }
        }
        return HakamUttar;
    }

    /// <summary>
    /// Returns the first card tagged "9" in the chosen list, or null. Letters other than c, f or k
    /// read Lali.
    /// </summary>
    public GameObject PickTheMindiFromTheUttar(char c, int Player_ID)
    {
        GameObject mindi = null;
        int TotalCards = 0;

        if (c == 'c')
        {
            TotalCards = AllLobbyPlayers[Player_ID].Chatti.Count;
            for (int i = 0; i < TotalCards; i++)
            {
                if (AllLobbyPlayers[Player_ID].Chatti[i].tag == "9")
                {
                    mindi = AllLobbyPlayers[Player_ID].Chatti[i];
                    break;
                }
            }
        }
        else if (c == 'f')
        {
            TotalCards = AllLobbyPlayers[Player_ID].Fali.Count;
            for (int i = 0; i < TotalCards; i++)
            {
                if (AllLobbyPlayers[Player_ID].Fali[i].tag == "9")
                {
                    mindi = AllLobbyPlayers[Player_ID].Fali[i];
                    break;
                }
            }
        }
        else if (c == 'k')
        {
            TotalCards = AllLobbyPlayers[Player_ID].Kali.Count;
            for (int i = 0; i < TotalCards; i++)
            {
                if (AllLobbyPlayers[Player_ID].Kali[i].tag == "9")
                {
                    mindi = AllLobbyPlayers[Player_ID].Kali[i];
                    break;
                }
            }
        }
        else
        {
            TotalCards = AllLobbyPlayers[Player_ID].Lali.Count;
            for (int i = 0; i < TotalCards; i++)
            {
                if (AllLobbyPlayers[Player_ID].Lali[i].tag == "9")
                {
                    mindi = AllLobbyPlayers[Player_ID].Lali[i];
                    break;
                }
            }
        }
        return mindi;
    }

    /// <summary>
    /// Returns the 9 that Player_ID gives to a trick its partner side takes. While the player
    /// holds the led suit only that suit's 9 may go; otherwise the first 9 of a suit other than
    /// the trump. Returns null when there is none, so the caller's fallback runs.
    /// </summary>
    public GameObject PickMindiForHideUttar(int Player_ID)
    {
        GameObject mindi = null;
        // CardInRunningUtter[0] supplies the letter. While the player holds that letter, the
        // result comes only from it, even when it is null.
        if (CardInRunningUtter.Count != 0 && CheckAnyPlayerContainsAnyCard(CardInRunningUtter[0].name[0], Player_ID))
        {
            return PickTheMindiFromTheUttar(CardInRunningUtter[0].name[0], Player_ID);
        }
        foreach (char c in new char[] { 'c', 'f', 'k', 'l' })
        {
            // The && short-circuits, so Hakam is read only after HakamPadi is set.
            if (HakamPadi && c == Hakam.name[0])
            {
                continue;
            }
            mindi = PickTheMindiFromTheUttar(c, Player_ID);
            if (mindi != null)
            {
                break;
            }
        }
        return mindi;
    }

    /// <summary>
    /// Removes from the four letters every nonzero HakamUttar entry of the odd-offset seats and
    /// returns CheckMinimumCards over the rest. CheckCount 1 covers seat +1, CheckCount 2 adds seat
    /// +3, and CheckCount 3 adds seat +5 at six seats. Example: Player_ID 0 of 6 with CheckCount 3
    /// reads seats 1, 3 and 5.
    /// </summary>
    public char CheckTheEnymyKapatUttar(int Player_ID, int CheckCount)
    {
        char HakamUttar = new char();
        int TempPlayer_Id = Player_ID;
        List<char> allPlayers = new List<char>();
        allPlayers.Add('c');
        allPlayers.Add('f');
        allPlayers.Add('k');
        allPlayers.Add('l');

        if (CheckCount == 1 || CheckCount == 2 || CheckCount == 3)
        {
            TempPlayer_Id = TempPlayer_Id + 1;
            if (TempPlayer_Id >= MaxPlayer)
                TempPlayer_Id = TempPlayer_Id - MaxPlayer;

            for (int i = 0; i < AllLobbyPlayers[TempPlayer_Id].HakamUttar.Count; i++)
            {
                if (AllLobbyPlayers[TempPlayer_Id].HakamUttar[i] != 0)
                {
                    HakamUttar = AllLobbyPlayers[TempPlayer_Id].HakamUttar[i];

                    if (allPlayers.Contains(HakamUttar))
                    {
                        allPlayers.Remove(HakamUttar);
                    }
                }
            }
        }
        if (CheckCount == 2 || CheckCount == 3)
        {
            // TempPlayer_Id still holds seat +1 here, so adding 2 gives +3. For this reason the
            // blocks must run in order.
            TempPlayer_Id = TempPlayer_Id + 2;
            if (TempPlayer_Id >= MaxPlayer)
                TempPlayer_Id = TempPlayer_Id - MaxPlayer;

            for (int i = 0; i < AllLobbyPlayers[TempPlayer_Id].HakamUttar.Count; i++)
            {
                if (AllLobbyPlayers[TempPlayer_Id].HakamUttar[i] != 0)
                {
                    HakamUttar = AllLobbyPlayers[TempPlayer_Id].HakamUttar[i];

                    if (allPlayers.Contains(HakamUttar))
                    {
                        allPlayers.Remove(HakamUttar);
                    }
                }
            }
        }
        if (MaxPlayer == 6)
        {
            if (CheckCount == 3)
            {
                TempPlayer_Id = TempPlayer_Id + 2;
                if (TempPlayer_Id >= MaxPlayer)
                    TempPlayer_Id = TempPlayer_Id - MaxPlayer;

                for (int i = 0; i < AllLobbyPlayers[TempPlayer_Id].HakamUttar.Count; i++)
                {
                    if (AllLobbyPlayers[TempPlayer_Id].HakamUttar[i] != 0)
                    {
                        HakamUttar = AllLobbyPlayers[TempPlayer_Id].HakamUttar[i];

                        if (allPlayers.Contains(HakamUttar))
                        {
                            allPlayers.Remove(HakamUttar);
                        }
                    }
                }
            }
        }
        HakamUttar = CheckMinimumCards(allPlayers, Player_ID);

        return HakamUttar;
    }

    /// <summary>
    /// Chooses the card played after a higher card, HighestCard, once the Hakam is set, with c as
    /// the letter to answer. If the player holds c, it plays a qualifying card of c, or c's lowest
    /// card. If not, it plays a card of the Hakam letter or a card chosen by PickMindiForHideUttar
    /// or PickSmallestHideCard. A random card closes every path.
    /// </summary>
    public GameObject PicktheSecoundCardAfterHakam(char c, int Player_ID, GameObject HighestCard)
    {
        GameObject Card = null;
        bool Contains = CheckAnyPlayerContainsAnyCard(c, Player_ID);
        if (Contains)
        {
            // With a 9 already in the trick, the answer in c is the lowest non-9 tagged 13 or
            // more, then the lowest tagged 10 or more.
            bool mindi = CheckMindiInRunningUttar(CardInRunningUtter);
            if (mindi)
            {
                Card = PickTheHighestCardthanMindi(c, Player_ID, 13);
                if (Card == null)
                {
                    Card = PickTheHighestCardthanMindi(c, Player_ID, 10);
                }
            }
            else
            {
                // CheckHakamPLayerID(…, 2) tests whether an even-offset seat is
                // Katte_Hakam_player_id and has Kapat set.
                bool CheckKapaatPlayer = CheckHakamPLayerID(Player_ID, 2);
                if (c == Hakam.name[0])
                {
                    // When c is the Hakam letter, this branch chooses a card only in Gm_Mode 1
                    // with that seat flagged. Otherwise the lowest card of c is played below.
                    if (Global.Gm_Mode == 1)
                    {
                        if (CheckKapaatPlayer)
                        {
                            Card = PickTheMindiFromTheUttar(c, Player_ID);
                            if (Card == null)
                            {
                                // The threshold is inclusive, so a card with the same tag as
                                // HighestCard qualifies. Example: HighestCard 11 and tags 11 and
                                // 13 in hand return 11.
                                Card = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                            }
                        }
                    }
                }
                else
                {
                    bool kapat = FindKapatInUttar(Player_ID, 2, c);
                    if (kapat)
                    {
                        Card = PickTheMindiFromTheUttar(c, Player_ID);
                        if (Card == null)
                        {
                            Card = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                        }
                    }
                    else
                    {
                        Card = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                    }
                }
            }

            // When no rule matched, the lowest card of c is played.
            if (Card == null)
            {
                Card = PickTheSmallestCardFromAnyUttar(c, Player_ID);
            }
        }
        else
        {
            bool mindi = CheckMindiInRunningUttar(CardInRunningUtter);
            bool CheckKapaatPlayer = CheckHakamPLayerID(Player_ID, 2);
            if (mindi)
            {
                if (c != Hakam.name[0])
                {
                    bool kapat = FindKapatInUttar(Player_ID, 2, c);
                    bool enymyKapat = FindEnymyKapatInUttar(Player_ID, 2, c);
                    bool GotHakam = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);
                    if (GotHakam)
                    {
                        if (enymyKapat)
                        {
                            // A 9 from the Hakam letter is discarded, which leaves
                            // PickSmallestHideCard below to choose.
                            Card = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
                            if (Card.tag == "9")
                                Card = null;
                        }
                        else
                        {
                            Card = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                            if (Card == null)
                            {
                                Card = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                            }
                        }
                    }
                    else if (kapat)
                    {
                        // With no Hakam card held, a 9 of another letter is given only when
                        // FindKapatInUttar reports true.
                        Card = PickMindiForHideUttar(Player_ID);
                    }
                }
                else if (CheckKapaatPlayer)
                {
                    Card = PickMindiForHideUttar(Player_ID);
                }

                // Reached on every path of this 9-in-trick branch. The fallback avoids 9s and the
                // Hakam letter.
                if (Card == null)
                {
                    Card = PickSmallestHideCard(Player_ID);
                }
            }
            else
            {
                if (c != Hakam.name[0])
                {
                    bool Attach = FindKapatInUttar(Player_ID, 2, c);
                    if (Attach)
                    {
                        Card = PickMindiForHideUttar(Player_ID);
                        if (Card == null)
                        {
                            bool containHakam = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);
                            if (containHakam)
                            {
                                Card = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                if (Card == null)
                                {
                                    Card = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                }
                            }
                            else
                            {
                                Card = PickSmallestHideCard(Player_ID);
                            }
                        }
                    }
                    else
                    {
                        bool containHakam = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);
                        if (containHakam)
                        {
                            bool Enymy = FindEnymyKapatInUttar(Player_ID, 2, c);
                            if (Enymy)
                            {
                                // The Hakam card chosen is the lowest non-9 tagged 10 or more, and
                                // may be null, which the check below covers.
                                Card = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
                            }
                            else
                            {
                                Card = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                if (Card == null)
                                {
                                    Card = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                }
                            }
                        }
                        else
                        {
                            Card = PickSmallestHideCard(Player_ID);
                        }
                    }
                    if (Card == null)
                    {
                        Card = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(Random.Range(0,
                        AllLobbyPlayers[Player_ID].TotalCards.Count));
                    }
                }
                else
                {
                    // When c is itself the Hakam letter and the player lacks it, a 9 is given only
                    // when the even-offset check succeeded.
                    if (CheckKapaatPlayer)
                    {
                        if (HighestCard.tag == "13")
                        {
                            // When HighestCard is a 13, a 9 is given only if TotalAekka holds at
                            // least one entry for c. Otherwise the lowest non-9 card outside the
                            // Hakam letter is played.
                            if (TotalAekka[c].Count >= 1)
                            {
                                Card = PickMindiForHideUttar(Player_ID);
                                if (Card == null)
                                {
                                    Card = PickSmallestHideCard(Player_ID);
                                }
                            }
                            else
                            {
                                Card = PickSmallestHideCard(Player_ID);
                            }
                        }
                        else
                        {
                            Card = PickMindiForHideUttar(Player_ID);
                            if (Card == null)
                            {
                                Card = PickSmallestHideCard(Player_ID);
                            }
                        }
                    }
                    else
                    {
                        Card = PickSmallestHideCard(Player_ID);
                    }
                }
            }
        }

        if (Card == null)
        {
            Card = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
        }

        return Card;
    }

    /// <summary>
    /// Chooses the card played after HighestCard while the Hakam is not yet set. If the player
    /// holds c, it plays the 9 of c or the lowest card at or above HighestCard's tag, except that
    /// against a 13 the 9 is not tried. If the player lacks c, this call sets the Hakam.
    /// </summary>
    public GameObject PicktheSecoundCardBeforeHakam(char c, int Player_ID, GameObject HighestCard)
    {
        GameObject Card = null;
        bool Contains = CheckAnyPlayerContainsAnyCard(c, Player_ID);
        if (Contains)
        {
            if (int.Parse(HighestCard.tag) == 13)
            {
                // Against a 13 only a 13 or 14 can qualify, because the helper never picks above
                // 15 and skips 9s.
                Card = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
            }
            else
            {
                Card = PickTheMindiFromTheUttar(c, Player_ID);
                if (Card == null)
                {
                    Card = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                }
            }

            if (Card == null)
            {
                Card = PickTheSmallestCardFromAnyUttar(c, Player_ID);
            }
        }
        else
        {
            // HakamPadi is set before either mode runs, so every later decision in this class
            // takes its Hakam branches.
            HakamPadi = true;
            if (Global.Gm_Mode == 0)
            {
                HideHakamPadi = true;
                SettheHakamOpenAnimation();
                SetHakamToAllPlayers();
                Card = PickCardFromHakam(Player_ID);
            }
            else
            {
                // PickCardToSetKatteHakam also records this player in Katte_Hakam_player_id. Hakam
                // is assigned before SetHakamToAllPlayers runs.
                Card = PickCardToSetKatteHakam(Player_ID);
                Hakam = Card;
                SetHakamToAllPlayers();
            }
        }

        return Card;
    }

    /// <summary>
    /// True as soon as any card tagged "9" is found. An empty list gives false.
    /// </summary>
    public bool CheckMindiInRunningUttar(List<GameObject> Cards)
    {
        bool MindiFound = false;
        for (int i = 0; i < Cards.Count; i++)
        {
            if (Cards[i].tag == "9")
            {
                MindiFound = true;
                break;
            }
        }
        return MindiFound;
    }

    /// <summary>
    /// Selects the list for letter c, with any letter other than c, f or k mapping to Lali, and
    /// passes tag on as the inclusive lower bound.
    /// </summary>
    public GameObject PickTheHighestCardthanMindi(char c, int Player_ID, int tag)
    {
        GameObject Card = null;
        if (c == 'c')
        {
            Card = PickTheHighestValueCardThanMindi(AllLobbyPlayers[Player_ID].Chatti, tag);
        }
        else if (c == 'f')
        {
            Card = PickTheHighestValueCardThanMindi(AllLobbyPlayers[Player_ID].Fali, tag);
        }
        else if (c == 'k')
        {
            Card = PickTheHighestValueCardThanMindi(AllLobbyPlayers[Player_ID].Kali, tag);
        }
        else
        {
            Card = PickTheHighestValueCardThanMindi(AllLobbyPlayers[Player_ID].Lali, tag);
        }
        return Card;
    }

    /// <summary>
    /// True when seat +2, or with cnt 2 at six seats also seat +4, is Katte_Hakam_player_id and has
    /// its Kapat flag set. A cnt other than 1 or 2 leaves temp_id at player_id, so nothing is
    /// checked.
    /// </summary>
    public bool CheckHakamPLayerID(int player_id, int cnt)
    {
        int temp_id = player_id;
        bool kapaat = false;
        if (cnt == 1 || cnt == 2)
        {
            temp_id = temp_id + 2;
            if (temp_id >= MaxPlayer)
                temp_id = temp_id - MaxPlayer;

            if (Katte_Hakam_player_id == temp_id)
            {
                if (AllLobbyPlayers[temp_id].Kapat == true)
                {
                    kapaat = true;
                }
            }
        }
        if (MaxPlayer == 6)
        {
            if (cnt == 2)
            {
                temp_id = temp_id + 2;
                if (temp_id >= MaxPlayer)
                    temp_id = temp_id - MaxPlayer;

                if (Katte_Hakam_player_id == temp_id)
                {
                    if (AllLobbyPlayers[temp_id].Kapat == true)
                    {
                        kapaat = true;
                    }
                }
            }
        }
        return kapaat;
    }

    /// <summary>
    /// Must run before CheckMindi, which reads Katte_Hakam_player_id for its last fallback.
    /// </summary>
    public GameObject PickCardToSetKatteHakam(int Playear_Id)
    {
        GameObject cards = null;
        List<List<GameObject>> FreeUttar = new List<List<GameObject>>();
        Katte_Hakam_player_id = Playear_Id;
        // Every list whose count equals CardsNumber is collected in c, f, k, l order. Example:
        // counts c=4, f=3, k=3, l=3 with a chosen count of 3 pass Fali, Kali and Lali.
        int CardsNumber = CheckTheCards(Playear_Id);

        if (AllLobbyPlayers[Playear_Id].Chatti.Count == CardsNumber)
        {
            FreeUttar.Add(AllLobbyPlayers[Playear_Id].Chatti);
        }
        if (AllLobbyPlayers[Playear_Id].Fali.Count == CardsNumber)
        {
            FreeUttar.Add(AllLobbyPlayers[Playear_Id].Fali);
        }

        if (AllLobbyPlayers[Playear_Id].Kali.Count == CardsNumber)
        {
            FreeUttar.Add(AllLobbyPlayers[Playear_Id].Kali);
        }
        if (AllLobbyPlayers[Playear_Id].Lali.Count == CardsNumber)
        {
            FreeUttar.Add(AllLobbyPlayers[Playear_Id].Lali);
        }
        cards = CheckMindi(FreeUttar);
        return cards;
    }

    /// <summary>
    /// Picks the card that sets the katte trump from the longest free suits. A suit holding a 9
    /// comes first, so the trump protects it; the card played is that suit's lowest other card.
    /// When no free suit has a card left, the lowest card of the hand is played.
    /// </summary>
    public GameObject CheckMindi(List<List<GameObject>> FreeUttar)
    {
        GameObject Card = null;
        foreach (List<GameObject> uttar in FreeUttar)
        {
            // The first collected list containing a 9 wins. If its lowest-card helper returns
            // null, the list's first card is used.
            if (uttar.Any(card => card.tag == "9"))
            {
                Card = PickTheSmallestValueCard(uttar);
                if (Card == null)
                {
                    Card = uttar[0];
                }
                return Card;
            }
        }
        // Without a 9, the first non-empty collected list supplies its lowest card, which may be
        // null.
        foreach (List<GameObject> uttar in FreeUttar)
        {
            if (uttar.Count != 0)
            {
                return PickTheSmallestValueCard(uttar);
            }
        }
        // Reached only when every collected list is empty, for example when the chosen count is 0.
        Card = PickTheSmallestValueCard(AllLobbyPlayers[Katte_Hakam_player_id].TotalCards);
        if (Card == null)
        {
            Card = AllLobbyPlayers[Katte_Hakam_player_id].TotalCards.ElementAt(Random.Range(0, AllLobbyPlayers[Katte_Hakam_player_id].TotalCards.Count));
        }
        return Card;
    }

    /// <summary>
    /// Returns the card count of the longest list. When that count is under 5, a list whose letter
    /// equals the even-offset KapatUttar is passed over for the next longest.
    /// </summary>
    public int CheckTheCards(int Playear_Id)
    {
        Dictionary<char, int> dict = new Dictionary<char, int>();
        int CardsNumber = 0;

        dict.Add('c', AllLobbyPlayers[Playear_Id].Chatti.Count);
        dict.Add('f', AllLobbyPlayers[Playear_Id].Fali.Count);
        dict.Add('k', AllLobbyPlayers[Playear_Id].Kali.Count);
        dict.Add('l', AllLobbyPlayers[Playear_Id].Lali.Count);

        // OrderByDescending is stable, so equal counts keep the c, f, k, l order.
        dict = dict
        .OrderByDescending(x => x.Value)
        .ToDictionary(x => x.Key, x => x.Value);

        foreach (char card in dict.Keys)
        {
            int temp = dict[card];
            // Example: c=4, f=3, k=3, l=3 with an even-offset letter of 'c' skip c and return 3. A
            // skipped letter is still collected later by PickCardToSetKatteHakam if its count
            // equals the returned number.
            if (temp < 5)
            {
                char kapat = CheckKapatPlayer(Playear_Id);
                if (card == kapat)
                {
                    continue;
                }
                else
                {
                    CardsNumber = temp;
                    break;
                }
            }
            else
            {
                CardsNumber = temp;
                break;
            }
        }
        return CardsNumber;
    }

    /// <summary>
    /// The hand in the order SortCard gives: by name descending, so the suits are grouped and
    /// each runs from the ace down.
    /// </summary>
    public List<GameObject> CardSort(List<GameObject> cards)
    {
        // Compares whole names with the default string comparer, so the order follows name text
        // and not numeric tags.
        return cards.OrderByDescending(go => go.name).ToList();
    }

    /// <summary>
    /// Reads the entry, replaces its TotalCards with the sorted list and stores the entry back at
    /// index. The write-back keeps the change in AllLobbyPlayers whether RoomPlayers is a class or
    /// a struct.
    /// </summary>
    public void SortCardOfLobbyPlayers(int index)
    {
        RoomPlayers temp = AllLobbyPlayers[index];
        temp.TotalCards = CardSort(temp.TotalCards);
        AllLobbyPlayers[index] = temp;
    }
}
