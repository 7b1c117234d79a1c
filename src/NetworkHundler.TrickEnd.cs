/*
 * Finishes one trick for the local client in a Photon room. It clears the played cards, shows the
 * Mindi badges newly won by the side that took the trick, refreshes the hand and Mindi totals, and
 * then either shows a won or lost result or has the master client start the next trick. The
 * coroutine and the two RPCs share the CardInRunningUtter list. HideCardOfRunninguttar empties
 * that list, and the coroutine checks for an empty list before the master sends the next turn.
 * HighlightedAnimation spins a player's indicator for as long as the shared AllowRotate flag stays
 * true.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class NetworkHundler : MonoBehaviour
{
    /// <summary>
    /// Coroutine run after a trick is decided. MindiCount is how many Mindi the trick held. The
    /// parity of m, compared with the parity of PlayerIndex, picks the side that gets the badges.
    /// Count lists category codes 0 to 3. Each wait below spaces out the visual steps, so about 1.8
    /// seconds pass before the result checks. In the no-result case a further 2 seconds pass before
    /// the next trick is sent.
    /// </summary>
    private IEnumerator HideTheCardOfCardInRunningUttar(int MindiCount, int m, List<int> Count)
    {
        // Waits 0.6 seconds before the played cards are disturbed.
        yield return new WaitForSeconds(.6f);
        // Turns off each played card's Animator before moving it to (0, 10, 0), so no animation
        // can pull it back while it waits to be deactivated further down.
        foreach (GameObject g in CardInRunningUtter)
        {
            g.GetComponent<Animator>().enabled = false;
            g.transform.position = new Vector3(0, 10, 0);
        }
        // Waits 0.2 seconds after the cards move off before the Mindi feedback plays.
        yield return new WaitForSeconds(.2f);
        // Badge and text animations run only when the trick held at least one Mindi. With zero,
        // the code goes straight to the totals and result checks.
        if (MindiCount > 0)
        {
            MindiText.text = MindiCount + " Mindi";
            MindiText.GetComponent<Animator>().enabled = true;
            MindiText.GetComponent<Animator>().Play("MindiTextAnimation", -1, 0);
            // The side is chosen by parity. When m and PlayerIndex are both even or both odd,
            // team[0] and PlayerSocket are updated, otherwise team[1] and EnemySocket. Example: m
            // = 2 with PlayerIndex = 1 goes to the enemy side, and m = 3 with PlayerIndex = 1 goes
            // to the local side.
            if (m % 2 == 0)
            {
                // m is even and PlayerIndex is odd, so the parities differ and the enemy socket is
                // updated.
                if (PlayerIndex % 2 != 0)
                {
                    // Each Count entry from 0 to 3 maps to socket child 0 to 3 and to the
                    // FirstKali, FirstChatti, FirstLali or FirstFali flag. Other values match no
                    // branch and are ignored.
                    for (int i = 0; i < Count.Count; i++)
                    {
                        // The flag is cleared on first use, so each category adds a badge at most
                        // once per team. A repeated code in Count, or in a later trick, changes
                        // nothing.
                        if (Count[i] == 0 && team[1].FirstKali)
                        {
                            team[1].FirstKali = false;
                            // Each new badge widens the socket's RectTransform by 35 units while
                            // keeping its height. Example: a width of 100 becomes 170 after two
                            // different categories.
                            EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35f, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);
                            EnemySocket.transform.GetChild(0).GetComponent<Animator>().enabled = true;
                            // The animation is taken from EnemySocketCardAnimation at
                            // EnemySocketCount, and the counter then advances. The nth badge shown
                            // therefore plays the nth name whatever its category, so the array
                            // needs at least one entry per possible badge.
                            EnemySocket.transform.GetChild(0).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0);
                            EnemySocketCount++;
                        }
                        else if (Count[i] == 1 && team[1].FirstChatti)
                        {
                            team[1].FirstChatti = false;
                            EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35f, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

                            EnemySocket.transform.GetChild(1).GetComponent<Animator>().enabled = true;
                            EnemySocket.transform.GetChild(1).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0);
                            EnemySocketCount++;
                        }
                        else if (Count[i] == 2 && team[1].FirstLali)
                        {
                            team[1].FirstLali = false;
                            EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35f, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

                            EnemySocket.transform.GetChild(2).GetComponent<Animator>().enabled = true;
                            EnemySocket.transform.GetChild(2).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0);
                            EnemySocketCount++;
                        }
                        else if (Count[i] == 3 && team[1].FirstFali)
                        {
                            team[1].FirstFali = false;
                            EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35f, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

                            EnemySocket.transform.GetChild(3).GetComponent<Animator>().enabled = true;
                            EnemySocket.transform.GetChild(3).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0);
                            EnemySocketCount++;
                        }
                    }
                }
                else
                {
                    // m is even and PlayerIndex is even, so the parities match and the local
                    // team's socket gets the badges. The same per-category rules apply, using
                    // OurSocketCardAnimation and OurSocketCount.
                    for (int i = 0; i < Count.Count; i++)
                    {
                        if (Count[i] == 0 && team[0].FirstKali)
                        {
                            team[0].FirstKali = false;
                            PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35f, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);
                            PlayerSocket.transform.GetChild(0).GetComponent<Animator>().enabled = true;
                            PlayerSocket.transform.GetChild(0).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0);
                            OurSocketCount++;
                        }
                        else if (Count[i] == 1 && team[0].FirstChatti)
                        {
                            team[0].FirstChatti = false;
                            PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35f, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);
                            PlayerSocket.transform.GetChild(1).GetComponent<Animator>().enabled = true;
                            PlayerSocket.transform.GetChild(1).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0);
                            OurSocketCount++;
                        }
                        else if (Count[i] == 2 && team[0].FirstLali)
                        {
                            team[0].FirstLali = false;
                            PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35f, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);
                            PlayerSocket.transform.GetChild(2).GetComponent<Animator>().enabled = true;
                            PlayerSocket.transform.GetChild(2).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0);
                            OurSocketCount++;
                        }
                        else if (Count[i] == 3 && team[0].FirstFali)
                        {
                            team[0].FirstFali = false;
                            PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35f, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);
                            PlayerSocket.transform.GetChild(3).GetComponent<Animator>().enabled = true;
                            PlayerSocket.transform.GetChild(3).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0);
                            OurSocketCount++;
                        }
                    }
                }

            }
            else if (PlayerIndex % 2 == 0)
            {
                // m is odd and PlayerIndex is even, so the parities differ and the enemy side is
                // updated with the same per-category logic.
                for (int i = 0; i < Count.Count; i++)
                {
                    if (Count[i] == 0 && team[1].FirstKali)
                    {
                        team[1].FirstKali = false;
                        EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35f, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);
                        EnemySocket.transform.GetChild(0).GetComponent<Animator>().enabled = true;
                        EnemySocket.transform.GetChild(0).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0);
                        EnemySocketCount++;
                    }
                    else if (Count[i] == 1 && team[1].FirstChatti)
                    {
                        team[1].FirstChatti = false;
                        EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35f, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

                        EnemySocket.transform.GetChild(1).GetComponent<Animator>().enabled = true;
                        EnemySocket.transform.GetChild(1).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0);
                        EnemySocketCount++;
                    }
                    else if (Count[i] == 2 && team[1].FirstLali)
                    {
                        team[1].FirstLali = false;
                        EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35f, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);
                        EnemySocket.transform.GetChild(2).GetComponent<Animator>().enabled = true;
                        EnemySocket.transform.GetChild(2).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0);
                        EnemySocketCount++;
                    }
                    else if (Count[i] == 3 && team[1].FirstFali)
                    {
                        team[1].FirstFali = false;
                        EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35f, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

                        EnemySocket.transform.GetChild(3).GetComponent<Animator>().enabled = true;
                        EnemySocket.transform.GetChild(3).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0);
                        EnemySocketCount++;
                    }
                }
            }
            else
            {
                // m is odd and PlayerIndex is odd, so the parities match and the local team's
                // socket is updated.
                for (int i = 0; i < Count.Count; i++)
                {
                    if (Count[i] == 0 && team[0].FirstKali)
                    {
                        team[0].FirstKali = false;
                        PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35f, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);
                        PlayerSocket.transform.GetChild(0).GetComponent<Animator>().enabled = true;
                        PlayerSocket.transform.GetChild(0).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0);

                        OurSocketCount++;
                    }
                    else if (Count[i] == 1 && team[0].FirstChatti)
                    {
                        team[0].FirstChatti = false;
                        PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35f, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);
                        PlayerSocket.transform.GetChild(1).GetComponent<Animator>().enabled = true;
                        PlayerSocket.transform.GetChild(1).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0);

                        OurSocketCount++;
                    }
                    else if (Count[i] == 2 && team[0].FirstLali)
                    {
                        team[0].FirstLali = false;
                        PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35f, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);
                        PlayerSocket.transform.GetChild(2).GetComponent<Animator>().enabled = true;
                        PlayerSocket.transform.GetChild(2).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0);
                        OurSocketCount++;
                    }
                    else if (Count[i] == 3 && team[0].FirstFali)
                    {
                        team[0].FirstFali = false;
                        PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35f, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);
                        PlayerSocket.transform.GetChild(3).GetComponent<Animator>().enabled = true;
                        PlayerSocket.transform.GetChild(3).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0);
                        OurSocketCount++;
                    }
                }
            }
        }

        // The hand counters are refreshed on every trick, even when no Mindi was taken.
        EnemyHandText.text = "" + team[1].TotalHand;
        OurHandText.text = "" + team[0].TotalHand;
        ShowMindiCount();
        // Waits one more second so the badges and counters are visible before the turn markers and
        // cards are cleared.
        yield return new WaitForSeconds(1f);
        // A 4-player table hides the marker on entries 0 to 2 of Players4. Any other MaxPlayer
        // value uses entries 0 to 4 of Players6. In both cases the local MyTaj marker is hidden as
        // well.
        if (MaxPlayer == 4)
        {
            for (int j = 0; j < 3; j++)
            {
                Players4[j].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);
            }
            MyTaj.gameObject.SetActive(false);
        }
        else
        {

            // Only MaxPlayer == 4 is tested, so every other count takes this 5-entry path.
            for (int j = 0; j < 5; j++)
            {
                Players6[j].transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(false);
            }
            MyTaj.gameObject.SetActive(false);
        }
        // Deactivates the cards locally. The list itself is cleared only inside
        // HideCardOfRunninguttar.
        for (int j = 0; j < CardInRunningUtter.Count; j++)
        {
            CardInRunningUtter[j].SetActive(false);
        }
        // Broadcasts the clear only when the list holds exactly MaxPlayer cards, that is, a full
        // trick. The emptiness check before the next turn relies on this RPC having already run.
        if (PhotonNetwork.player.IsLocal && CardInRunningUtter.Count == MaxPlayer)
        {

            photonView.RPC("HideCardOfRunninguttar", PhotonTargets.All);
        }
        // The first four result checks compare Mindi totals with Total_Deck * 2, and each also
        // requires the other team to hold at least one Mindi. Example with Total_Deck = 1: team[0]
        // at 3 and team[1] at 1 gives a win here. Team[0] at 3 with team[1] at 0 skips this and
        // the next branch, and goes on to the equality and full-count checks.
        if (team[0].TotalMindi > (Global.Total_Deck * 2) && team[1].TotalMindi > 0)
        {

            // Disables the BoxCollider2D on each card in the local player's TotalCards, so
            // remaining cards no longer get 2D collider hits once a result is shown.
            foreach (var g in AllLobbyPlayers[PlayerIndex].TotalCards)
            {
                g.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            ResultText.GetComponent<Image>().sprite = YouWon;

            ShowResultPannel.SetActive(true);
            MyTurn.SetActive(false);
        
            ResultText.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().enabled = true;
            EnemySocket.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().Play("ShowResultAnimation", -1, 0);
            EnemySocket.GetComponent<Animator>().Play("ShowEnemyResult", -1, 0);
            ResultText.GetComponent<Animator>().Play("ResultTextAnimation", -1, 0);
            // ShowWinningStatus is invoked 1.5 seconds after the result animations start. This
            // coroutine ends without sending a next turn.
            Invoke("ShowWinningStatus",1.5f);
        }
        else if (team[1].TotalMindi > (Global.Total_Deck * 2) && team[0].TotalMindi > 0)
        {

            // Mirror of the win branch. The other team holds more than Total_Deck * 2 Mindi while
            // this team holds at least one.
            MyTurn.gameObject.SetActive(false);

   foreach (var g in AllLobbyPlayers[PlayerIndex].TotalCards)
            {
                g.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            ResultText.GetComponent<Image>().sprite = YouLose;
            ShowResultPannel.SetActive(true);
            MyTurn.SetActive(false);
     
            ResultText.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().enabled = true;
            EnemySocket.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().Play("ShowResultAnimation", -1, 0);
            EnemySocket.GetComponent<Animator>().Play("ShowEnemyResult", -1, 0);
            ResultText.GetComponent<Animator>().Play("ResultTextAnimation", -1, 0);
              Invoke("ShowWinningStatus",1.5f);
        }
        else if (team[0].TotalMindi == (Global.Total_Deck * 2) && team[0].TotalHand >= 7 && team[1].TotalMindi > 0)
        {
            // An exact tie at Total_Deck * 2 is won by the team with a TotalHand of 7 or more.
            // Example with Total_Deck = 1: 2 Mindi each, and team[0] with 7 hands, gives a win. If
            // neither team has 7 hands, every branch fails and play goes on.
            MyTurn.gameObject.SetActive(false);

            foreach (var g in AllLobbyPlayers[PlayerIndex].TotalCards)
            {
                g.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            ResultText.GetComponent<Image>().sprite = YouWon;
            MyTurn.SetActive(false);
        
            ShowResultPannel.SetActive(true);
            ResultText.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().enabled = true;
            EnemySocket.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().Play("ShowResultAnimation", -1, 0);
            EnemySocket.GetComponent<Animator>().Play("ShowEnemyResult", -1, 0);
            ResultText.GetComponent<Animator>().Play("ResultTextAnimation", -1, 0);
              Invoke("ShowWinningStatus",1.5f);
            
        }
        else if (team[1].TotalMindi == (Global.Total_Deck * 2) && team[1].TotalHand >= 7 && team[0].TotalMindi > 0)
        {
            // Mirror of the tie rule. Team[1] has exactly Total_Deck * 2 Mindi and at least 7
            // hands, so the local team loses.
            MyTurn.gameObject.SetActive(false);

            foreach (var g in AllLobbyPlayers[PlayerIndex].TotalCards)
            {
                g.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            ResultText.GetComponent<Image>().sprite = YouLose;
            MyTurn.SetActive(false);
         
            ShowResultPannel.SetActive(true);
            ResultText.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().enabled = true;
            EnemySocket.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().Play("ShowResultAnimation", -1, 0);
            EnemySocket.GetComponent<Animator>().Play("ShowEnemyResult", -1, 0);
            ResultText.GetComponent<Animator>().Play("ResultTextAnimation", -1, 0);
              Invoke("ShowWinningStatus",1.5f);
            
        }
        else if (team[1].TotalMindi == Global.Total_Deck * 4)
        {
            // Reached only when the four checks above fail, for example when one side has every
            // Mindi and the other has none. Example with Total_Deck = 1: team[1] at 4 and team[0]
            // at 0 fails the earlier branches because they need team[0] > 0, and it lands here as
            // a loss.
            MyTurn.gameObject.SetActive(false);
          
            foreach (var g in AllLobbyPlayers[PlayerIndex].TotalCards)
            {
                g.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            MyTurn.SetActive(false);
            // Only the full-count outcomes also play the PopExitScreen animation on Coat, on top
            // of the usual result panel.
            Coat.GetComponent<Animator>().enabled = true;
            Coat.GetComponent<Animator>().Play("PopExitScreen", -1, 0);
            ResultText.GetComponent<Image>().sprite = YouLose;
            ShowResultPannel.SetActive(true);
            ResultText.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().enabled = true;
            EnemySocket.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().Play("ShowResultAnimation", -1, 0);
            EnemySocket.GetComponent<Animator>().Play("ShowEnemyResult", -1, 0);
            ResultText.GetComponent<Animator>().Play("ResultTextAnimation", -1, 0);
              Invoke("ShowWinningStatus",1.5f);
       
        }
        else if (team[0].TotalMindi == Global.Total_Deck * 4)
        {
            // Mirror of the previous branch. Team[0] holds Total_Deck * 4 Mindi, so the local team
            // wins, again with the Coat animation.
            MyTurn.gameObject.SetActive(false);

            foreach (var g in AllLobbyPlayers[PlayerIndex].TotalCards)
            {
                g.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            MyTurn.SetActive(false);
            Coat.GetComponent<Animator>().enabled = true;
            Coat.GetComponent<Animator>().Play("PopExitScreen", -1, 0);
            ResultText.GetComponent<Image>().sprite = YouWon;
            ShowResultPannel.SetActive(true);
            ResultText.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().enabled = true;
            EnemySocket.GetComponent<Animator>().enabled = true;
            PlayerSocket.GetComponent<Animator>().Play("ShowResultAnimation", -1, 0);
            EnemySocket.GetComponent<Animator>().Play("ShowEnemyResult", -1, 0);
            ResultText.GetComponent<Animator>().Play("ResultTextAnimation", -1, 0);
            Invoke("ShowWinningStatus",1.5f);
        }
        else
        {
            // No result yet. The 2-second wait gives the HideCardOfRunninguttar RPC time to arrive
            // and empty the list before it is checked.
            yield return new WaitForSeconds(2f);
            // Only the master client, and only once the played cards list is empty, starts the
            // next trick. This keeps every client from sending its own turn RPCs.
            if (CardInRunningUtter.Count == 0 && PhotonNetwork.player.IsMasterClient)
            {

                // Sends player m the turn to every client, resets its timer to 0, and then runs
                // the room's next-trick setup. Player m is the same index that chose which side
                // got this trick's badges.
                photonView.RPC("SettheTurnOfPlayer", PhotonTargets.All, m, true);
                photonView.RPC("SetTimer", PhotonTargets.All, m, 0.0f);              
                  photonView.RPC("SetRoomNextUttar", PhotonTargets.All, m);
            }

        }
    }
    #region All RPC MEthod
    /// <summary>
    /// RPC every client receives after a trick with no result. It hands m to SetTheNextUttarOfRoom,
    /// guarded by the local-player check.
    /// </summary>
    [PunRPC]
    public void SetRoomNextUttar(int m)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            SetTheNextUttarOfRoom(m);
        }
    }

    /// <summary>
    /// RPC that deactivates each card still in CardInRunningUtter and then empties the list. The
    /// coroutine's emptiness check depends on this RPC.
    /// </summary>
    [PunRPC]
    public void HideCardOfRunninguttar()
    {
        
        if (PhotonNetwork.player.IsLocal)
        {
            foreach (GameObject g in CardInRunningUtter)
            {
                g.gameObject.SetActive(false);
            }
            // Clearing after deactivating means the next trick starts with an empty list. The
            // count of cards in it is then compared with MaxPlayer again.
            CardInRunningUtter.Clear();
        }
    }
   
    /// <summary>
    /// Coroutine that shows the highlight child of Player[id] and spins its second child. It runs
    /// until some other code sets AllowRotate to false.
    /// </summary>
    public IEnumerator HighlightedAnimation(int id,Image[] Player)
    {
        // AllowRotate is set to true only for other players' indexes. For the local index the flag
        // keeps its current value, so the spin may not run at all.
        if (id != PlayerIndex)
            AllowRotate = true;
        yield return new WaitForSeconds(.01f);
        // The short 0.01-second wait comes first, so the highlight appears after the current
        // frame's work.
        Player[id].transform.GetChild(0).gameObject.SetActive(true);
        // The loop re-reads the shared AllowRotate flag on each pass, so clearing it stops the
        // spin at its next check.
        while (AllowRotate)
        {
            yield return new WaitForSeconds(0.01f);
            // Rotates child 1 about z at -100 degrees per second, scaled by the frame's deltaTime.
            // The negative sign gives a clockwise spin on screen.
            Player[id].transform.GetChild(1).transform.Rotate(0,0,-100 * Time.deltaTime);
        }
    }
    #endregion
}
