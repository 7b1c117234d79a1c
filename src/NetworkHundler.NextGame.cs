/*
 * Resets a card table for another round when the player chooses to continue, as long as their coin
 * balance covers the table price. The reset clears every player's hand and trick lists, rebuilds
 * the deck and score dictionaries, returns the cards, back cards, sockets and popups to their
 * start positions, and restores the default team flags. Once the local reset is done, only the
 * master client broadcasts SetGameStart, so one round start goes to every client. If the balance
 * is too low, a not-enough-coins panel is shown instead. Other members load the home scene and
 * declare the back-button handler type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using System.Linq;

using UnityEngine.SceneManagement;

public partial class NetworkHundler : MonoBehaviour {
    #region All RPC methods earlier

    /// <summary>
    /// Marked as a Photon RPC, so it can run on clients through the network as well as from a local
    /// click; each client checks its own PlayerCoin before resetting.
    /// </summary>
    [PunRPC]
    public void ClickOnContinueButton()
	{
        if (PhotonNetwork.player.IsLocal)
        {
            // A balance equal to the table price still passes; for example, 500 coins at a 500
            // table continues.
            if (PlayerCoin >= Global.Table_Price)
            {
                // While the next round is being set up, the back button switches to the exit
                // screen handler.
                BackButtonEvent = ClickOnExitScreen;
                WinningScreen.GetComponent<Animator>().Play("WinningScreenDisableAnimation",-1,0f);

                #region Work for Player and AI both
                // Saves the current balance under the "Coins" key before any round state is
                // cleared.
                PlayerPrefs.SetInt("Coins", PlayerCoin);

                CheckC = new Dictionary<int, List<GameObject>>();
                CoinText.text = string.Empty;



                // Hands, the four per-suit lists, the HakamUttar list, turn state and Kapat state
                // are cleared for each of the MaxPlayer seats, so no cards carry over into the
                // next deal.
                for (int i = 0; i < MaxPlayer; i++)
                {
                    AllLobbyPlayers[i].Chatti.Clear();
                    AllLobbyPlayers[i].Fali.Clear();
                    AllLobbyPlayers[i].Kali.Clear();
                    AllLobbyPlayers[i].Lali.Clear();
                    AllLobbyPlayers[i].TotalCards.Clear();
                    SetTurn(i, false);
                    SetKapatPlayer(i, '\0');
                    AllLobbyPlayers[i].HakamUttar.Clear();
                    SetKapatFlag(i, true);
                }
                // Only x and y are reset here; z is kept so the card's draw order stays the same.
                MiddleBackCard.transform.position = new Vector3(0, 0, MiddleBackCard.transform.position.z);
                // New empty dictionaries replace the old ones rather than being cleared.
                PlayerDeck = new Dictionary<int, List<GameObject>>();
                TotalAekka = new Dictionary<char, List<GameObject>>();
                TotalMindi = new Dictionary<char, List<GameObject>>();


                BackCard.gameObject.SetActive(true);
                BackCard.gameObject.GetComponent<Animator>().enabled = false;
                BackCard.transform.position = new Vector3(0, 0, BackCard.transform.position.z);
                // These fields hold the hakam choice, the current trick and whose turn it is; all
                // go back to their start values.
                Hakam = null;
                TimeForHakam = false;
                touch = 0;
                RunningPlayearId = 0;
                CardInRunningUtter = new List<GameObject>();
                RunningFirstCard = null;
                HakamPadi = false;

                #region Player socket companent rest

                // The animator is turned off before the RectTransform is set, so no animation
                // overwrites the reset layout. The socket is pinned to the bottom-left corner.
                PlayerSocket.GetComponent<Animator>().enabled = false;
                PlayerSocket.GetComponent<RectTransform>().pivot = new Vector2(0, 0);
                PlayerSocket.GetComponent<RectTransform>().anchorMax = Vector2.zero;
                PlayerSocket.GetComponent<RectTransform>().anchorMin = Vector2.zero;

                // On an iPhone whose screen diagonal is over 7.5 inches, the player socket is
                // raised to y 120. Every other device uses the 10,10 corner offset.
                if (Application.platform == RuntimePlatform.IPhonePlayer && DeviceDiagonalSizeInInches() > 7.5f)
                {
                    PlayerSocket.GetComponent<RectTransform>().anchoredPosition = new Vector3(10f, 120f, 0f);
                }
                else
                {
                    PlayerSocket.GetComponent<RectTransform>().anchoredPosition = new Vector2(10f, 10f);
                }

                PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(40, 60);
                // Five child counters are reset to "0", but only the first four children have
                // their animators and positions reset below.
                PlayerSocket.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";
                PlayerSocket.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";
                PlayerSocket.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";
                PlayerSocket.transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";
                PlayerSocket.transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";

                PlayerSocket.transform.GetChild(0).GetComponent<Animator>().enabled = false;
                PlayerSocket.transform.GetChild(1).GetComponent<Animator>().enabled = false;
                PlayerSocket.transform.GetChild(2).GetComponent<Animator>().enabled = false;
                PlayerSocket.transform.GetChild(3).GetComponent<Animator>().enabled = false;

                PlayerSocket.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                PlayerSocket.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                PlayerSocket.transform.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                PlayerSocket.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);

                #endregion

                #region Enemy socket companent rest

                // Mirrors the player socket reset, but pins this socket to the top-right corner
                // with a -10,-10 offset.
                EnemySocket.GetComponent<Animator>().enabled = false;
                EnemySocket.GetComponent<RectTransform>().pivot = new Vector2(1, 1);
                EnemySocket.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
                EnemySocket.GetComponent<RectTransform>().anchorMin = new Vector2(1, 1);
                EnemySocket.GetComponent<RectTransform>().anchoredPosition = new Vector2(-10f, -10f);
                EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(40, 60);
                EnemySocket.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";
                EnemySocket.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";
                EnemySocket.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";
                EnemySocket.transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";
                EnemySocket.transform.GetChild(4).GetChild(0).GetChild(0).GetComponent<Text>().text = "0";

                EnemySocket.transform.GetChild(0).GetComponent<Animator>().enabled = false;
                EnemySocket.transform.GetChild(1).GetComponent<Animator>().enabled = false;
                EnemySocket.transform.GetChild(2).GetComponent<Animator>().enabled = false;
                EnemySocket.transform.GetChild(3).GetComponent<Animator>().enabled = false;

                EnemySocket.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                EnemySocket.transform.GetChild(1).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                EnemySocket.transform.GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                EnemySocket.transform.GetChild(3).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                ShowResultPannel.SetActive(false);
                // A fresh two-element array replaces the teams. Each team's four First flags are
                // then set back to true.
                team = new Team[2];
                team[0].FirstChatti = true;
                team[0].FirstFali = true;
                team[0].FirstKali = true;
                team[0].FirstLali = true;
                team[1].FirstChatti = true;
                team[1].FirstFali = true;
                team[1].FirstKali = true;
                team[1].FirstLali = true;
                totalcoin = 0;
                OurSocketCount = 0;
                EnemySocketCount = 0;
                #endregion

                // A zero scale hides the hakam popup until it is animated again.
                HakamPopup.GetComponent<Animator>().enabled = false;
                HakamPopup.GetComponent<RectTransform>().localScale = Vector2.zero;
                HakamPopup.GetComponent<RectTransform>().position = Vector2.zero;
                // Each card is reactivated, its animator is turned off, and it is placed at local
                // y 10, unrotated, fully opaque and clickable again.
                foreach (var card in AllCards)
                {
                    card.gameObject.SetActive(true);
                    card.gameObject.GetComponent<Animator>().enabled = false;
                    card.transform.localPosition = new Vector3(0f, 10f, 0f);
                    card.transform.rotation = Quaternion.Euler(0, 0, 0);
                    card.gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    card.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                }

                // The back cards get the same reset, plus their sprite set back to BackCardSprite
                // and their RotateLoader turned off.
                for (int i = 0; i < BackCards.Count; i++)
                {
                    BackCards[i].SetActive(true);
                    BackCards[i].GetComponent<Animator>().enabled = false;
                    BackCards[i].transform.position = new Vector3(0f, 10f, 0f);
                    BackCards[i].transform.rotation = Quaternion.Euler(0, 0, 0);
                    BackCards[i].GetComponent<BoxCollider2D>().enabled = true;
                    BackCards[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                    BackCards[i].GetComponent<SpriteRenderer>().sprite = BackCardSprite;
                    BackCards[i].GetComponent<RotateLoader>().enabled = false;
                }
                ResultText.GetComponent<Animator>().enabled = false;
                ResultText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 70f, 0f);
                AllowToRotateWinningPlayer = false;
                Coat.GetComponent<Animator>().enabled = false;
                // A zero scale hides the coat display until its animator runs again.
                Coat.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                // Only the master client sends SetGameStart, so the new round starts once for the
                // whole room even though every client runs this reset.
                if (PhotonNetwork.player.IsMasterClient)
                {
                    photonView.RPC("SetGameStart", PhotonTargets.All);
                }
                
                #endregion
            }
            else
            {
                // An empty handler turns the back button off while the not-enough-coins panel is
                // open.
                BackButtonEvent = () => { };
                // The panel's animator is switched on and its enable animation is played from the
                // start, at normalized time 0.
                Not_enough_coins_panel_disable.gameObject.SetActive(true);
                Not_enough_coins_panel.GetComponent<Animator>().enabled = true;
                Not_enough_coins_panel.GetComponent<Animator>().Play("SettingPannelEnable", -1, 0f);
            }
        }
    }
	#endregion

	/// <summary>
	/// Loads the "MainCanvas" scene asynchronously and in single mode, so the current table scene
	/// is replaced.
	/// </summary>
	public void ClickOnhomebutton()
	{
        SceneManager.LoadSceneAsync("MainCanvas");
    }

    /// <summary>
    /// Signature for parameterless back-button handlers such as the one held in BackButtonEvent.
    /// </summary>
    public delegate void BackButtonDelegate();
}
