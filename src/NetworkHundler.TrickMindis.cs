/*
 * Settles one finished trick: it decides which of two team records gets the trick by comparing the
 * parity of the incoming seat index with this client's own PlayerIndex, then walks the cards on
 * the table once, counting and tallying those tagged "9" per letter while starting each card's
 * exit animation. After the loop it bumps the team's trick and tag totals, and, when at least one
 * tagged card was taken, plays a sound and switches on badge images for that side. All score and
 * UI changes happen synchronously, and only then is HideTheCardOfCardInRunningUttar started with
 * the count, the seat index and the list of letter codes seen.
 */
using UnityEngine;
using UnityEngine.UI;
using ExitGames.Client.Photon;
using System.Collections;
using System.Collections.Generic;
public partial class NetworkHundler : MonoBehaviour
{
    /// <summary>
    /// Ends a trick for whichever seat won it. It counts the tens and credits them to one team,
    /// starts each played card's fly-off animation, updates trick totals, and then hands off to a
    /// coroutine to finish hiding the cards. It runs on every client through the UttarAnim RPC, so
    /// every client computes the team from its own PlayerIndex.
    /// </summary>
    public void RpcHide_RunningCard_rpc(int index)
    {
        // Number of cards tagged "9" in this trick; it is added to the winning team's TotalMindi,
        // decides whether the sound and badges fire, and is passed to the coroutine at the end.
        int cardMindi = 0;
        // Letter codes of the tagged cards, each stored at most once and in order of first
        // appearance, so a trick holding two 'c' cards and one 'k' card yields [1, 0], never [1,
        // 1, 0].
        List<int> NameIndex = new List<int>();
        // Whether the trick goes to team[0] or team[1] depends on whether index and PlayerIndex
        // share parity: index 3 with PlayerIndex 1 (both odd) credits team[0], index 3 with
        // PlayerIndex 2 credits team[1], and index 4 with PlayerIndex 1 also credits team[1].
        if (index % 2 != 0)
        {
            // Odd index with odd PlayerIndex, so the parities match and the trick is credited to
            // team[0], animated with the un-prefixed clips.
            if (PlayerIndex % 2 != 0)
            {
                // A single pass both scores and animates each card, so every card on the table
                // gets a clip whether or not it carries the tag.
                for (int i = 0; i < CardInRunningUtter.Count; i++)
                {
                    // Tag test is an exact string comparison; cards with any other tag skip the
                    // tally and only reach the animation code below.
                    if (CardInRunningUtter[i].tag == "9")
                    {
                        cardMindi++;
                        // The first character of the card's GameObject name picks the per-letter
                        // counter and the code stored in NameIndex: 'c' gives 1, 'k' gives 0, 'f'
                        // gives 3, and any other first letter falls through to the last branch
                        // with code 2. Reading name[0] assumes the name is non-empty.
                        if (CardInRunningUtter[i].name[0] == 'c')
                        {
                            team[0].ChattiMindi += 1;
                            // Contains check keeps each code unique even when several tagged cards
                            // share a first letter; the counter above still increases once per
                            // card.
                            if (!NameIndex.Contains(1))
                            {
                                NameIndex.Add(1);
                            }
                        }
                        else if (CardInRunningUtter[i].name[0] == 'k')
                        {
                            // 'k' increments KaliMindi and records code 0.
                            team[0].KaliMindi += 1;
                            if (!NameIndex.Contains(0))
                            {
                                NameIndex.Add(0);
                            }
                        }
                        else if (CardInRunningUtter[i].name[0] == 'f')
                        {
                            // 'f' increments FaliMindi and records code 3.
                            team[0].FaliMindi += 1;
                            if (!NameIndex.Contains(3))
                            {
                                NameIndex.Add(3);
                            }
                        }
                        else
                        {
                            // Catch-all: anything not starting with 'c', 'k' or 'f' is counted as
                            // LaliMindi with code 2.
                            team[0].LaliMindi += 1;
                            if (!NameIndex.Contains(2))
                            {
                                NameIndex.Add(2);
                            }
                        }
                    }
                    // Exactly 4 uses the four-direction clip set; every other MaxPlayer value
                    // takes the six-direction set in the else branch.
                    if (MaxPlayer == 4)
                    {
                        // Animator is switched on just before Play so the clip runs from this
                        // call.
                        CardInRunningUtter[i].GetComponent<Animator>().enabled = true;
                        // Card rotation around z tells which seat it was played from; Unity's
                        // Quaternion equality tolerates tiny float differences, so a card rotated
                        // to exactly 90, 0 or -90 degrees matches its case.
                        if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 90f))
                        {
                            // Layer -1 plays the first state with this name, and normalized time 0
                            // restarts the clip from its beginning even if it ran before.
                            CardInRunningUtter[i].GetComponent<Animator>().Play("LeftCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 0f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("UpCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -90f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("RightCardsInRunningUttar", -1, 0f);
                        }
                        else
                        {
                            // Any rotation not matched above, such as 180 degrees, gets the Down
                            // clip, so every card is given some animation.
                            CardInRunningUtter[i].GetComponent<Animator>().Play("DownCardsInrunningUttar", -1, 0f);
                        }
                    }
                    else
                    {
                        // Six-seat layout: cards sit at multiples of 60 degrees, giving five named
                        // angles plus the fallback.
                        CardInRunningUtter[i].GetComponent<Animator>().enabled = true;
                        // +120 and +60 are the two left-hand seats; -60 and -120 mirror them on
                        // the right.
                        if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 120f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6LeftInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 60f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6LeftupInRunningUttar", -1, 0f);

                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 0f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("UpCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -60f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6RightupInRunningUttar", -1, 0f);

                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -120f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6RightInRunningUttar", -1, 0f);
                        }
                        else
                        {
                            // Unmatched rotations, including 180 degrees, use the same Down clip
                            // as the four-seat layout.
                            CardInRunningUtter[i].GetComponent<Animator>().Play("DownCardsInrunningUttar", -1, 0f);
                        }
                    }
                }
                // Trick count rises by one on every call, even when no tagged card was present or
                // the table list is empty.
                team[0].TotalHand += 1;
                // Total grows by the whole count, e.g. two tagged cards add 2.
                team[0].TotalMindi += cardMindi;
                // Sound and badges only appear when at least one tagged card was captured.
                if (cardMindi > 0)
                {
                    // Audio plays only when Sound is exactly 1.
                    if (Sound == 1)
                    {
                        GetMindi.Play();
                    }
                    if (MaxPlayer == 4)
                    {
                        // Child index 3 of the seat object is expected to hold an Image; the badge
                        // is turned on here and nothing in this method turns it off again.
                        Players4[1].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        MyTaj.gameObject.SetActive(true);
                    }
                    else
                    {
                        // In six-seat play, seats 1 and 3 of Players6 plus MyTaj are lit for
                        // team[0].
                        Players6[1].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        Players6[3].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        MyTaj.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                // Odd index with even PlayerIndex: parities differ, so team[1] is credited and the
                // E-prefixed clips are used.
                for (int i = 0; i < CardInRunningUtter.Count; i++)
                {
                    // Tallying here mirrors the team[0] branch, with the same letter-to-code
                    // mapping and de-duplication, but it writes to team[1].
                    if (CardInRunningUtter[i].tag == "9")
                    {
                        cardMindi++;
                        if (CardInRunningUtter[i].name[0] == 'c')
                        {
                            team[1].ChattiMindi += 1;
                            if (!NameIndex.Contains(1))
                            {
                                NameIndex.Add(1);
                            }
                        }
                        else if (CardInRunningUtter[i].name[0] == 'k')
                        {
                            team[1].KaliMindi += 1;
                            if (!NameIndex.Contains(0))
                            {
                                NameIndex.Add(0);
                            }
                        }
                        else if (CardInRunningUtter[i].name[0] == 'f')
                        {
                            team[1].FaliMindi += 1;
                            if (!NameIndex.Contains(3))
                            {
                                NameIndex.Add(3);
                            }
                        }
                        else
                        {
                            team[1].LaliMindi += 1;
                            if (!NameIndex.Contains(2))
                            {
                                NameIndex.Add(2);
                            }
                        }
                    }
                    // Same rotation-to-direction mapping as before, with the E-prefixed clip
                    // names.
                    if (MaxPlayer == 4)
                    {
                        CardInRunningUtter[i].GetComponent<Animator>().enabled = true;
                        if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 90f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("ELeftCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 0f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("EUpCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -90f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("ERightCardsInRunningUttar", -1, 0f);
                        }
                        else
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("EDownCardsInrunningUttar", -1, 0f);
                        }
                    }
                    else
                    {
                        CardInRunningUtter[i].GetComponent<Animator>().enabled = true;
                        if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 120f))
                        {
                            // Six-seat E variants follow the same angle order: +120, +60, 0, -60,
                            // -120, then the fallback.
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6ELeftInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 60f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6ELeftUpInRunningUttar", -1, 0f);

                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 0f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("EUpCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -60f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6ERightUpInRunningUttar", -1, 0f);

                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -120f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6ERightInRunninguttar", -1, 0f);
                        }
                        else
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("EDownCardsInrunningUttar", -1, 0f);
                        }
                    }
                }
                // team[1] gets the trick and the tagged-card count, again regardless of whether
                // the count is zero.
                team[1].TotalHand += 1;
                team[1].TotalMindi += cardMindi;
                // Credit to team[1] plays EnymyGetMindi instead of GetMindi.
                if (cardMindi > 0)
                {
                    if (Sound == 1)
                    {
                        EnymyGetMindi.Play();
                    }
                    if (MaxPlayer == 4)
                    {
                        // Four-seat play lights seats 0 and 2 for team[1], without touching MyTaj.
                        Players4[0].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        Players4[2].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                    }
                    else
                    {
                        // Six-seat play lights seats 0, 2 and 4 for team[1].
                        Players6[0].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        Players6[2].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        Players6[4].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            // Even index: an even PlayerIndex matches parity and credits team[0]; an odd one falls
            // to the else branch and credits team[1].
            if (PlayerIndex % 2 == 0)
            {
                // Body repeats the odd-index team[0] branch step for step, so a change to scoring
                // or clip choice has to be made in all four loops to keep them in step.
                for (int i = 0; i < CardInRunningUtter.Count; i++)
                {
                    if (CardInRunningUtter[i].tag == "9")
                    {
                        cardMindi++;
                        if (CardInRunningUtter[i].name[0] == 'c')
                        {
                            team[0].ChattiMindi += 1;
                            if (!NameIndex.Contains(1))
                            {
                                NameIndex.Add(1);
                            }
                        }
                        else if (CardInRunningUtter[i].name[0] == 'k')
                        {
                            team[0].KaliMindi += 1;
                            if (!NameIndex.Contains(0))
                            {
                                NameIndex.Add(0);
                            }
                        }
                        else if (CardInRunningUtter[i].name[0] == 'f')
                        {
                            team[0].FaliMindi += 1;
                            if (!NameIndex.Contains(3))
                            {
                                NameIndex.Add(3);
                            }
                        }
                        else
                        {
                            team[0].LaliMindi += 1;
                            if (!NameIndex.Contains(2))
                            {
                                NameIndex.Add(2);
                            }
                        }
                    }
                    // Same four-seat rotation test with the un-prefixed clips used for team[0].
                    if (MaxPlayer == 4)
                    {
                        CardInRunningUtter[i].GetComponent<Animator>().enabled = true;
                        if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 90f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("LeftCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 0f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("UpCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -90f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("RightCardsInRunningUttar", -1, 0f);
                        }
                        else
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("DownCardsInrunningUttar", -1, 0f);
                        }
                    }
                    else
                    {
                        CardInRunningUtter[i].GetComponent<Animator>().enabled = true;
                        if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 120f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6LeftInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 60f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6LeftupInRunningUttar", -1, 0f);

                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 0f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("UpCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -60f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6RightupInRunningUttar", -1, 0f);

                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -120f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6RightInRunningUttar", -1, 0f);
                        }
                        else
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("DownCardsInrunningUttar", -1, 0f);
                        }
                    }
                }
                // Identical bookkeeping to the other team[0] branch: one trick plus the
                // tagged-card count.
                team[0].TotalHand += 1;
                team[0].TotalMindi += cardMindi;
                // Same sound and seat 1 badge plus MyTaj as the odd-index team[0] case.
                if (cardMindi > 0)
                {
                    if (Sound == 1)
                    {
                        GetMindi.Play();
                    }
                    if (MaxPlayer == 4)
                    {
                        Players4[1].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        MyTaj.gameObject.SetActive(true);
                    }
                    else
                    {
                        Players6[1].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        Players6[3].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        MyTaj.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                // Even index, odd PlayerIndex: credited to team[1] with E-prefixed clips, matching
                // the odd-index team[1] branch.
                for (int i = 0; i < CardInRunningUtter.Count; i++)
                {
                    if (CardInRunningUtter[i].tag == "9")
                    {
                        cardMindi++;
                        if (CardInRunningUtter[i].name[0] == 'c')
                        {
                            team[1].ChattiMindi += 1;
                            if (!NameIndex.Contains(1))
                            {
                                NameIndex.Add(1);
                            }
                        }
                        else if (CardInRunningUtter[i].name[0] == 'k')
                        {
                            team[1].KaliMindi += 1;
                            if (!NameIndex.Contains(0))
                            {
                                NameIndex.Add(0);
                            }
                        }
                        else if (CardInRunningUtter[i].name[0] == 'f')
                        {
                            team[1].FaliMindi += 1;
                            if (!NameIndex.Contains(3))
                            {
                                NameIndex.Add(3);
                            }
                        }
                        else
                        {
                            team[1].LaliMindi += 1;
                            if (!NameIndex.Contains(2))
                            {
                                NameIndex.Add(2);
                            }
                        }
                    }
                    // Four-seat E clips chosen by the same 90, 0, -90 and fallback rotation
                    // checks.
                    if (MaxPlayer == 4)
                    {
                        CardInRunningUtter[i].GetComponent<Animator>().enabled = true;
                        if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 90f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("ELeftCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 0f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("EUpCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -90f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("ERightCardsInRunningUttar", -1, 0f);
                        }
                        else
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("EDownCardsInrunningUttar", -1, 0f);
                        }
                    }
                    else
                    {
                        CardInRunningUtter[i].GetComponent<Animator>().enabled = true;
                        if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 120f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6ELeftInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 60f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6ELeftUpInRunningUttar", -1, 0f);

                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, 0f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("EUpCardsInRunningUttar", -1, 0f);
                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -60f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6ERightUpInRunningUttar", -1, 0f);

                        }
                        else if (CardInRunningUtter[i].transform.rotation == Quaternion.Euler(0f, 0f, -120f))
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("Card6ERightInRunninguttar", -1, 0f);
                        }
                        else
                        {
                            CardInRunningUtter[i].GetComponent<Animator>().Play("EDownCardsInrunningUttar", -1, 0f);
                        }
                    }

                }
                // team[1] totals updated once per trick after all cards have been looked at.
                team[1].TotalHand += 1;
                team[1].TotalMindi += cardMindi;
                // Only a non-zero count triggers the team[1] sound and badge images.
                if (cardMindi > 0)
                {
                    if (Sound == 1)
                    {
                        EnymyGetMindi.Play();
                    }
                    if (MaxPlayer == 4)
                    {
                        // Seats 0 and 2 are lit in the four-seat layout.
                        Players4[0].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        Players4[2].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                    }
                    else
                    {
                        // Seats 0, 2 and 4 are lit in the six-seat layout.
                        Players6[0].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        Players6[2].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                        Players6[4].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                    }

                }

            }
        }
        // Started last so the coroutine receives the final count and the complete letter-code
        // list, and the exit animations have already begun. Index is passed on unchanged; with an
        // empty table it still runs with a count of 0 and an empty list.
        StartCoroutine(HideTheCardOfCardInRunningUttar(cardMindi, index, NameIndex));
    }
}
