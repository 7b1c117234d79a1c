/*
 * Chooses the card an AI seat plays in the middle of a trick: third seat before or after the trump
 * is set, fourth seat before or after, and fifth seat before. Each picker reads shared trick state
 * (CardInRunningUtter, highestIndex, TotalAekka, Hakam, AllLobbyPlayers, MaxPlayer,
 * Global.Gm_Mode) and asks whether this seat can follow suit c, whether the running trick already
 * holds a mindi card, and whether a partner is currently winning. Candidates come from the Pick…
 * helpers, which may return null, so each branch falls back step by step: smallest card of the
 * suit, then smallest hidden card, and in most pickers finally a random card from the hand. The
 * before-trump pickers set HakamPadi and fix Hakam when the seat is out of suit. The after-trump
 * pickers read Hakam.name[0] as the trump suit, so Hakam must already be set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Random = UnityEngine.Random;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using JetBrains.Annotations;

public partial class NetworkHundler : MonoBehaviour
{
    /// <summary>
    /// Picks the third card of a trick before the trump is known. The partner led the trick, so
    /// highestIndex 0 means the partner is winning it. When the player is out of suit c, this call
    /// sets the trump through PickTheForthCardBeforeHakam.
    /// </summary>
    public GameObject PickTheThirdCardBeforeHakam(char c, int Player_ID, GameObject HighestCard)
    {
        GameObject PickD = null;
        // A false result sends this seat to the out-of-suit branch, which sets the trump.
        bool AnyPlayerContainsCardMindi = CheckAnyPlayerContainsAnyCard(c, Player_ID);

        if (AnyPlayerContainsCardMindi)
        {
            // Checked only when following suit, because only the follow branch uses it.
            bool MindiInRunninghandi = CheckMindiInRunningUttar(CardInRunningUtter);

            if (highestIndex == 0 && HighestCard.tag == "13" && TotalAekka[c].Count <= 1)
            {
                // The partner's ace can no longer be beaten in this suit, so the 9 goes to it.
                PickD = PickTheMindiFromTheUttar(c, Player_ID);
            }
            else if (MindiInRunninghandi)
            {
                // With a mindi card in the trick, the first try passes 13 as the limit. A retry
                // against the winning card's own tag is made only when an opponent is winning, so
                // a winning partner is never overtaken by the second call.
                PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                if (PickD == null && highestIndex != 0)
                {
                    PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                }
            }
            else if (highestIndex != 0)
            {
                // No mindi card in the trick and an opponent winning: try to beat the winning tag.
                // When the partner is winning and no mindi card is in the trick, no call is made
                // and the smallest card of c is played below. Tags are strings, so int.Parse makes
                // "9" < "13" compare numerically.
                PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
            }

            // Catches every follow-suit branch that found nothing, so a seat that can follow suit
            // always plays a card of c here.
            if (PickD == null)
                PickD = PickTheSmallestCardFromAnyUttar(c, Player_ID);
        }
        else
        {
            // Out of suit c, the trump is set as the fourth seat sets it.
            PickD = PickTheForthCardBeforeHakam(c, Player_ID, HighestCard);
        }

        return PickD;
    }

    /// <summary>
    /// Picks the third card once the trump is known, with highestIndex 0 again meaning the partner
    /// leads and is winning. It branches on four things: whether this seat follows suit c, whether
    /// a mindi card is already in the trick, whether c is the trump suit, and who is winning.
    /// Unmatched follow-suit branches end on the smallest card of c. Unmatched out-of-suit branches
    /// end on the smallest hidden card. A random card from the hand is the last resort.
    /// </summary>
    public GameObject PickTheThirdCardAfterHakam(char c,int Player_ID,GameObject HighestCard)
    {
        GameObject PickD = null;        
        bool AnyPlayerContainsCardMindi = CheckAnyPlayerContainsAnyCard(c,Player_ID);
        // Computed up front because both the follow-suit and out-of-suit branches test it.
        bool MindiInRunninghandi = CheckMindiInRunningUttar(CardInRunningUtter);
        // HavingKapat: a partner still to play is known to be out of suit c (see FindKapatInUttar
        // with CheckCount 1). EnemyKapat passes 2 as its count here, while the fourth-seat picker
        // passes 1.
        bool HavingKapat = FindKapatInUttar(Player_ID, 1, c);
        bool EnemyKapat = FindEnymyKapatInUttar(Player_ID, 2,c);
        int PlayerPartner_ID = Player_ID + 2;

        if (PlayerPartner_ID >= MaxPlayer)
            PlayerPartner_ID = PlayerPartner_ID - MaxPlayer;

        if (AnyPlayerContainsCardMindi)
        {
            if (MindiInRunninghandi)
            {
                // The led suit is the trump suit itself.
                if (c == Hakam.name[0])
                {
                    if (highestIndex == 0)
                    {
                        if (HighestCard.tag == "13" && TotalAekka[c].Count <= 1)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                        }
                        else
                        {
                            // Partner winning in trump with a mindi card on the table: lead with
                            // the highest trump. If even that is below the partner's card (say 11
                            // against 12), it drops to the smallest trump instead. The .tag read
                            // assumes the helper returned a card.
                            PickD = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
                            if (int.Parse(PickD.tag) < int.Parse(HighestCard.tag))
                            {
                                PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                            }
                        }
                    }
                    else
                    {
                        // Opponent winning a trump lead: try above limit 13 first. Otherwise fall
                        // back to the highest trump, and to the smallest trump when the highest
                        // cannot beat the winning tag.
                        PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 13);
                        if (PickD == null)
                        {
                            PickD = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
                            if (int.Parse(PickD.tag) < int.Parse(HighestCard.tag))
                            {
                                PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                            }
                        }
                    }
                }
                else
                {
                    if (highestIndex == 0)
                    {
                        // A partner still to play cannot follow c, so the mindi card is given now.
                        // If none is held and the partner's card is not tag 13, play above limit
                        // 13.
                        if (HavingKapat)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            if (PickD == null && HighestCard.tag != "13")
                            {
                                PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                            }
                        }
                        else
                        {
                            // All three must hold: partner's card is tag 13, TotalAekka[c] has at
                            // most one entry, and no enemy is known out of suit. Tag 13 with any
                            // other state leaves PickD null and the smallest card of c is played.
                            if (HighestCard.tag == "13" && TotalAekka[c].Count <= 1 && !EnemyKapat)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            }
                            else if (HighestCard.tag != "13")
                            {
                                PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                            }
                        }
                    }
                    else
                    {
                        // An opponent has trumped the plain-suit lead. The mindi card goes only if
                        // a partner still to play is out of suit and the trump is below tag 12
                        // (e.g. 11 qualifies, 12 and 13 do not). Otherwise the smallest card of c
                        // follows at the end.
                        if (HighestCard.name[0] == Hakam.name[0])
                        {
                            if (HavingKapat && int.Parse(HighestCard.tag) < 12)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            }
                        }
                        else
                        {
                            // Opponent winning in the plain suit: try above 13, then the highest
                            // card of c, and drop to the smallest if the highest cannot beat the
                            // winner.
                            PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                            if (PickD == null)
                            {
                                PickD = PickTheHighestCardFromAnyUttar(c, Player_ID);
                                if (int.Parse(PickD.tag) < int.Parse(HighestCard.tag))
                                {
                                    PickD = PickTheSmallestCardFromAnyUttar(c, Player_ID);
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                if (c == Hakam.name[0])
                {
                    if (highestIndex == 0)
                    {
                        // Stricter than the mindi-in-trick case: here TotalAekka[c] must be empty,
                        // not merely hold one entry.
                        if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                        }
                        else if (int.Parse(HighestCard.tag) < 10)
                        {
                            // Partner winning with a card below tag 10: play above limit 10. With
                            // tags 10 to 12 and not 13, nothing is picked and the smallest trump
                            // follows.
                            PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
                        }
                    }
                    else
                    {
                        // Opponent winning the trump lead: only a card above the winning tag is
                        // tried.
                        PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
                    }
                }
                else
                {
                    if (highestIndex == 0)
                    {
                        // Same call and arguments as HavingKapat, so it gives the same answer.
                        bool KapatInUttar = FindKapatInUttar(Player_ID, 1, c);
                        if (KapatInUttar)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                        }
                    }
                    else
                    {
                        if (HighestCard.name[0] == Hakam.name[0])
                        {
                            // Same rule as in the mindi-in-trick branch: mindi card only to a
                            // partner out of suit, and only against a trump below tag 12.
                            if (HavingKapat && int.Parse(HighestCard.tag) < 12)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            }
                        }
                        else
                        {
                            PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                            if (PickD == null)
                            {
                                PickD = PickTheHighestCardFromAnyUttar(c, Player_ID);
                                if (int.Parse(PickD.tag) < int.Parse(HighestCard.tag))
                                {
                                    PickD = PickTheSmallestCardFromAnyUttar(c, Player_ID);
                                }
                            }
                        }
                    }
                }
            }

            // Fallback for every follow-suit branch: the smallest card of c.
            if (PickD == null)
                PickD = PickTheSmallestCardFromAnyUttar(c, Player_ID);
        }
        else
        {
            // This seat cannot follow c. Picks now come from the trump suit or from hidden cards.
            if (MindiInRunninghandi)
            {
                if (c == Hakam.name[0])
                {
                    if (highestIndex == 0)
                    {
                        // A trump lead in this branch: only the tag 13 partner case with an empty
                        // TotalAekka[c] gives a pick. Every other case falls to the smallest
                        // hidden card.
                        if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
                        {
                            PickD = PickMindiForHideUttar(Player_ID);
                        }
                    }
                }
                else
                {
                    // Read here before choosing whether to trump.
                    bool HakamInOthers = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);

                    if (highestIndex == 0)
                    {
                        if (HakamInOthers)
                        {
                            // Partner winning and trumps still out with others. If an enemy is
                            // known out of suit, play the highest trump. Otherwise play the trump
                            // suit's mindi card, or the smallest trump when none is held.
                            if (EnemyKapat)
                            {
                                PickD = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
                            }
                            else
                            {
                                PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                if (PickD == null)
                                {
                                    PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                }
                            }
                        }
                        else
                        {
                            // No trumps left with others: the hidden mindi card is given only
                            // under the same tag 13 / TotalAekka / no-enemy test used when
                            // following suit.
                            if (!EnemyKapat && HighestCard.tag == "13" && TotalAekka[c].Count <= 1)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                            }
                        }

                    }
                    else
                    {
                        if (HighestCard.name[0] == Hakam.name[0])
                        {
                            if (HakamInOthers)
                            {
                                if (EnemyKapat)
                                {
                                    // Overtrump only when the highest trump beats the winning
                                    // trump. A null here sends the seat to the smallest hidden
                                    // card at the end.
                                    PickD = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                    if (int.Parse(PickD.tag) < int.Parse(HighestCard.tag))
                                    {
                                        PickD = null;
                                    }
                                }
                                else
                                {
                                    // Opponent's trump below tag 10 and no enemy out of suit: play
                                    // the trump mindi card or the smallest trump. This trump is
                                    // not compared with the winning card.
                                    if (int.Parse(HighestCard.tag) < 10)
                                    {
                                        PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                        if (PickD == null)
                                        {
                                            PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                        }
                                    }
                                    else
                                    {
                                        // Opponent's trump is tag 10 or higher: only a trump above
                                        // that tag is tried.
                                        PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Opponent winning in a plain suit. When no trumps remain with others,
                            // PickD stays null and the smallest hidden card is played.
                            if (HakamInOthers)
                            {
                                if (EnemyKapat)
                                {
                                    PickD = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                }
                                else
                                {
                                    PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                    if (PickD == null)
                                    {
                                        PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Out of suit and no mindi card in the trick yet.
                if (c == Hakam.name[0])
                {
                    if (highestIndex == 0)
                    {
                        if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
                        {
                            PickD = PickMindiForHideUttar(Player_ID);
                        }
                    }
                }
                else
                {
                    bool HakamInOthers = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);

                    if (highestIndex == 0)
                    {
                        if (HakamInOthers)
                        {
                            if (EnemyKapat)
                            {
                                // With an enemy out of suit, only a trump above limit 10 is tried.
                                // It is null if none is held, and the smallest hidden card then
                                // follows.
                                PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
                            }
                            else
                            {
                                PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                            }
                        }
                        else
                        {
                            // Mirrors the follow-suit test: partner on tag 13, at most one
                            // TotalAekka[c] entry, no enemy out of suit.
                            if (HighestCard.tag == "13" && TotalAekka[c].Count <= 1 && !EnemyKapat)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                            }
                        }

                    }
                    else
                    {
                        // Read once here because the two no-trump-with-others branches below both
                        // test it.
                        bool KapatInUttar = FindKapatInUttar(Player_ID, 1, c);


                        if (HighestCard.name[0] == Hakam.name[0] && HakamInOthers)
                        {
                            // Trumped below tag 10 and no enemy out of suit: the trump mindi card
                            // first, then a trump above the winning tag.
                            if (int.Parse(HighestCard.tag) < 10 && !EnemyKapat)
                            {
                                PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                if (PickD == null)
                                {
                                    PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
                                }
                            }
                            else
                            {
                                // Otherwise overtrump with the highest trump only if it beats the
                                // winner. Null means the smallest hidden card is played.
                                PickD = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                if (int.Parse(PickD.tag) < int.Parse(HighestCard.tag))
                                {
                                    PickD = null;
                                }
                            }
                        }
                        else if (HighestCard.name[0] == Hakam.name[0] && !HakamInOthers)
                        {
                            // Trumped and no trumps elsewhere: give the hidden mindi card only if
                            // a partner still to play is out of suit c. Otherwise discard the
                            // smallest hidden card.
                            if (KapatInUttar)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                                if (PickD == null)
                                {
                                    PickD = PickSmallestHideCard(Player_ID);
                                }
                            }
                            else
                            {
                                PickD = PickSmallestHideCard(Player_ID);
                            }
                        }
                        else
                        {
                            if (HakamInOthers)
                            {
                                if (EnemyKapat)
                                {
                                    // Enemy out of suit: try a trump above 10, else the smallest
                                    // trump. A tag "9" result is cleared so that card is not
                                    // spent, and the seat falls to the smallest hidden card.
                                    PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
                                    if (PickD == null)
                                    {
                                        PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                        if (PickD.tag == "9")
                                        {
                                            PickD = null;
                                        }
                                    }
                                }
                                else
                                {
                                    // No enemy out of suit: the trump mindi card first, otherwise
                                    // the smallest trump.
                                    PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                    if (PickD == null)
                                    {
                                        PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                    }
                                }
                            }
                            else
                            {
                                if (KapatInUttar)
                                {
                                    PickD = PickMindiForHideUttar(Player_ID);
                                    if (PickD == null)
                                    {
                                        PickD = PickSmallestHideCard(Player_ID);
                                    }
                                }
                                else
                                {
                                    PickD = PickSmallestHideCard(Player_ID);
                                }
                            }
                        }
                    }
                }
            }

            // Fallback for every out-of-suit branch: the smallest hidden card.
            if (PickD == null)
                PickD = PickSmallestHideCard(Player_ID);
        }

        // Last resort when every helper returned null. Random.Range with int bounds excludes the
        // upper bound, so the index stays inside the hand. This assumes the hand is not empty.
        if (PickD == null)
            PickD = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(UnityEngine.Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
        return PickD;
    }

    /// <summary>
    /// Picks the fourth card before the trump is known; highestIndex 1 is the seat two before this
    /// one, the partner. Following suit ends on the smallest card of c when no rule matches. Out of
    /// suit, this call sets HakamPadi and fixes the trump, and PickTheThirdCardBeforeHakam reuses
    /// it for that case. This picker has no random fallback, so a null from the trump helpers is
    /// returned as is.
    /// </summary>
    public GameObject PickTheForthCardBeforeHakam(char c, int Player_ID, GameObject HighestCard)
    {
        GameObject PickD = null;      
        bool AnyPlayerContainsCardMindi = CheckAnyPlayerContainsAnyCard(c,Player_ID);
        
        if (AnyPlayerContainsCardMindi)
        {
            bool MindiInRunninghandi = CheckMindiInRunningUttar(CardInRunningUtter);

            if (MindiInRunninghandi)
            {
                if (highestIndex == 1)
                {
                    // Partner winning with tag 13: the mindi card goes only when TotalAekka[c] has
                    // at most one entry. Otherwise PickD stays null and the smallest card of c is
                    // played.
                    if (HighestCard.tag == "13")
                    {
                        if (TotalAekka[c].Count <= 1)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                        }
                    }
                    else
                    {
                        // Partner winning with a lower card: try above limit 13, so the trick is
                        // overtaken only by that card.
                        PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                    }
                }
                else
                {
                    // Opponent winning: try above 13 first. If nothing is found, two or more
                    // TotalAekka[c] entries lead to the mindi card. Fewer lead to an attempt to
                    // beat the winning tag.
                    PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                    if (PickD == null)
                    {
                        if (TotalAekka[c].Count >= 2)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);                            
                        }
                        else
                        {
                            PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                        }
                    }
                }
            }
            else
            {
                if (highestIndex == 1 && HighestCard.tag == "13")
                {
                    // Counts 0 and 2 give the mindi card. A count of 1, or more than 2, falls to
                    // beating tag 13, which normally finds nothing and ends on the smallest card.
                    if (TotalAekka[c].Count == 0 || TotalAekka[c].Count == 2)
                    {
                        PickD = PickTheMindiFromTheUttar(c, Player_ID);
                    }
                    else
                    {
                        PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                    }
                }
                else
                {
                    // Any other case, including the partner winning with a card below 13, tries to
                    // beat the winning tag.
                    PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                }
            }


            // Follow-suit fallback: the smallest card of c.
            if (PickD == null)
                PickD = PickTheSmallestCardFromAnyUttar(c, Player_ID);
        }
        else
        {
            // Raised first so game state shows the trump in force before either mode picks its
            // card.
            HakamPadi = true;

            // Mode 0: the hidden trump is revealed, shown to all players, and the card is then
            // picked from the trump via PickCardFromHakam.
            if (Global.Gm_Mode == 0)
            {
                HideHakamPadi = true;
                SettheHakamOpenAnimation();
                SetHakamToAllPlayers();
                PickD = PickCardFromHakam(Player_ID);
            }
            else
            {
                // Mode 1: the card this seat plays becomes Hakam itself. Its first character is
                // then the trump suit that every after-trump picker reads through Hakam.name[0].
                PickD = PickCardToSetKatteHakam(Player_ID);
                Hakam = PickD;
                SetHakamToAllPlayers();
            }
            
        }
        
        return PickD;
    }

    /// <summary>
    /// Picks the fourth card after the trump is known, with highestIndex 1 as the partner's
    /// position. Unlike the third-seat version, several branches also depend on Global.Gm_Mode: in
    /// mode 1, CheckHakamPLayerID(Player_ID, 1) can make the seat give its mindi card to the
    /// partner. Follow-suit branches end on the smallest card of c, out-of-suit ones on the
    /// smallest hidden card, then a random card.
    /// </summary>
    public GameObject PickTheForthCardAfterHakam(char c, int Player_ID, GameObject HighestCard)
    {
        GameObject PickD = null;       
        bool AnyPlayerContainsCardMindi = CheckAnyPlayerContainsAnyCard(c,Player_ID);
        bool MindiInRunninghandi = CheckMindiInRunningUttar(CardInRunningUtter);
        
        if (AnyPlayerContainsCardMindi)
        {
            if (MindiInRunninghandi)
            {
                if (c == Hakam.name[0])
                {
                    if (highestIndex == 1)
                    {
                        // Mode 0 gives the mindi card only on the partner's tag 13 with at most
                        // one TotalAekka[c] entry. Mode 1 also gives it whenever
                        // CheckHakamPLayerID reports true, whatever the partner's card.
                        if (Global.Gm_Mode == 0)
                        {
                            if (HighestCard.tag == "13" && TotalAekka[c].Count <= 1)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            }
                        }
                        else
                        {
                            bool ispartnerHavingKatte = CheckHakamPLayerID(Player_ID, 1);
                            if (ispartnerHavingKatte)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            }
                            else if (HighestCard.tag == "13" && TotalAekka[c].Count <= 1)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            }
                        }
                    }
                    else
                    {
                        // Opponent winning a trump lead: mode 0 only tries to beat the winning
                        // tag. Mode 1 gives the mindi card when CheckHakamPLayerID is true and the
                        // winner is not tag 13, then falls back to beating the winning tag.
                        if (Global.Gm_Mode == 0)
                        {
                            PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                        }
                        else
                        {
                            bool ispartnerHavingKatte = CheckHakamPLayerID(Player_ID, 1);
                            if (ispartnerHavingKatte)
                            {
                                if (HighestCard.tag != "13")
                                {
                                    PickD = PickTheMindiFromTheUttar(c, Player_ID);
                                    if (PickD == null)
                                    {
                                        PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (highestIndex == 1)
                    {
                        // Partner winning a plain suit: mindi card if a partner still to play is
                        // out of suit c. Otherwise the smallest card on tag 13, or a card above 13
                        // on anything lower.
                        bool KapatInUttar = FindKapatInUttar(Player_ID, 1, c);
                        if (KapatInUttar)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                        }
                        else if(HighestCard.tag == "13")
                        {
                            PickD = PickTheSmallestCardFromAnyUttar(c, Player_ID);
                        }
                        else
                        {
                            PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                        }
                    }
                    else
                    {
                        if (HighestCard.name[0] == Hakam.name[0])
                        {
                            // Trumped with tag 13: nothing beats it, so the smallest card of c is
                            // played.
                            if (HighestCard.tag == "13")
                            {
                                PickD = PickTheSmallestCardFromAnyUttar(c, Player_ID);
                            }
                            else
                            {
                                bool ispartnerHavingKatte = CheckHakamPLayerID(Player_ID, 1);
                                if (ispartnerHavingKatte)
                                {
                                    PickD = PickTheMindiFromTheUttar(c, Player_ID);
                                }
                            }
                        }
                        else
                        {
                            // Opponent winning in the plain suit: the mindi card first when a
                            // partner still to play is out of suit, else an attempt to beat the
                            // winning tag.
                            bool KapatInUttar = FindKapatInUttar(Player_ID, 1, c);
                            if (KapatInUttar)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                                if (PickD == null)
                                {
                                    PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                                }
                            }
                            else
                            {
                                PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                            }
                        }
                    }
                }
            }
            else
            {
                if (c == Hakam.name[0])
                {
                    if (highestIndex == 1)
                    {
                        // Two separate ifs: in mode 1 a true CheckHakamPLayerID replaces any pick
                        // from the first test with the same mindi call. A false one leaves the
                        // first result.
                        if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                        }
                        if (Global.Gm_Mode == 1)
                        {
                            bool ispartnerHavingKatte = CheckHakamPLayerID(Player_ID, 1);
                            if (ispartnerHavingKatte)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            }

                        }

                    }
                    else
                    {
                        // Tags up to 12 exclude only tag 13. CheckPlayerContainHakam reads the
                        // Kapat flag of the seat two on.
                        if (int.Parse(HighestCard.tag) <= 12)
                        {
                            bool ispartnerHavingKatte = CheckPlayerContainHakam(Player_ID, 1);
                            if (ispartnerHavingKatte)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            }
                        }
                        // Mode 1 and not tag 13: a true CheckHakamPLayerID overrides the pick
                        // above with the mindi card again.
                        if (HighestCard.tag != "13" && Global.Gm_Mode == 1)
                        {
                            bool ispartnerHavingKatte = CheckHakamPLayerID(Player_ID, 1);
                            if (ispartnerHavingKatte)
                            {
                                PickD = PickTheMindiFromTheUttar(c, Player_ID);
                            }
                        }
                    }
                }
                else
                {
                    if (highestIndex == 1)
                    {
                        // Partner winning a plain suit without a mindi card in the trick: the
                        // mindi card only if a partner still to play is out of suit c. Otherwise
                        // the smallest card is played.
                        bool KapatInUttar = FindKapatInUttar(Player_ID, 1, c);
                        if (KapatInUttar)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                        }
                    }
                    else
                    {
                        bool KapatInUttar = FindKapatInUttar(Player_ID, 1, c);
                        if (KapatInUttar)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                        }
                        else if (HighestCard.name[0] != Hakam.name[0])
                        {
                            PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                        }
                    }
                }
            }

            // Follow-suit fallback: the smallest card of c.
            if (PickD == null)
                PickD = PickTheSmallestCardFromAnyUttar(c, Player_ID);
        }
        else
        {
            if (MindiInRunninghandi)
            {

                if (c == Hakam.name[0])
                {
                    if (highestIndex == 1)
                    {
                        // Out of suit on a trump lead: the two ifs work as at the follow-suit
                        // trump lead, but they pick from hidden cards via PickMindiForHideUttar.
                        if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
                        {
                            PickD = PickMindiForHideUttar(Player_ID);
                        }
                        if (Global.Gm_Mode == 1)
                        {
                            bool ispartnerHavingKatte = CheckHakamPLayerID(Player_ID, 1);
                            if (ispartnerHavingKatte)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                            }

                        }

                    }
                    else
                    {
                        // Opponent winning a trump lead: only mode 1 with a true
                        // CheckHakamPLayerID gives a pick. All other cases end on the smallest
                        // hidden card.
                        if (Global.Gm_Mode == 1)
                        {
                            bool ispartnerHavingKatte = CheckHakamPLayerID(Player_ID, 1);
                            if (ispartnerHavingKatte)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                            }
                        }

                    }
                }
                else
                {
                    bool HakamInOthers = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);
                    if (highestIndex == 1)
                    {
                        // At the fourth seat EnemyKapat is checked with a count of 1.
                        bool EnemyKapat = FindEnymyKapatInUttar(Player_ID, 1,c);

                        // Partner winning and trumps still with others: with an enemy out of suit,
                        // a trump above 10. Without one, the trump mindi card, then the hidden
                        // mindi card. When no trumps remain with others, nothing is picked here.
                        if (EnemyKapat && HakamInOthers)
                        {
                            PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
                        }
                        else if (!EnemyKapat && HakamInOthers)
                        {
                            PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                            if (PickD == null)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                            }
                        }

                    }
                    else
                    {
                        bool EnemyKapat = FindEnymyKapatInUttar(Player_ID, 1, c);
                        bool KapatInUttar = FindKapatInUttar(Player_ID, 1, c);
                        

                        // From here the opponent-winning rules match the third seat's out-of-suit
                        // branch. Overtrumping when the winning trump is tag 10 or higher tries
                        // only a card above that tag.
                        if (HighestCard.name[0] == Hakam.name[0] && HakamInOthers)
                        {
                            if (int.Parse(HighestCard.tag) < 10 && !EnemyKapat)
                            {
                                PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                if (PickD == null)
                                {
                                    PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
                                }
                            }
                            else
                            {
                                PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
                            }
                        }
                        else if (HighestCard.name[0] == Hakam.name[0] && !HakamInOthers)
                        {
                            if (KapatInUttar)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                                if (PickD == null)
                                {
                                    PickD = PickSmallestHideCard(Player_ID);
                                }
                            }
                            else
                            {
                                PickD = PickSmallestHideCard(Player_ID);
                            }
                        }
                        else
                        {
                            if (HakamInOthers)
                            {
                                if (EnemyKapat)
                                {
                                    // As at the third seat, a tag "9" smallest trump is cleared so
                                    // the smallest hidden card is played instead.
                                    PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
                                    if (PickD == null)
                                    {
                                        PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                        if (PickD.tag == "9")
                                        {
                                            PickD = null;
                                        }
                                    }
                                }
                                else
                                {
                                    PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                    if (PickD == null)
                                    {
                                        PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                    }
                                }
                            }
                            else
                            {
                                if (KapatInUttar)
                                {
                                    PickD = PickMindiForHideUttar(Player_ID);
                                    if (PickD == null)
                                    {
                                        PickD = PickSmallestHideCard(Player_ID);
                                    }
                                }
                                else
                                {
                                    PickD = PickSmallestHideCard(Player_ID);
                                }
                            }
                        }
                    }
                }
            }
            else
            {

                // No mindi card in the trick and out of suit: the trump-lead rules match the
                // mindi-in-trick branch above.
                if (c == Hakam.name[0])
                {
                    if (highestIndex == 1)
                    {
                        if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
                        {
                            PickD = PickMindiForHideUttar(Player_ID);
                        }
                        if (Global.Gm_Mode == 1)
                        {
                            bool ispartnerHavingKatte = CheckHakamPLayerID(Player_ID, 1);
                            if (ispartnerHavingKatte)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                            }

                        }

                    }
                    else
                    {
                        if (Global.Gm_Mode == 1)
                        {
                            bool ispartnerHavingKatte = CheckHakamPLayerID(Player_ID, 1);
                            if (ispartnerHavingKatte)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                            }
                        }

                    }

                }
                else
                {
                    bool HakamInOthers = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);

                    if (highestIndex == 1)
                    {
                        bool EnemyKapat = FindEnymyKapatInUttar(Player_ID, 1,c);

                        // Partner winning: trump above 10 only when an enemy is out of suit and
                        // trumps remain with others. If the partner already trumped, that trump
                        // must also be below tag 10.
                        if (HighestCard.name[0] == Hakam.name[0])
                        {
                            if (HakamInOthers && int.Parse(HighestCard.tag) < 10 && EnemyKapat)
                            {
                                PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
                            }
                        }
                        else
                        {
                            if (HakamInOthers && EnemyKapat)
                            {
                                PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
                            }
                        }
                    }
                    else
                    {
                        // Opponent winning with no mindi card in the trick: same rules as the
                        // mindi-in-trick branch above.
                        bool EnemyKapat = FindEnymyKapatInUttar(Player_ID, 1, c);
                        bool KapatInUttar = FindKapatInUttar(Player_ID, 1, c);
                        if (HighestCard.name[0] == Hakam.name[0] && HakamInOthers)
                        {
                            if (int.Parse(HighestCard.tag) < 10 && !EnemyKapat)
                            {
                                PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                if (PickD == null)
                                {
                                    PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
                                }
                            }
                            else
                            {
                                PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
                            }
                        }
                        else if (HighestCard.name[0] == Hakam.name[0] && !HakamInOthers)
                        {
                            if (KapatInUttar)
                            {
                                PickD = PickMindiForHideUttar(Player_ID);
                                if (PickD == null)
                                {
                                    PickD = PickSmallestHideCard(Player_ID);
                                }
                            }
                            else
                            {
                                PickD = PickSmallestHideCard(Player_ID);
                            }
                        }
                        else
                        {
                            if (HakamInOthers)
                            {
                                if (EnemyKapat)
                                {
                                    PickD = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
                                    if (PickD == null)
                                    {
                                        PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                        if (PickD.tag == "9")
                                        {
                                            PickD = null;
                                        }
                                    }
                                }
                                else
                                {
                                    PickD = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
                                    if (PickD == null)
                                    {
                                        PickD = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
                                    }
                                }
                            }
                            else
                            {
                                if (KapatInUttar)
                                {
                                    PickD = PickMindiForHideUttar(Player_ID);
                                    if (PickD == null)
                                    {
                                        PickD = PickSmallestHideCard(Player_ID);
                                    }
                                }
                                else
                                {
                                    PickD = PickSmallestHideCard(Player_ID);
                                }
                            }
                        }


                    }
                }

            }
            

            // Out-of-suit fallback: the smallest hidden card.
            if (PickD == null)
                PickD = PickSmallestHideCard(Player_ID);
        }

        // Random last resort. Range's exclusive upper bound keeps the index inside the hand, which
        // must not be empty.
        if (PickD == null)
            PickD = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(UnityEngine.Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
        
        return PickD;
    }

    /// <summary>
    /// Returns a seat's Kapat flag. CheckCount 1 reads the seat two on; for example, Player_ID 3 of
    /// 4 gives 5 - 4 = 1. CheckCount 2 reads the seat four on, and that second assignment replaces
    /// the first result rather than combining with it. Any other count returns false.
    /// </summary>
    public bool CheckPlayerContainHakam(int Player_ID,int CheckCount)
    {
        int FirstPlayer = Player_ID + 2;
        bool isContains = false;
        if (CheckCount == 1 || CheckCount == 2)
        {
            if (FirstPlayer >= MaxPlayer)
                FirstPlayer = FirstPlayer - MaxPlayer;

            isContains = AllLobbyPlayers[FirstPlayer].Kapat;
        }
        if (CheckCount == 2)
        {
            FirstPlayer = FirstPlayer + 2;
            if (FirstPlayer >= MaxPlayer)
                FirstPlayer = FirstPlayer - MaxPlayer;

            isContains = AllLobbyPlayers[FirstPlayer].Kapat;
        }

        return isContains;
    }


    /// <summary>
    /// True when a partner still to play in this trick is known to be out of suit c (its
    /// HakamUttar lists c, or c is its KapatUttar). CheckCount 1 checks the seat two on; at six
    /// players, CheckCount 2 also checks the seat four on.
    /// </summary>
    public bool FindKapatInUttar(int Player_ID, int CheckCount, char c)
    {
        bool isKapat = false;
        // Seats that still have to play after this one. For example, MaxPlayer 6 with one card
        // down gives 6 - 1 - 1 = 4, so offsets 2 and 4 both count. With four cards down it gives
        // 1, and no partner counts.
        int StillToPlay = MaxPlayer - CardInRunningUtter.Count - 1;
        for (int offset = 2; offset <= 4; offset = offset + 2)
        {
            // Offset 4 is only looked at for six players with CheckCount 2. Otherwise the loop
            // stops after the seat two on.
            if (offset == 4 && (MaxPlayer != 6 || CheckCount != 2))
            {
                break;
            }
            int Partner_ID = Player_ID + offset;
            // One subtraction is enough to wrap because Player_ID is below MaxPlayer and the
            // offset is at most 4.
            if (Partner_ID >= MaxPlayer)
                Partner_ID = Partner_ID - MaxPlayer;

            // Partners who already played are skipped by the offset test, so only a partner yet to
            // play can make the result true.
            if (offset <= StillToPlay && (AllLobbyPlayers[Partner_ID].HakamUttar.Contains(c) || AllLobbyPlayers[Partner_ID].KapatUttar == c))
            {
                isKapat = true;
            }
        }
        return isKapat;
    }

    /// <summary>
    /// Picks the fifth card of a six-seat trick before the trump is known. Both highestIndex 0 and
    /// 2 are treated as partners winning. It follows the fourth-seat before-trump rules, with limit
    /// 10 used on lower cards. When out of suit it sets the trump in the same two Gm_Mode ways.
    /// Unlike the fourth-seat version, it ends with a random card if nothing was picked.
    /// </summary>
    public GameObject PickTheFifthCardBeforeHakam(char c, int Player_ID, GameObject HighestCard)
    {
        GameObject PickD = null;
       
        bool AnyPlayerContainsCardMindi = CheckAnyPlayerContainsAnyCard(c,Player_ID);
        if (AnyPlayerContainsCardMindi)
        {
            bool MindiInRunninghandi = CheckMindiInRunningUttar(CardInRunningUtter);

            if (MindiInRunninghandi)
            {
                if (highestIndex == 0 || highestIndex == 2)
                {
                    // A partner's tag 13 gets the mindi card only when TotalAekka[c] is empty.
                    if (HighestCard.tag == "13")
                    {
                        if (TotalAekka[c].Count == 0)
                        {
                            PickD = PickTheMindiFromTheUttar(c, Player_ID);
                        }
                    }
                    else
                    {
                        // Partner winning with a lower card: try above 13. If none is held and the
                        // partner's tag is below 10, play the highest card of c without comparing
                        // it with the partner's card.
                        PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                        if (PickD == null && int.Parse(HighestCard.tag) < 10)
                        {
                            PickD = PickTheHighestCardFromAnyUttar(c, Player_ID);
                        }
                    }
                }
                else
                {
                    // Opponent winning: above 13 first, then the highest card of c. That card is
                    // kept only if it beats the winner; otherwise it is cleared and the smallest
                    // card follows.
                    PickD = PickTheHighestCardthanMindi(c, Player_ID, 13);
                    if (PickD == null)
                    {
                        PickD = PickTheHighestCardFromAnyUttar(c, Player_ID);
                        if (int.Parse(PickD.tag) < int.Parse(HighestCard.tag))
                        {
                            PickD = null;
                        }
                    }
                }
            }
            else
            {
                if (highestIndex == 0 || highestIndex == 2)
                {

                    // No mindi card in the trick and a partner winning: mindi card on tag 13 with
                    // at most one TotalAekka[c] entry. Below tag 10, a card above 10. Tags 10 to
                    // 12 fall to the smallest card.
                    if (HighestCard.tag == "13" && TotalAekka[c].Count <= 1)
                    {
                        PickD = PickTheMindiFromTheUttar(c, Player_ID);
                    }
                    else if (int.Parse(HighestCard.tag) < 10)
                    {
                        PickD = PickTheHighestCardthanMindi(c, Player_ID, 10);
                    }
                }
                else
                {
                    // Opponent winning: against a card below 10 the target is still above 10 (e.g.
                    // a winning 7 needs 11 or more). Otherwise it must beat the winning tag.
                    if (int.Parse(HighestCard.tag) < 10)
                    {
                        PickD = PickTheHighestCardthanMindi(c, Player_ID, 10);
                    }
                    else
                    {
                        PickD = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
                    }
                }
            }


            // Follow-suit fallback: the smallest card of c.
            if (PickD == null)
                PickD = PickTheSmallestCardFromAnyUttar(c, Player_ID);
        }
        else
        {
            // Same trump setting as the fourth seat: HakamPadi first, then mode 0 reveals the
            // hidden trump and mode 1 makes the played card the trump.
            HakamPadi = true;

            if (Global.Gm_Mode == 0)
            {
                HideHakamPadi = true;
                SettheHakamOpenAnimation();
                SetHakamToAllPlayers();
                PickD = PickCardFromHakam(Player_ID);
            }
            else
            {
                PickD = PickCardToSetKatteHakam(Player_ID);
                Hakam = PickD;
                SetHakamToAllPlayers();
            }
        }

        // Covers a null from the trump-setting helpers as well. It assumes the hand still holds a
        // card.
        if (PickD == null)
            PickD = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(UnityEngine.Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
        
        return PickD;
    }
}
