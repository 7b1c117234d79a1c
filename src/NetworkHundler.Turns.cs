/*
 * Drives turn order within a round of a networked card game. Each played card goes into
 * CardInRunningUtter, and SetTheNextUttar either ends the round once every seat has played or
 * moves the turn to the next seat. When it moves the turn, it restricts that seat's cards by the
 * led suit (the first character of a card's name) and by the Hakam state. AI seats play through
 * HundleTheCardsPlayOfAIPlayear, which picks with helper routines chosen by seat position in the
 * round, and the master client broadcasts the pick so every client adds and animates the same
 * card. Ranks are compared by reading each card's tag as an integer, and a finished round waits,
 * raises TotalUtter and has the master broadcast UttarAnim.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class NetworkHundler : MonoBehaviour
{
    /// <summary>
    /// Expects the card just played to be in CardInRunningUtter already. A full list ends the
    /// round; otherwise the else branch reads CardInRunningUtter[0] as the lead card.
    /// </summary>
    public void SetTheNextUttar()
    {
        // A list as long as MaxPlayer means every seat has played this round.
        if (CardInRunningUtter.Count == MaxPlayer)
        {
            // The winning seat leads the next round, so it becomes both firstUttarindex and
            // RunningPlayearId before the delayed hide starts.
            int NextUttarIndex = CheckHighestCardInRunningUtter();
            firstUttarindex = NextUttarIndex;
            RunningPlayearId = NextUttarIndex;

            StartCoroutine(HideRunningCard(NextUttarIndex));
        }
        else
        {
            // Seats advance cyclically: with MaxPlayer 4, seat 3 gives 4, which wraps to 0.
            int value = RunningPlayearId + 1;

            if (value > MaxPlayer - 1)
            {
                value = 0;
            }
            RunningPlayearId = value;

            // Only the master sends the turn and timer RPCs, so each client receives them once;
            // the hand handling below runs on every client that reaches this point.
            if (PhotonNetwork.player.IsMasterClient)
            {
              
                photonView.RPC("SettheTurnOfPlayer", PhotonTargets.All, value, true);
                photonView.RPC("SetTimer", PhotonTargets.All, value,0.0f);
            }


            if (AllLobbyPlayers[value].PlayerTag != "AIPlayer")
            {
                // A seat holding the led suit has its other cards tinted as disabled, with
                // Hakam-suit cards given their own tint once HakamPadi is set, while led-suit
                // cards get their colliders enabled.
                if (CheckAnyPlayerContainsAnyCard(CardInRunningUtter[0].name[0], value))
                {
                    foreach (GameObject card in AllLobbyPlayers[value].TotalCards)
                    {
                        // Cards of another suit keep whatever collider state they had; only their
                        // tint changes here.
                        if (card.name[0] != CardInRunningUtter[0].name[0])
                        {
                            if (HakamPadi && card.name[0] == Hakam.name[0])
                            {
                                card.GetComponent<SpriteRenderer>().color = Global.DissableHakamColor;
                            }
                            else
                            {
                                card.GetComponent<SpriteRenderer>().color = Global.DissableCardColor;
                            }
                               

                        }
                        else
                        {
                            // A card of the led suit can reach the hand after the lead, such as
                            // the hidden trump going back to the dealer, so it is enabled here.
                            card.GetComponent<BoxCollider2D>().enabled = true;
                        }

                    }
                }
                else
                {
                    // The seat cannot follow suit. With HakamPadi set, this seat's HakamUttar
                    // (RunningPlayearId equals value here) is updated from the led suit, then
                    // every card in the hand is enabled.
                    if (HakamPadi)
                    {
                        // A Hakam-suit lead clears the list; a seat with no Hakam-suit cards
                        // clears it unless it already holds the led suit; a seat with Hakam-suit
                        // cards records the led suit.
                        if (CardInRunningUtter[0].name[0] == Hakam.name[0])
                        {
                            AllLobbyPlayers[RunningPlayearId].HakamUttar.Clear();
                        }
                        else if (!(CheckAnyPlayerContainsAnyCard(Hakam.name[0], RunningPlayearId)))
                        {
                            if (!(AllLobbyPlayers[RunningPlayearId].HakamUttar.Contains(CardInRunningUtter[0].name[0])))
                            {
                                AllLobbyPlayers[RunningPlayearId].HakamUttar.Clear();
                            }

                        }
                        else
                        {
                            AllLobbyPlayers[RunningPlayearId].HakamUttar.Add(CardInRunningUtter[0].name[0]);
                        }


                        foreach (GameObject card in AllLobbyPlayers[value].TotalCards)
                        {
                            card.GetComponent<BoxCollider2D>().enabled = true;

                        }
                    }
                    else
                    {
                        // Hakam is not open yet: the led suit is recorded once, then the Hakam
                        // popup is shown for this seat and TimeForHakam is raised.
                        if (!AllLobbyPlayers[RunningPlayearId].HakamUttar.Contains(CardInRunningUtter[0].name[0]))
                        {
                            AllLobbyPlayers[RunningPlayearId].HakamUttar.Add(CardInRunningUtter[0].name[0]);
                        }

                        SetTimeForHakamPopup();
                        TimeForHakam = true;
                        // In Gm_Mode 0 the Hakam opens at once on this first failure to follow. It
                        // is shown to all players, and the seat may play only Hakam-suit cards if
                        // it has any, with the rest disabled and tinted. HakamPadi is set so later
                        // turns take the opened path. In other modes TimeForHakam stays true and
                        // the whole hand is enabled.
                        if (Global.Gm_Mode == 0)
                        {
                            TimeForHakam = false;
                            SettheHakamOpenAnimation();
                            SetHakamToAllPlayers();
                            HideHakamPadi = true;
                            if (CheckAnyPlayerContainsAnyCard(Hakam.name[0], value))
                            {
                                foreach (GameObject card in AllLobbyPlayers[value].TotalCards)
                                {
                                    if (card.name[0] == Hakam.name[0])
                                    {
                                        card.GetComponent<BoxCollider2D>().enabled = true;
                                        card.GetComponent<SpriteRenderer>().color = Global.HakamColor;
                                    }
                                    else
                                    {
                                        card.GetComponent<BoxCollider2D>().enabled = false;
                                        card.GetComponent<SpriteRenderer>().color = Global.DissableCardColor;
                                    }
                                }

                            }
                            else
                            {
                                foreach (GameObject card in AllLobbyPlayers[value].TotalCards)
                                {
                                    card.GetComponent<BoxCollider2D>().enabled = true;
                                }
                            }
                            HakamPadi = true;
                        }
                        else
                        {
                            foreach (GameObject card in AllLobbyPlayers[value].TotalCards)
                            {
                                card.GetComponent<BoxCollider2D>().enabled = true;
                            }
                        }





                    }
                }

            }
            else if (AllLobbyPlayers[value].PlayerTag == "AIPlayer")
            {


                // An AI seat holding the led suit is played by the master after the delay in
                // SetTheRunningPlayerId; other clients wait for the resulting RPC.
                if (CheckAnyPlayerContainsAnyCard(CardInRunningUtter[0].name[0], value))
                {
                    if (PhotonNetwork.player.IsMasterClient)
                    {
                        StartCoroutine(SetTheRunningPlayerId(value));
                    }

                }
                else
                {

                    // AI cannot follow and Hakam is still closed: the popup plays and the card is
                    // picked on this client, but only the master broadcasts it. With Hakam open,
                    // the master uses the delayed pick instead.
                    if (!CheckAnyPlayerContainsAnyCard(CardInRunningUtter[0].name[0], value) && !HakamPadi)
                    {
                        SetTimeForHakamPopup();
                        GameObject PickCard = HundleTheCardsPlayOfAIPlayear(value);
                        if (PhotonNetwork.player.IsMasterClient)
                        {
                            photonView.RPC("SetAnimationOfAiPlayerCard", PhotonTargets.All, PickCard.name, value);
                        }

                    }
                    else if (PhotonNetwork.player.IsMasterClient && (!CheckAnyPlayerContainsAnyCard(CardInRunningUtter[0].name[0], value) && HakamPadi))
                    {
                        StartCoroutine(SetTheRunningPlayerId(value));

                    }
                }


            }

        }
    }

    /// <summary>
    /// Plays the popup animation state for the seat whose turn it is, indexed by that seat's offset
    /// from the local player. Other seats count from 0 at the seat after PlayerIndex, so the local
    /// seat takes the last slot (3 of 4, 5 of 6). Any MaxPlayer other than 4 uses the six-entry
    /// array.
    /// </summary>
    public void SetTimeForHakamPopup()
    {
        TimeForHukam.GetComponent<Animator>().enabled = true;
        if (RunningPlayearId == PlayerIndex)
        {

            if (MaxPlayer == 4)
            {
                TimeForHukam.GetComponent<Animator>().Play(TimeforHukam4[3], -1, 0f);
            }
            else
            {
                TimeForHukam.GetComponent<Animator>().Play(TimeforHukam6[5], -1, 0f);
            }


        }
        else
        {
            // Example: MaxPlayer 4, PlayerIndex 2, RunningPlayearId 0 gives 0 - 2 - 1 = -3, which
            // wraps to 1.
            int Number = RunningPlayearId - PlayerIndex - 1;
            if (Number < 0)
            {
                Number = Number + MaxPlayer;
            }

            if (MaxPlayer == 4)
            {
                TimeForHukam.GetComponent<Animator>().Play(TimeforHukam4[Number], -1, 0f);
            }
            else
            {
                TimeForHukam.GetComponent<Animator>().Play(TimeforHukam6[Number], -1, 0f);
            }
        }

    }



    /// <summary>
    /// Counts one response per call on the receiving client. When the count reaches
    /// LobbyPlayers.Count - 1 (3 with four lobby players), the counter resets and the next-round
    /// RPC goes to all clients; later arrivals start a fresh count.
    /// </summary>
    [PunRPC]
    public void SendSetNextUttarResponce(int NextUttarIndex)
    {
       
            CheckResponce++;
            if (CheckResponce == (LobbyPlayers.Count - 1))
            {
           
                CheckResponce = 0;
                photonView.RPC("SetNewPlayeruttar", PhotonTargets.All, NextUttarIndex);

            }
        
    }

    /// <summary>
    /// Starts the delayed round end on each receiving client. PhotonNetwork.player is the client's
    /// own player, so the IsLocal test passes on every receiver.
    /// </summary>
    [PunRPC]
    public void SetNewPlayeruttar(int NextUttarIndex)
    {

        if (PhotonNetwork.player.IsLocal)
        {
           
            StartCoroutine(HideRunningCard(NextUttarIndex));
        }

    }


    /// <summary>
    /// Tints every Hakam-suit card in every seat's hand with Global.HakamColor, matching the suit
    /// by the first character of the card names.
    /// </summary>
    [PunRPC]
    public void SetHakamColor()
    {
        if (PhotonNetwork.player.IsLocal)
        {
            foreach (RoomPlayers players in AllLobbyPlayers)
            {
                foreach (GameObject card in players.TotalCards)
                {
                    if (card.name[0] == Hakam.name[0])
                    {
                        card.GetComponent<SpriteRenderer>().color = Global.HakamColor;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Master-side delayed AI play: after 1.5 seconds the AI card is picked and broadcast through
    /// SetAnimationOfAiPlayerCard.
    /// </summary>
    IEnumerator SetTheRunningPlayerId(int index)
    {
        yield return new WaitForSeconds(1.5f);

        GameObject PickCard = HundleTheCardsPlayOfAIPlayear(index);
        photonView.RPC("SetAnimationOfAiPlayerCard", PhotonTargets.All, PickCard.name, index);


    }

    /// <summary>
    /// Used for AI cards that follow a lead. Each client resolves the card by its GameObject name,
    /// so card names must be unique in the scene, then adds it to the round and animates it. Unlike
    /// SetAIPlayerCardInNetwork, it leaves the local hand's colliders alone.
    /// </summary>
    [PunRPC]
    public void SetAnimationOfAiPlayerCard(string pick, int playerindex)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            GameObject PickCard = GameObject.Find(pick);
            CardInRunningUtter.Add(PickCard);
            PlayCurrentCardAnimation(PickCard, playerindex);
        }
    }


    /// <summary>
    /// Opens a round for the seat that leads it. An AI leader is played by the master and broadcast
    /// through SetAIPlayerCardInNetwork. A human leader is handled only on its own client, which
    /// takes the turn and enables its whole hand, since nothing has been led yet.
    /// </summary>
    public void SetTheNextUttarOfRoom(int NextUttarIndex)
    {


        if (AllLobbyPlayers[NextUttarIndex].PlayerTag == "AIPlayer")
        {

            if (PhotonNetwork.player.IsMasterClient)
            {
                GameObject PickCard = HundleTheCardsPlayOfAIPlayear(NextUttarIndex);
                photonView.RPC("SetAIPlayerCardInNetwork", PhotonTargets.All, PickCard.name, NextUttarIndex);
            }

        }
        else
        {
            if (PlayerIndex == NextUttarIndex)
            {
                SetTurn(NextUttarIndex,true);
                foreach (GameObject card in AllLobbyPlayers[NextUttarIndex].TotalCards)
                {
                    card.GetComponent<BoxCollider2D>().enabled = true;
                }
            }

        }
    }

    /// <summary>
    /// Receives an AI lead card and prepares the local player's hand to answer it before the card
    /// joins the round.
    /// </summary>
    [PunRPC]
    public void SetAIPlayerCardInNetwork(string Pick, int playerindex)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            GameObject PickCard = GameObject.Find(Pick);


            // If the local player holds the led suit, only the per-suit list matching the card's
            // first letter is enabled and its animators stopped; a letter outside c, f, k and l
            // matches no case.
            if (CheckAnyPlayerContainsAnyCard(PickCard.name[0], PlayerIndex))
            {
                switch (PickCard.name[0])
                {
                    case 'c':
                        foreach (GameObject card in AllLobbyPlayers[PlayerIndex].Chatti)
                        {
                            card.GetComponent<Animator>().enabled = false;
                            card.GetComponent<BoxCollider2D>().enabled = true;
                        }
                        break;
                    case 'f':
                        foreach (GameObject card in AllLobbyPlayers[PlayerIndex].Fali)
                        {
                            card.GetComponent<Animator>().enabled = false;
                            card.GetComponent<BoxCollider2D>().enabled = true;

                        }
                        break;
                    case 'k':
                        foreach (GameObject card in AllLobbyPlayers[PlayerIndex].Kali)
                        {
                            card.GetComponent<Animator>().enabled = false;
                            card.GetComponent<BoxCollider2D>().enabled = true;
                        }
                        break;
                    case 'l':
                        foreach (GameObject card in AllLobbyPlayers[PlayerIndex].Lali)
                        {
                            card.GetComponent<Animator>().enabled = false;
                            card.GetComponent<BoxCollider2D>().enabled = true;
                        }
                        break;
                }
            }
            else
            {

                // && binds tighter than ||, so this reads as Gm_Mode 1, or Gm_Mode 0 with Hakam
                // open; in any other case no card is enabled here.
                if (Global.Gm_Mode == 1 || Global.Gm_Mode == 0 && HakamPadi)
                {
                    foreach (GameObject card in AllLobbyPlayers[PlayerIndex].TotalCards)
                    {
                        card.GetComponent<BoxCollider2D>().enabled = true;

                    }
                }
            }

            CardInRunningUtter.Add(PickCard);
            PlayCurrentCardAnimation(PickCard, playerindex);
        }

    }


    /// <summary>
    /// Chooses the card for an AI seat and updates shared bookkeeping. With an empty round the seat
    /// leads: the first round (TotalUtter 1) and later rounds use different pickers. Otherwise the
    /// seat follows through PickSecoundCardOfAnyUttar. The pickers must return a card, because
    /// PickCard is dereferenced below.
    /// </summary>
    public GameObject HundleTheCardsPlayOfAIPlayear(int Player_Id)
    {
        GameObject PickCard = null;
        if (CardInRunningUtter.Count == 0)
        {


            if (TotalUtter == 1)
            {
                PickCard = PickFirstCardOfFirstUttarOfAIPlayer(Player_Id);

                // While this seat's KapatUttar is 0, the first-round lead also broadcasts
                // SetKapatToAllPlayers with the card's name.
                if (AllLobbyPlayers[Player_Id].KapatUttar == 0)
                {
                    photonView.RPC("SetKapatToAllPlayers", PhotonTargets.All, Player_Id, PickCard.name);
                }
            }
            else
            {
                PickCard = PickCardOfNotFirstUttarFirstCard(Player_Id);
            }

            // Enables the led suit in the local hand (PlayerIndex, not Player_Id), so the local
            // player can answer the AI lead.
            switch (PickCard.name[0])
            {

                case 'c':
                    foreach (GameObject card in AllLobbyPlayers[PlayerIndex].Chatti)
                    {
                        card.GetComponent<BoxCollider2D>().enabled = true;
                    }
                    break;
                case 'f':
                    foreach (GameObject card in AllLobbyPlayers[PlayerIndex].Fali)
                    {
                        card.GetComponent<BoxCollider2D>().enabled = true;
                    }
                    break;
                case 'k':
                    foreach (GameObject card in AllLobbyPlayers[PlayerIndex].Kali)
                    {
                        card.GetComponent<BoxCollider2D>().enabled = true;
                    }
                    break;
                case 'l':
                    foreach (GameObject card in AllLobbyPlayers[PlayerIndex].Lali)
                    {
                        card.GetComponent<BoxCollider2D>().enabled = true;
                    }
                    break;

            }
        }
        else
        {
            PickCard = PickSecoundCardOfAnyUttar(CardInRunningUtter[0].name[0], Player_Id);

        }

        // Tags hold numeric ranks as strings; a tag 9 card plays a sound when Sound is 1.
        if (Sound == 1 && PickCard.tag == "9") //Sound
        {
            Pickmindi.Play();
        }

        // Played 13 and 9 cards leave the per-suit lists in TotalAekka and TotalMindi, which are
        // keyed by suit letter; the key scan touches only the matching entry.
        if (PickCard.tag == "13")
        {
            foreach (char key in TotalAekka.Keys)
            {
                if (key == PickCard.name[0])
                {
                    TotalAekka[key].Remove(PickCard);
                }
            }

        }
        if (PickCard.tag == "9")
        {
            foreach (char key in TotalMindi.Keys)
            {
                if (key == PickCard.name[0])
                {
                    TotalMindi[key].Remove(PickCard);
                }
            }

        }
        // The played card can no longer be clicked.
        PickCard.GetComponent<BoxCollider2D>().enabled = false;
        return PickCard;
    }


    /// <summary>
    /// Each receiver passes only the suit letter (the first character of the card name) to
    /// SetKapatPlayer.
    /// </summary>
    [PunRPC]
    public void SetKapatToAllPlayers(int Player_Id, string str)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            SetKapatPlayer(Player_Id, str[0]);
        }

    }



    /// <summary>
    /// Picks an AI follow card for led suit c. With exactly one card of that suit, the
    /// smallest-card picker is used. With none or several, the picker depends on how many cards are
    /// in the round and on whether Hakam is open. After the first card, picks are made against the
    /// current winner from CompairTheResultCardOfCardsInRunningUttar rather than against the lead.
    /// </summary>
    public GameObject PickSecoundCardOfAnyUttar(char c, int Player_ID)
    {

        GameObject PickCard = null;
        int count = CheckTheCardCount(c, Player_ID);
        if (count == 1)
        {
            PickCard = PickTheSmallestCardFromAnyUttar(c, Player_ID);
        }
        else
        {
            GameObject Card = null;

            // Six seats map round sizes 1 to 5 onto the Secound to Sixth pickers. Other table
            // sizes map 1, 2 and 3 onto Secound, Fifth and Sixth, so the last seat of a four-seat
            // round uses the sixth-seat logic. Any other round size leaves PickCard null.
            if (MaxPlayer == 6)
            {
                if (CardInRunningUtter.Count == 1)
                {
                    Card = CardInRunningUtter[0];

                    if (!HakamPadi)
                    {
                        PickCard = PicktheSecoundCardBeforeHakam(c, Player_ID, Card);
                    }
                    else
                    {
                        PickCard = PicktheSecoundCardAfterHakam(c, Player_ID, Card);
                    }



                }
                else if (CardInRunningUtter.Count == 2)
                {
                    Card = CompairTheResultCardOfCardsInRunningUttar(CardInRunningUtter, Player_ID);
                    if (!HakamPadi)
                    {
                        PickCard = PickTheThirdCardBeforeHakam(c, Player_ID, Card);
                    }
                    else
                    {
                        PickCard = PickTheThirdCardAfterHakam(c, Player_ID, Card);
                    }



                }
                else if (CardInRunningUtter.Count == 3)
                {

                    Card = CompairTheResultCardOfCardsInRunningUttar(CardInRunningUtter, Player_ID);

                    if (!HakamPadi)
                    {
                        PickCard = PickTheForthCardBeforeHakam(c, Player_ID, Card);
                    }
                    else
                    {
                        PickCard = PickTheForthCardAfterHakam(c, Player_ID, Card);
                    }




                }
                else if (CardInRunningUtter.Count == 4)
                {
                    Card = CompairTheResultCardOfCardsInRunningUttar(CardInRunningUtter, Player_ID);
                    if (!HakamPadi)
                    {
                        PickCard = PickTheFifthCardBeforeHakam(c, Player_ID, Card);
                    }
                    else
                    {
                        PickCard = PickTheFifthCardAfterHakam(c, Player_ID, Card);
                    }

                }
                else if (CardInRunningUtter.Count == 5)
                {
                    Card = CompairTheResultCardOfCardsInRunningUttar(CardInRunningUtter, Player_ID);
                    if (!HakamPadi)
                    {
                        PickCard = PickTheSixthCardBeforeHakam(c, Player_ID, Card);
                    }
                    else
                    {
                        PickCard = PickTheSixthCardAfterHakam(c, Player_ID, Card);
                    }

                }
            }
            else
            {
                if (CardInRunningUtter.Count == 1)
                {
                    Card = CardInRunningUtter[0];

                    if (!HakamPadi)
                    {
                        PickCard = PicktheSecoundCardBeforeHakam(c, Player_ID, Card);
                    }
                    else
                    {
                        PickCard = PicktheSecoundCardAfterHakam(c, Player_ID, Card);
                    }



                }
                else if (CardInRunningUtter.Count == 2)
                {
                    Card = CompairTheResultCardOfCardsInRunningUttar(CardInRunningUtter, Player_ID);
                    if (!HakamPadi)
                    {
                        PickCard = PickTheFifthCardBeforeHakam(c, Player_ID, Card);
                    }
                    else
                    {
                        PickCard = PickTheFifthCardAfterHakam(c, Player_ID, Card);
                    }



                }
                else if (CardInRunningUtter.Count == 3)
                {

                    Card = CompairTheResultCardOfCardsInRunningUttar(CardInRunningUtter, Player_ID);

                    if (!HakamPadi)
                    {
                        PickCard = PickTheSixthCardBeforeHakam(c, Player_ID, Card);
                    }
                    else
                    {
                        PickCard = PickTheSixthCardAfterHakam(c, Player_ID, Card);
                    }




                }
            }
        }

        return PickCard;
    }



    /// <summary>
    /// Returns the card currently winning the list and stores its position in highestIndex. Without
    /// HakamPadi the highest tag wins regardless of suit. With it, Hakam-suit cards win, and if
    /// there are none, only cards of the first card's suit compete. Ties go to the later card
    /// because of &gt;=, so tags 9, 13, 13 give index 2. Every tag must parse as an integer.
    /// </summary>
    public GameObject CompairTheResultCardOfCardsInRunningUttar(List<GameObject> Cards, int Player_ID)
    {
        GameObject card = null;
        if (Cards.Count == 1)
        {
            card = Enumerable.ElementAt(Cards, 0);
            highestIndex = 0;

        }
        else
        {
            int result = 0;
            int count = Cards.Count;
            List<int> index = new List<int>();

            if (!HakamPadi)
            {
                for (int i = 0; i < count; i++)
                {
                    if (int.Parse(Cards[i].tag) >= result)
                    {
                        result = int.Parse(Cards[i].tag);
                        highestIndex = i;
                        card = Cards[i];
                    }
                }
            }
            else
            {
                // Hakam-suit positions are gathered first; a single one wins outright without any
                // rank comparison.
                for (int i = 0; i < count; i++)
                {
                    if (Cards[i].name[0] == Hakam.name[0])
                    {
                        index.Add(i);
                    }
                }

                if (index.Count != 0)
                {
                    //Count=1 
                    if (index.Count == 1)
                    {
                        card = Enumerable.ElementAt(Cards, index.ElementAt(0));
                        highestIndex = index.ElementAt(0);
                    }
                    else
                    {

                        for (int i = 0; i < count; i++)
                        {
                            if (Cards[i].name.StartsWith(Hakam.name[0].ToString()))
                            {
                                if (int.Parse(Cards[i].tag) >= result)
                                {
                                    result = int.Parse(Cards[i].tag);
                                    highestIndex = i;
                                    card = Cards[i];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No Hakam-suit card in the round: only cards sharing the first card's suit
                    // letter are compared.
                    for (int i = 0; i < count; i++)
                    {
                        if (Cards[i].name.StartsWith (Enumerable.ElementAt(Cards, 0).name[0].ToString()))
                        {
                            if (int.Parse(Cards[i].tag) >= result)
                            {
                                result = int.Parse(Cards[i].tag);
                                highestIndex = i;
                                card = Cards[i];
                            }
                        }
                        
                    }
                }
            }
        }
        return card;

    }

    /// <summary>
    /// Counts the seat's cards of suit c; any letter other than c, f or k counts the Lali list.
    /// </summary>
    public int CheckTheCardCount(char c, int Player_ID)
    {
        int count = 0;
        if (c == 'c')
        {
            count = AllLobbyPlayers[Player_ID].Chatti.Count;
        }
        else if (c == 'f')
        {
            count = AllLobbyPlayers[Player_ID].Fali.Count;
        }
        else if (c == 'k')
        {
            count = AllLobbyPlayers[Player_ID].Kali.Count;
        }
        else
        {
            count = AllLobbyPlayers[Player_ID].Lali.Count;
        }

        return count;
    }


    /// <summary>
    /// After 1.8 seconds this client's round counter goes up, and the master tells all clients to
    /// clear the played cards through UttarAnim. HundleTheCardsPlayOfAIPlayear reads the counter,
    /// where 1 selects first-round leads.
    /// </summary>
    IEnumerator HideRunningCard(int NextUttarIndex)
    {
        yield return new WaitForSeconds(1.8f);
        RpcSetTotalUtter();
        if (PhotonNetwork.player.IsMasterClient)
        {
            photonView.RPC("UttarAnim",PhotonTargets.All, NextUttarIndex);
        }

    }
    /// <summary>
    /// Runs the clear-out of the finished round on each receiving client, passing the index of the
    /// next leader.
    /// </summary>
    [PunRPC]
    public void UttarAnim(int nextuttar)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            RpcHide_RunningCard_rpc(nextuttar);
        }
    }
  

    /// <summary>
    /// Changes only this client's TotalUtter; no RPC is sent from here.
    /// </summary>
    public void RpcSetTotalUtter()
    {
        TotalUtter++;
    }

    


}
