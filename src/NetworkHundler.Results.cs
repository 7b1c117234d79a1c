/*
 * Ends a match and drives card play for the networked table. ShowWinningStatus picks the winning
 * team from the team[0] and team[1] totals, fills the 4- or 6-seat result panel, saves wins and
 * coins to PlayerPrefs, and starts both the rotation coroutine and the panel Animator. During
 * play, CheckHighestCardInRunningUtter turns the cards of the current trick into the seat index of
 * the highest card. RpcSetHighest_Index_rpc stores a seat in RunningPlayearId, and RemoveCard
 * edits the lists of whichever seat that field names. Cards carry their suit in the first letter
 * of their name and their rank as a numeric string in their tag, and every picker here parses that
 * tag. SetPositionOfAllCards fans out the local hand, and CheckTheMinimumCard chooses a lead card
 * for a seat, trying its shortest suits first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;
using System.Linq;

public partial class NetworkHundler : MonoBehaviour
{
    public void ShowWinningStatus()
    {
        // Switches to the end state and rebinds the back button to ClickOnContinueButton before
        // the panel is built.
        gameState = GameState.GameEnd;
        BackButtonEvent = delegate { ClickOnContinueButton(); };
        
            // The win sound plays only when Sound is 1; any other value stays silent.
            if (Sound == 1)
            {
                WinningSound.Play();
            }
        
        // MaxPlayer 4 uses panel child 0, and any other value uses child 1 with the 6-seat layout;
        // the unused child is hidden so only one layout shows.
        if (MaxPlayer == 4)
        {


            WinningScreen.transform.GetChild(0).gameObject.SetActive(true);
            WinningScreen.transform.GetChild(1).gameObject.SetActive(false);

            // team[0] loses when it has fewer mindis, or equal mindis and fewer hands. For
            // example, 2-2 mindis with 5 vs 8 hands makes team[1] the winner, while equal mindis
            // and equal hands fall to the else branch and count as a win for team[0].
            if (team[0].TotalMindi < team[1].TotalMindi || (team[0].TotalMindi == team[1].TotalMindi && team[0].TotalHand < team[1].TotalHand))
            {

                // Slots 2 and 3 hold the winning team and slots 4 and 5 the losing one. Here
                // team[1] is Players4[0] and Players4[2], and the local player (MySprite) sits
                // with Players4[1] in team[0].
                WinningScreen.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().sprite = Players4[0].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;
                WinningScreen.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().sprite = Players4[2].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;

                WinningScreen.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().sprite = MySprite;
                WinningScreen.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().sprite = Players4[1].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;

                WinningTamText.text = "Total Hands = " + team[1].TotalHand + "  Total Mindis = " + team[1].TotalMindi;
                LosingTamText.text = "Total Hands = " + team[0].TotalHand + "  Total Mindis = " + team[0].TotalMindi;

                // Child 4 always shows the winning team's four mindi counts and child 5 the losing
                // team's, so the team indexes swap between the two branches.
                WinningScreen.transform.GetChild(4).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].ChattiMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].KaliMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].FaliMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].LaliMindi.ToString();

                WinningScreen.transform.GetChild(5).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].ChattiMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].KaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].FaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].LaliMindi.ToString();


            }
            else
            {
                // Here team[0] wins, so the local player and Players4[1] fill the winning slots 2
                // and 3.
                WinningScreen.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Image>().sprite = MySprite;

                WinningScreen.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Image>().sprite = Players4[1].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;
                WinningScreen.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Image>().sprite = Players4[0].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;

                WinningScreen.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Image>().sprite = Players4[2].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;


                WinningTamText.text = "Total Hands = " + team[0].TotalHand + "\nTotal Mindis = " + team[0].TotalMindi;
                LosingTamText.text = "Total Hands = " + team[1].TotalHand + "\nTotal Mindis = " + team[1].TotalMindi;
                // Only a team[0] win changes saved stats: the win counter goes up by one and coins
                // grow by twice Global.Table_Price (a price of 500 adds 1000), and both are
                // written to PlayerPrefs at once. A loss leaves both values as they were.
                TotalGameWon = TotalGameWon + 1;
                PlayerPrefs.SetInt("TotalGameWon", TotalGameWon);
                PlayerCoin = PlayerCoin + (Global.Table_Price*2);
                PlayerPrefs.SetInt("Coins", PlayerCoin);

                WinningScreen.transform.GetChild(4).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].ChattiMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].KaliMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].FaliMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].LaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].ChattiMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].KaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].FaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].LaliMindi.ToString();

            }
          
            // The coroutine gets 4 here and 6 below, so it spins the children of the matching
            // layout.
            StartCoroutine(StartRotateTHeWinningPlayerAnimation(4));
            
        }
        else
        {
            WinningScreen.transform.GetChild(1).gameObject.SetActive(true);
            WinningScreen.transform.GetChild(0).gameObject.SetActive(false);
            // Same win test as the 4-seat layout.
            if (team[0].TotalMindi < team[1].TotalMindi || (team[0].TotalMindi == team[1].TotalMindi && team[0].TotalHand < team[1].TotalHand))
            {

                // In the 6-seat layout, slots 3 to 5 hold the winners and 6 to 8 the losers.
                // team[1] is Players6[0], [2] and [4]; team[0] is the local player with
                // Players6[1] and [3].
                WinningScreen.transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Image>().sprite = Players6[0].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;
                WinningScreen.transform.GetChild(1).GetChild(4).GetChild(0).GetComponent<Image>().sprite = Players6[2].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;
                WinningScreen.transform.GetChild(1).GetChild(5).GetChild(0).GetComponent<Image>().sprite = Players6[4].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;

                WinningScreen.transform.GetChild(1).GetChild(6).GetChild(0).GetComponent<Image>().sprite = MySprite;
                WinningScreen.transform.GetChild(1).GetChild(7).GetChild(0).GetComponent<Image>().sprite = Players6[1].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;
                WinningScreen.transform.GetChild(1).GetChild(8).GetChild(0).GetComponent<Image>().sprite = Players6[3].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;

                WinningTamText.text = "Total Hands = " + team[1].TotalHand + "\nTotal Mindis = " + team[1].TotalMindi;
                LosingTamText.text = "Total Hands = " + team[0].TotalHand + "\nTotal Mindis = " + team[0].TotalMindi;
                WinningScreen.transform.GetChild(4).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].ChattiMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].KaliMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].FaliMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].LaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].ChattiMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].KaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].FaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].LaliMindi.ToString();
            }
            else
            {
                WinningScreen.transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Image>().sprite = MySprite;

                WinningScreen.transform.GetChild(1).GetChild(4).GetChild(0).GetComponent<Image>().sprite = Players6[1].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;
                WinningScreen.transform.GetChild(1).GetChild(5).GetChild(0).GetComponent<Image>().sprite = Players6[3].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;
                WinningScreen.transform.GetChild(1).GetChild(6).GetChild(0).GetComponent<Image>().sprite = Players6[0].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;

                WinningScreen.transform.GetChild(1).GetChild(7).GetChild(0).GetComponent<Image>().sprite = Players6[2].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;
                WinningScreen.transform.GetChild(1).GetChild(8).GetChild(0).GetComponent<Image>().sprite = Players6[4].transform.GetChild(0).GetChild(0).GetComponent<Image>().GetComponent<Image>().sprite;
                WinningTamText.text = "Total Hands = " + team[0].TotalHand + "\nTotal Mindis = " + team[0].TotalMindi;
                LosingTamText.text = "Total Hands = " + team[1].TotalHand + "\nTotal Mindis = " + team[1].TotalMindi;
                // In this branch the coin reward is twice SelectedTable, while the 4-seat branch
                // uses Global.Table_Price.
                TotalGameWon = TotalGameWon + 1;
                PlayerPrefs.SetInt("TotalGameWon", TotalGameWon);
                PlayerCoin = PlayerCoin + (SelectedTable*2);
                PlayerPrefs.SetInt("Coins", PlayerCoin);

                WinningScreen.transform.GetChild(4).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].ChattiMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].KaliMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].FaliMindi.ToString();
                WinningScreen.transform.GetChild(4).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].LaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].ChattiMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].KaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].FaliMindi.ToString();
                WinningScreen.transform.GetChild(5).GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].LaliMindi.ToString();

            }
            StartCoroutine(StartRotateTHeWinningPlayerAnimation(6));
        }
        // The Animator is enabled and restarted at normalized time 0 on every call, so a repeated
        // call replays WinningScreenAnimation from its start.
        WinningScreen.GetComponent<Animator>().enabled = true;
        WinningScreen.GetComponent<Animator>().Play("WinningScreenAnimation", -1, 0f);
    }


    /// <summary>
    /// Spins the leading children of the active layout (2 for n 4, 3 for n 6) by negative z angles
    /// for as long as AllowToRotateWinningPlayer stays true. Any other n returns at once.
    /// </summary>
    IEnumerator StartRotateTHeWinningPlayerAnimation(int n)
    {
        // The flag is set on entry, so each call starts a loop even after an earlier one was
        // stopped; two running copies would both rotate the same children.
        AllowToRotateWinningPlayer = true;
        if (n == 4)
        {

            while (AllowToRotateWinningPlayer)
            {
                // Each step turns by -200 times Time.deltaTime, the last frame's length, not the
                // 0.01 s wait. Because the wait usually lasts at least a frame, the result is
                // about 200 degrees per second; at 60 fps that is about 3.3 degrees per step.
                yield return new WaitForSeconds(0.01f);
                for (int i = 0; i < 2; i++)
                {
                    WinningScreen.transform.GetChild(0).GetChild(i).GetComponent<Image>().transform.Rotate(0, 0, -200 * Time.deltaTime);
                }
            }
        }
        if (n == 6)
        {

            while (AllowToRotateWinningPlayer)
            {
                yield return new WaitForSeconds(0.01f);
                for (int i = 0; i < 3; i++)
                {

                    WinningScreen.transform.GetChild(1).GetChild(i).GetComponent<Image>().transform.Rotate(0, 0, -200 * Time.deltaTime);

                }
            }
        }
    }
   
    /// <summary>
    /// Copies both teams' mindi counts into the four score slots of PlayerSocket (team[0]) and
    /// EnemySocket (team[1]). The child order here is Kali, Chatti, Lali, Fali, unlike the Chatti,
    /// Kali, Fali, Lali order of the result panel.
    /// </summary>
    public void ShowMindiCount()
    {
        PlayerSocket.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].KaliMindi.ToString();
        PlayerSocket.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].ChattiMindi.ToString();
        PlayerSocket.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].LaliMindi.ToString();
        PlayerSocket.transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[0].FaliMindi.ToString();

        EnemySocket.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].KaliMindi.ToString();
        EnemySocket.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].ChattiMindi.ToString();
        EnemySocket.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].LaliMindi.ToString();
        EnemySocket.transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = team[1].FaliMindi.ToString();
    }
    /// <summary>
    /// Returns the seat, not the trick position, of the highest card in CardInRunningUtter. Ranks
    /// come from int.Parse of each tag, so a non-numeric tag throws, and because the test is &gt;=
    /// a later card wins a tie.
    /// </summary>
    public int CheckHighestCardInRunningUtter()
    {
        int index = 0;
        int currentCardValue = 0;

        int uttarcarddlength = CardInRunningUtter.Count;
        List<int> cardsFoundOnTheSameDirection = new List<int>();

        string hakam = string.Empty;
        // hakam is read only when HakamPadi is set; otherwise it stays empty and is never indexed.
        if (HakamPadi)
        {
            hakam = Hakam.name;
        }

        int countOfSameDelection = 0;

        // Without HakamPadi the highest rank wins whatever its suit; for example, tags 10, 14, 12
        // give position 1.
        if (!HakamPadi)
        {
            for (int i = 0; i < uttarcarddlength; i++)
            {



                if (int.Parse(CardInRunningUtter[i].tag) >= currentCardValue)
                {
                    currentCardValue = int.Parse(CardInRunningUtter[i].tag);
                    index = i;
                }
            }

          


        }
        else
        {

            // Collects the trick positions whose card name starts with the same letter as Hakam's
            // name, that is, the cards in Hakam's suit.
            for (int i = 0; i < uttarcarddlength; i++)
            {
                string n = CardInRunningUtter[i].name;
                if (n[0] == hakam[0])
                {
                    cardsFoundOnTheSameDirection.Add(i);
                }
            }

            if (cardsFoundOnTheSameDirection.Count != 0)
            {

                //if only one card found
                if (cardsFoundOnTheSameDirection.Count == 1)
                {
                    // A single card of that suit wins outright, whatever its rank.
                    index = cardsFoundOnTheSameDirection.ElementAt(0);
                }
                else
                {

                    // When several cards share that suit, the highest-ranked of them wins.
                    for (int i = 0; i < uttarcarddlength; i++)
                    {
                       
                        string n = CardInRunningUtter[i].name;
                        if (n[0] == hakam[0] && int.Parse(CardInRunningUtter[i].tag) >= currentCardValue)
                        {
                            currentCardValue = int.Parse(CardInRunningUtter[i].tag);
                            index = i;
                            countOfSameDelection = countOfSameDelection + 1;
                        }
                    }
                }
            }
            else
            {
                // With no card of Hakam's suit, only cards in the suit of CardInRunningUtter[0],
                // the first card played, compete, and the highest of those wins. The first card
                // always qualifies, so some card is picked.
                for (int i = 0; i < uttarcarddlength; i++)
                {
               
                    string n = CardInRunningUtter[i].name;
                    string k = CardInRunningUtter[0].name;
                    if (n[0] == k[0] && int.Parse(CardInRunningUtter[i].tag) >= currentCardValue)
                    {
                        currentCardValue = int.Parse(CardInRunningUtter[i].tag);
                        index = i;
                    }
                }
            }
            
        }

        // Converts the trick position to a seat by offsetting from firstUttarindex and wrapping
        // once. For example, MaxPlayer 4, firstUttarindex 3 and position 2 give 5, then 1. An
        // empty trick leaves index 0 and returns firstUttarindex. One subtraction is enough only
        // while firstUttarindex stays below MaxPlayer.
        index = index + firstUttarindex;
        if (index > (MaxPlayer - 1))
        {
            index = index - MaxPlayer;
        }
        
        return index;

    }



    /// <summary>
    /// RPC that stores the received seat in RunningPlayearId. Each pass of the loop assigns the
    /// same value, so the end result equals a single assignment; with MaxPlayer 0 nothing changes.
    /// </summary>
    [PunRPC]
    public void RpcSetHighest_Index_rpc(int obj)
    {
        for (int i = 0; i < MaxPlayer; i++)
        {
                RunningPlayearId = obj;
        }
    }
    /// <summary>
    /// RPC that passes the seat index and turn flag to SetPlayerTurn, but only when
    /// PhotonNetwork.player reports IsLocal.
    /// </summary>
    [PunRPC]
    public void SetTurn(int index, bool turn)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            SetPlayerTurn(index, turn);
        }
    }





    /// <summary>
    /// Takes Card out of the hand of the seat in RunningPlayearId, so that field must name the
    /// card's owner before the call. TotalCards is always updated. The suit list is chosen by the
    /// name's first letter, and any letter other than c, f, k or l leaves the suit lists unchanged.
    /// </summary>
    public void RemoveCard(GameObject Card)
    {
        AllLobbyPlayers[RunningPlayearId].TotalCards.Remove(Card);
        switch (Card.name[0])
        {
            case 'c':
                AllLobbyPlayers[RunningPlayearId].Chatti.Remove(Card);
                break;
            case 'f':
                AllLobbyPlayers[RunningPlayearId].Fali.Remove(Card);
                break;
            case 'k':
                AllLobbyPlayers[RunningPlayearId].Kali.Remove(Card);
                break;
            case 'l':
                AllLobbyPlayers[RunningPlayearId].Lali.Remove(Card);
                break;
        }
    }
    /// <summary>
    /// Lays out the local player's hand (PlayerIndex) as a fan centred on PositionOfCards[6]. Lower
    /// hand indexes go to lower slot numbers, each step from the centre tilts a card 1.5 degrees
    /// further, and z differs per card so neighbouring cards sit at different depths.
    /// </summary>
    public void SetPositionOfAllCards()
    {
        // For an even count N, cards N/2-1 and N/2 straddle the centre; N 4 puts cards 2 and 3 at
        // slots 6 and 7 and cards 1 and 0 at slots 5 and 4. An empty hand takes this branch, and
        // the loop does nothing.
        if (AllLobbyPlayers[PlayerIndex].TotalCards.Count % 2 == 0)
        {
           

            int k = (AllLobbyPlayers[PlayerIndex].TotalCards.Count / 2) - 1;
            int c_InitialValue1 = (AllLobbyPlayers[PlayerIndex].TotalCards.Count / 2);


            for (int i = 0; i < (AllLobbyPlayers[PlayerIndex].TotalCards.Count / 2); i++)
            {
                // The card Animators are turned off first so they no longer drive the transforms
                // set just after.
                AllLobbyPlayers[PlayerIndex].TotalCards[c_InitialValue1].GetComponent<Animator>().enabled = false;
                AllLobbyPlayers[PlayerIndex].TotalCards[k].GetComponent<Animator>().enabled = false;
              


                // The right half goes to slot 6+i with z -i-1 and tilt -1.5i degrees. The left
                // half goes to slot 5-i with z i+1 and tilt 1.5(i+1) degrees, so the two centre
                // cards are tilted 0 and 1.5.
                AllLobbyPlayers[PlayerIndex].TotalCards[c_InitialValue1].transform.position = new Vector3(PositionOfCards[6 + i].x, PositionOfCards[6 + i].y, -i - 1);
                AllLobbyPlayers[PlayerIndex].TotalCards[c_InitialValue1].transform.rotation = Quaternion.Euler(0, 0, -i * 1.5f);


                AllLobbyPlayers[PlayerIndex].TotalCards[k].transform.position = new Vector3(PositionOfCards[6 - i - 1].x, PositionOfCards[6 - i - 1].y, (i) + 1);
                AllLobbyPlayers[PlayerIndex].TotalCards[k].transform.rotation = Quaternion.Euler(0, 0, (i + 1) * 1.5f);
            

                c_InitialValue1++;
                k--;
            }
        }
        else
        {
         
            // For an odd count N, card N/2 sits alone on slot 6 at z 0 with no tilt. Each later
            // pass i adds card N/2+i at slot 6+i and card N/2-i at slot 6-i, so N 5 places cards 0
            // to 4 on slots 4 to 8. Hands of up to 13 cards keep every slot index at 0 or above.
            int a = (AllLobbyPlayers[PlayerIndex].TotalCards.Count / 2) - 1;
            int c_InitialValue2 = (AllLobbyPlayers[PlayerIndex].TotalCards.Count / 2) + 1;

            for (int i = 0; i < (AllLobbyPlayers[PlayerIndex].TotalCards.Count / 2) + 1; i++)
            {




                if (i == 0)
                {
                    AllLobbyPlayers[PlayerIndex].TotalCards[(AllLobbyPlayers[PlayerIndex].TotalCards.Count / 2)].GetComponent<Animator>().enabled = false;
                    AllLobbyPlayers[PlayerIndex].TotalCards[(AllLobbyPlayers[PlayerIndex].TotalCards.Count / 2)].transform.position = new Vector3(PositionOfCards[6].x, PositionOfCards[6].y, 0);
                    AllLobbyPlayers[PlayerIndex].TotalCards[(AllLobbyPlayers[PlayerIndex].TotalCards.Count / 2)].transform.rotation = Quaternion.Euler(0, 0, 0);

                }
                else
                {
                    AllLobbyPlayers[PlayerIndex].TotalCards[c_InitialValue2].GetComponent<Animator>().enabled = false;
                    AllLobbyPlayers[PlayerIndex].TotalCards[a].GetComponent<Animator>().enabled = false;

                    AllLobbyPlayers[PlayerIndex].TotalCards[c_InitialValue2].transform.position = new Vector3(PositionOfCards[6 + i].x, PositionOfCards[6 + i].y, -i - 1);
                    AllLobbyPlayers[PlayerIndex].TotalCards[c_InitialValue2].transform.rotation = Quaternion.Euler(0, 0, -i * 1.5f);

                    AllLobbyPlayers[PlayerIndex].TotalCards[a].transform.position = new Vector3(PositionOfCards[6 - i].x, PositionOfCards[6 - i].y, (i) + 1);
                    AllLobbyPlayers[PlayerIndex].TotalCards[a].transform.rotation = Quaternion.Euler(0, 0, i * 1.5f);
                    c_InitialValue2++;
                    a--;


                }


               
                
            }
        }
    }



    /// <summary>
    /// Lead-card choice for an AI seat: it hands the seat id to CheckTheMinimumCard and returns
    /// that result unchanged.
    /// </summary>
    public GameObject PickFirstCardOfFirstUttarOfAIPlayer(int PLayer_Id)
    {
      
        GameObject selectedCard=null;
            selectedCard = CheckTheMinimumCard(PLayer_Id);

        return selectedCard;
    }
    /// <summary>
    /// Chooses a card for seat PLayer_Id by trying its suits from fewest cards to most and taking
    /// the lowest card of each through PickTheSmallestValueCard.
    /// </summary>
    public GameObject CheckTheMinimumCard(int PLayer_Id)
    {
        GameObject CardToDeal = null;

        Dictionary<int, List<GameObject>> groupByList;

        Dictionary<int, List<GameObject>> t = new Dictionary<int, List<GameObject>>()
        {
            { 0,AllLobbyPlayers[PLayer_Id].Chatti },{ 1, AllLobbyPlayers[PLayer_Id].Fali },{ 2, AllLobbyPlayers[PLayer_Id].Kali },{ 3, AllLobbyPlayers[PLayer_Id].Lali }
        };

        // OrderBy is stable, so suits of equal size keep the Chatti, Fali, Kali, Lali order. The
        // dictionary is filled in the sorted order, and the loop walks its keys in that order.
        groupByList = t.OrderBy(x => x.Value.Count).ToDictionary(x => x.Key, x => x.Value);

        foreach (int item in groupByList.Keys)
        {
            List<GameObject> CardValue = groupByList[item];

            CardToDeal = PickTheSmallestValueCard(CardValue);

            // With HakamPadi, a pick in Hakam's suit does not stop the search; without HakamPadi,
            // the first pick does. CardToDeal is overwritten on each pass, so if no pass breaks,
            // the result is whatever the last and largest suit gave: possibly a card of Hakam's
            // suit, or null.
            if (CardToDeal != null)
            {
                if (HakamPadi)
                {
                    if (CardToDeal.name[0] != Hakam.name[0])
                    {

                        break;
                    }
                }
                else
                {
                    break;
                }

            }

        }
        // CardToDeal is null only when the last suit tried gave no card (it was empty or held only
        // tag 9), and a random card from the whole hand is then used. An empty TotalCards makes
        // Random.Range(0, 0) return 0, and ElementAt then throws.
        if (CardToDeal == null)
        {
            CardToDeal = AllLobbyPlayers[PLayer_Id].TotalCards.ElementAt(UnityEngine.Random.Range(0, AllLobbyPlayers[PLayer_Id].TotalCards.Count));
        }

        return CardToDeal;
    }

    /// <summary>
    /// Returns the lowest-ranked card whose tag is not 9 and whose rank is at most 15, or null if
    /// there is none. Later cards win ties, so tags 5, 3, 3 return the second 3. A non-numeric tag
    /// makes int.Parse throw.
    /// </summary>
    public GameObject PickTheSmallestValueCard(List<GameObject> card)
    {
        GameObject highestValueCard = null;
        int listLenth = card.Count;

        int mildborder = 15;
        for (int i = 0; i < listLenth; i++)
        {
            if (card[i].tag != "9")
            {
                if (int.Parse(card[i].tag) <= mildborder)
                {
                    highestValueCard = card[i];
                    mildborder = int.Parse(card[i].tag);
                }

            }

        }
        return highestValueCard;

    }

    /// <summary>
    /// Mirror of PickTheSmallestValueCard: returns the highest-ranked card whose tag is not 9 and
    /// whose rank is at least 0. It returns null for an empty list or one holding only 9s, and
    /// later cards win ties.
    /// </summary>
    public GameObject PickTheHighestValueCard(List<GameObject> card)
    {
        GameObject highestValueCard = null;
        int listLenth = card.Count;
        int mildborder = 0;
        for (int i = 0; i < listLenth; i++)
        {


            if (card[i].tag != "9")
            {
                if (int.Parse(card[i].tag) >= mildborder)
                {
                    highestValueCard = card[i];
                    mildborder = int.Parse(card[i].tag);

                }


            }

        }
        return highestValueCard;

    }
    

}
