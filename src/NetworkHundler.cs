/*
 * Runs the table of a Photon-networked card game in Unity. Start connects, and the client then
 * joins a random room with the same table properties or creates one. Every arrival makes the
 * clients rebuild the shared seat list AllLobbyPlayers through RPCs sent in one order. The master
 * client counts down from 10 by broadcasting StartCounDown each second; at zero it fills empty
 * seats with AI entries and starts the game, and RunGame deals by broadcasting card names. Seat n
 * belongs to the player with Photon ID n + 1, each client draws the other seats relative to its
 * own PlayerIndex, and several RPCs go to all clients but act only where their index argument
 * equals the local PlayerIndex.
 */
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public partial class NetworkHundler : MonoBehaviour
{



    #region properties

    /// <summary>
    /// Looks the PhotonView up with GetComponent on every read, so each RPC sent from this class
    /// repeats that lookup.
    /// </summary>
    public PhotonView photonView
    {
        get { return GetComponent<PhotonView>(); }
    }
    /// <summary>
    /// Called on Escape by Update; Start points it at ClickOnExitScreen and OnLeftRoom swaps in a
    /// handler that does nothing.
    /// </summary>
    public BackButtonDelegate BackButtonEvent;

    [Header("Panels")]
    public GameObject MyTimer, MyTurn, ShowResultPannel, TimerPannel, ServerDisconnectPannel, ServerDisconnectPannelDissable;
    public GameObject PlayerSocket, EnemySocket, WinningScreen, ResultText, Coat, HakamPopup, TimeForHukam, ExitPanel, InforMationScreen, SoundSwitch, VibrationSwitch, Not_enough_coins_panel, Lodingpannel;
    public Button ContinueButton, PopScreenDisable, Not_enough_coins_panel_disable;
    public Image MyTaj;
    public Text MindiText, CoinText, CounDown, RoomList, EnemyHandText, OurHandText, WinningTamText, LosingTamText;
    public InputField PlayerName;

    [Header("Seats")]
    public Image[] Players4, Players6, Highlight4, Highlight6;
    public List<Image> PLayerImages, PLayer6Images;
    public Sprite YouWon, YouLose, MySprite, OurPartner, EnemyPartner, BackCardSprite;
    public Sprite[] AiPlayerSprite;
    public string[] AiPlayerName;
    public AudioSource HakamSound, Pickmindi, GetMindi, EnymyGetMindi, WinningSound, ButtonClick;

    [Header("Layout")]
    public Vector3[] CardPosition4player, CardPosition6player, CardRotation4player, CardRotation6player, PositionOfCards;
    public Vector2[] PlayerPositions, PlayerPositionsformitab;

    [Header("Animations")]
    public string[] OurSocketCardAnimation, EnemySocketCardAnimation, CardShuffle4Player, CardShuffle6Player, HideHakamAnimation4Player, HideHakamAnimation6Player, PickCard4PlayerAnim, PickCard6PlayerAnim, HakamOpenAnimation4, HakamOpenAnimation6, TimeforHukam4, TimeforHukam6;
    public List<string> Highest4player, HighestDissable4player, Highest6player, HighestDissable6player, HighestDissable4playerMitab, HighestDissable4playerMiTab, HighestDissable6playerMitab, HighestDissable6playerMiTab;

    [Header("Game")]
    public GameObject Cards, BackCard, MiddleBackCard;
    /// <summary>
    /// One entry per seat, list index = seat; every client clears and refills it through
    /// ClearAllLobbyPlayers, ClearList and FillTheLobbyPlayers, so the order of those RPCs fixes
    /// each entry's PlayerId.
    /// </summary>
    public List<RoomPlayers> AllLobbyPlayers;
    /// <summary>
    /// Photon players in the order this client added them; SetPlayerList replays this order to
    /// rebuild AllLobbyPlayers on every client.
    /// </summary>
    public List<PhotonPlayer> LobbyPlayers;
    public List<GameObject> Players, BackCards, AllCards, GameDeck, CardInRunningUtter, CheckhighestCard;
    public List<byte[]> ProfileImage;
    public Dictionary<int, List<GameObject>> CheckC, PlayerDeck;
    /// <summary>
    /// Keyed by suit letter ('c', 'f', 'k', 'l'); SetTotalAkka gives each letter an empty list and
    /// ClickOnCard removes a played card from its letter's list.
    /// </summary>
    public Dictionary<char, List<GameObject>> TotalAekka, TotalMindi;
    /// <summary>
    /// Two sides: entry 0 feeds PlayerSocket and OurHandText, entry 1 feeds EnemySocket and
    /// EnemyHandText.
    /// </summary>
    public Team[] team;
    /// <summary>
    /// PlayerIndex is the local seat, RunningPlayearId the seat whose turn it is, and
    /// firstUttarindex the seat whose card sits first in CardInRunningUtter; seat arithmetic on
    /// them wraps modulo MaxPlayer. Timer is the lobby countdown in seconds, and Random_Index
    /// cycles 0 to 19 through AiPlayerSprite.
    /// </summary>
    public int MaxPlayer, PlayerIndex, HideIndex, SelectedTable, RunningPlayearId, firstUttarindex, HighestIndex, highestIndex, Totalplayer, CheckResponce, Timer, Random_Index, TotalUtter, OurSocketCount, EnemySocketCount, Katte_Hakam_player_id;
    public int PlayerCoin, TotalGameWon, Sound, Vibrate, touch, totalcoin;
    public bool HakamPadi, HideHakamPadi, TimeForHakam, ShowDisconnectingPopUp, AllowRotate, AllowToRotateWinningPlayer, HighCardAssign, SetUttar, SartCounDown;
    public GameObject Hakam, PickCard, RunningFirstCard;
    public GameState gameState;

    /// <summary>
    /// Runs only on the client whose PlayerIndex matches index. Each socket is reset to width 40
    /// and widened by 35 for each First flag that is false in its team, and each widening starts
    /// the next socket animation. Two false flags give width 110 and play animations 0 and 1. The
    /// child used is fixed per flag: Lali 2, Kali 0, Fali 3, Chatti 1.
    /// </summary>
    [PunRPC]
    public void SetSockets(int index)
    {
        if (PhotonNetwork.player.IsLocal && PlayerIndex == index)
        {
            OurSocketCount = 0;
            EnemySocketCount = 0;
            PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(40, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);
            EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(40, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

            if (!team[0].FirstLali)
            {
                PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);

                PlayerSocket.transform.GetChild(2).GetComponent<Animator>().enabled = true;
                PlayerSocket.transform.GetChild(2).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0f);
                OurSocketCount++;
            }
            if (!team[0].FirstKali)
            {
                PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);

                PlayerSocket.transform.GetChild(0).GetComponent<Animator>().enabled = true;
                PlayerSocket.transform.GetChild(0).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0f);
                OurSocketCount++;
            }
            if (!team[0].FirstFali)
            {
                PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);

                PlayerSocket.transform.GetChild(3).GetComponent<Animator>().enabled = true;
                PlayerSocket.transform.GetChild(3).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0f);
                OurSocketCount++;
            }

            if (!team[0].FirstChatti)
            {
                PlayerSocket.GetComponent<RectTransform>().sizeDelta = new Vector2(PlayerSocket.GetComponent<RectTransform>().sizeDelta.x + 35, PlayerSocket.GetComponent<RectTransform>().sizeDelta.y);

                PlayerSocket.transform.GetChild(1).GetComponent<Animator>().enabled = true;
                PlayerSocket.transform.GetChild(1).GetComponent<Animator>().Play(OurSocketCardAnimation[OurSocketCount], -1, 0f);
                OurSocketCount++;
            }

            if (!team[1].FirstLali)
            {
                EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

                EnemySocket.transform.GetChild(2).GetComponent<Animator>().enabled = true;
                EnemySocket.transform.GetChild(2).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0f);
                EnemySocketCount++;

            }
            if (!team[1].FirstKali)
            {
                EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

                EnemySocket.transform.GetChild(0).GetComponent<Animator>().enabled = true;
                EnemySocket.transform.GetChild(0).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0f);
                EnemySocketCount++;
            }
            if (!team[1].FirstFali)
            {
                EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

                EnemySocket.transform.GetChild(3).GetComponent<Animator>().enabled = true;
                EnemySocket.transform.GetChild(3).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0f);
                EnemySocketCount++;
            }
            if (!team[1].FirstChatti)
            {
                EnemySocket.GetComponent<RectTransform>().sizeDelta = new Vector2(EnemySocket.GetComponent<RectTransform>().sizeDelta.x + 35, EnemySocket.GetComponent<RectTransform>().sizeDelta.y);

                EnemySocket.transform.GetChild(1).GetComponent<Animator>().enabled = true;
                EnemySocket.transform.GetChild(1).GetComponent<Animator>().Play(EnemySocketCardAnimation[EnemySocketCount], -1, 0f);
                EnemySocketCount++;
            }

            EnemyHandText.text = "" + team[1].TotalHand;
            OurHandText.text = "" + team[0].TotalHand;

            // ShowMindiCount runs half a second later, through Unity's Invoke by method name.
            Invoke("ShowMindiCount", 0.50f);
            // On the local turn, choose which cards may be tapped: only cards whose collider is
            // switched on here can be hit by the tap test in Update.
            if (RunningPlayearId == PlayerIndex)
            {
                // Empty trick: any card may lead.
                if (CardInRunningUtter.Count == 0)
                {
                    foreach (var item in AllLobbyPlayers[RunningPlayearId].TotalCards)
                    {
                        item.GetComponent<BoxCollider2D>().enabled = true;
                    }
                }
                else if (CheckAnyPlayerContainsAnyCard(CardInRunningUtter[0].name[0], RunningPlayearId))
                {
                    // Holding the lead suit: lead-suit cards become tappable and the rest are only
                    // tinted, with trump cards taking the trump tint once the trump is open.
                    foreach (var item in AllLobbyPlayers[RunningPlayearId].TotalCards)
                    {
                        if (item.name[0] != CardInRunningUtter[0].name[0])
                        {
                            if (HakamPadi && item.name[0] == Hakam.name[0])
                            {
                                item.GetComponent<SpriteRenderer>().color = Global.DissableHakamColor;

                            }
                            else
                            {
                                item.GetComponent<SpriteRenderer>().color = Global.DissableCardColor;

                            }
                        }
                        else
                        {
                            item.GetComponent<BoxCollider2D>().enabled = true;
                        }
                    }
                }
                else if (Global.Gm_Mode == 1 && !HakamPadi)
                {
                    // Mode 1 with no trump open and no lead-suit card: every card is tappable and
                    // TimeForHakam is set, so the card played next becomes the trump in
                    // ClickOnCard.
                    foreach (var item in AllLobbyPlayers[RunningPlayearId].TotalCards)
                    {
                        item.GetComponent<BoxCollider2D>().enabled = true;
                    }

                    TimeForHakam = true;
                }
                else if (HakamPadi && Global.Gm_Mode == 0 && HideHakamPadi)
                {
                    // Mode 0 with the trump open and HideHakamPadi set: only trump cards are
                    // tappable when the seat holds any, otherwise all cards are.
                    if (CheckAnyPlayerContainsAnyCard(Hakam.name[0], RunningPlayearId))
                    {
                        foreach (var item in AllLobbyPlayers[RunningPlayearId].TotalCards)
                        {
                            if (item.name[0] == Hakam.name[0])
                                item.GetComponent<BoxCollider2D>().enabled = true;
                        }
                    }
                    else
                    {
                        foreach (var item in AllLobbyPlayers[RunningPlayearId].TotalCards)
                        {
                            item.GetComponent<BoxCollider2D>().enabled = true;
                        }


                    }
                }

            }

            FindThePlayerTurn();
        }
    }
    public void SetCards()
    {

       

    }




    /// <summary>
    /// Builds empty collections, reads saved settings and coins (5000 on first run), lays out
    /// six-seat tables, then connects with game version "1.0", which Photon uses to keep clients of
    /// other versions apart.
    /// </summary>
    void Start()
    {
        MaxPlayer = Global.TotalPLayer;
        AllLobbyPlayers = new List<RoomPlayers>();
        LobbyPlayers = new List<PhotonPlayer>();
        Players = new List<GameObject>();
        BackCards = new List<GameObject>();
        AllCards = new List<GameObject>();
        GameDeck = new List<GameObject>();
        CardInRunningUtter = new List<GameObject>();
        CheckhighestCard = new List<GameObject>();
        ProfileImage = new List<byte[]>();
        CheckC = new Dictionary<int, List<GameObject>>();
        PlayerDeck = new Dictionary<int, List<GameObject>>();
        TotalAekka = new Dictionary<char, List<GameObject>>();
        TotalMindi = new Dictionary<char, List<GameObject>>();
        // A fresh array starts both teams with default values; the loop then sets the four First
        // flags true, so SetSockets widens no socket until a flag turns false.
        team = new Team[2];
        for (int a = 0; a < 2; a++)
        {
            team[a].FirstChatti = true;
            team[a].FirstFali = true;
            team[a].FirstKali = true;
            team[a].FirstLali = true;
        }
        Sound = PlayerPrefs.GetInt("Sound", 1);
        Vibrate = PlayerPrefs.GetInt("Vibrate", 1);
        PlayerCoin = PlayerPrefs.GetInt("Coins", 5000);
        TotalGameWon = PlayerPrefs.GetInt("TotalGameWon", 0);
        SelectedTable = PlayerPrefs.GetInt("TableValue", Global.Table_Price);
        SetPlayerPositionInTable();
        BackButtonEvent = ClickOnExitScreen;
        PhotonNetwork.playerName = PlayerPrefs.GetString("PlayerName", "Guest");
        PhotonNetwork.ConnectUsingSettings("1.0");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackButtonEvent();
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Screen point to world point, then the 2D collider at that spot; disabled colliders
            // are not hit, so only cards switched on by the turn logic respond.
            Collider2D touched = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            if (touched != null)
            {
                ClickOnCard(touched.gameObject);
            }
        }
    }

    // A tap on one of the dealer's back cards hides it as trump; a tap on a card of the local hand
    // plays it, when it is the local player's turn.
    void ClickOnCard(GameObject card)
    {
        if (BackCards.Contains(card))
        {
            // Only in mode 0, by the seat at HighestIndex, on its turn and while no trump is
            // chosen; the back card's list index picks the card at the same index of the local
            // hand.
            if (Global.Gm_Mode == 0 && PlayerIndex == HighestIndex && AllLobbyPlayers[PlayerIndex].MyTurn && Hakam == null)
            {
                HideIndex = BackCards.IndexOf(card);
                Hakam = AllLobbyPlayers[PlayerIndex].TotalCards[HideIndex];
                // Every back card is switched off so a second tap cannot pick again.
                foreach (GameObject g in BackCards)
                {
                    g.GetComponent<BoxCollider2D>().enabled = false;
                }
                photonView.RPC("HideTheCardOfAiPlayer", PhotonTargets.All, Hakam.name, PlayerIndex);
            }
            // A back-card tap never goes on to play a card, even when the checks above fail.
            return;
        }
        // The local seat's card is due when the trick holds the cards of the seats before it.
        int position = PlayerIndex - firstUttarindex;
        // Example: firstUttarindex 3, PlayerIndex 1, MaxPlayer 4 gives -2 + 4 = 2, so the tap
        // counts only once two cards are in the trick.
        if (position < 0)
        {
            position += MaxPlayer;
        }
        // The tap is ignored unless it is the local turn, the trick is exactly at the local
        // position, and the card is in the local hand.
        if (RunningPlayearId != PlayerIndex || CardInRunningUtter.Count != position || !AllLobbyPlayers[PlayerIndex].TotalCards.Contains(card))
        {
            return;
        }
        // The first card played after TimeForHakam is set becomes the trump and its player is
        // recorded, before the card itself is sent.
        if (Global.Gm_Mode == 1 && TimeForHakam && !HakamPadi)
        {
            TimeForHakam = false;
            HakamPadi = true;
            Hakam = card;
            Katte_Hakam_player_id = PlayerIndex;
            SetHakamToAllPlayers();
        }
        if (Sound == 1 && card.tag == "9")
        {
            Pickmindi.Play();
        }
        // Tagged cards leave their suit letter's list in TotalAekka or TotalMindi; a card with
        // neither tag touches neither list.
        if (card.tag == "13")
        {
            TotalAekka[card.name[0]].Remove(card);
        }
        if (card.tag == "9")
        {
            TotalMindi[card.name[0]].Remove(card);
        }
        // Every client, the local one included, receives the played card by name and seat.
        photonView.RPC("SetAnimationOfAiPlayerCard", PhotonTargets.All, card.name, PlayerIndex);
    }

    private void OnJoinedRoom()
    {
        // Player ID n sits at index n - 1.
        PlayerIndex = PhotonNetwork.player.ID - 1;
        // FillTheLobbyPlayers adds this player's seat entry on every client, and SettheLocalPlayer
        // sets each client's Totalplayer to this client's LobbyPlayers count.
        LobbyPlayers.Add(PhotonNetwork.player);
        photonView.RPC("FillTheLobbyPlayers", PhotonTargets.All, PhotonNetwork.player.NickName, "Player");
        photonView.RPC("SettheLocalPlayer", PhotonTargets.All, LobbyPlayers.Count);
        // FetchObject waits half a second for the room's spawned card objects before collecting
        // them.
        StartCoroutine(FetchObject());
        // Only the master client runs the countdown; the others just show the numbers it
        // broadcasts.
        if (PhotonNetwork.player.IsMasterClient)
        {
            Timer = 10;
            TimerPannel.SetActive(true);
            StartCoroutine(StartTimer());
        }
    }

    // The turn marker of a seat: MyTurn for the local seat, the seat's marker for the others.
    public void SetPlayerTurn(int index, bool turn)
    {
        // Copied out, changed and written back: with a value-type entry, changing the copy alone
        // would leave the list as it was.
        RoomPlayers player = AllLobbyPlayers[index];
        player.MyTurn = turn;
        AllLobbyPlayers[index] = player;
        if (index == PlayerIndex)
        {
            MyTurn.SetActive(turn);
            return;
        }
        // Seat slot relative to the local seat, where slot 0 is the seat after it. Example:
        // MaxPlayer 4, PlayerIndex 2, index 0 gives 0 - 2 - 1 = -3 + 4 = 1.
        int position = index - PlayerIndex - 1;
        if (position < 0)
        {
            position += MaxPlayer;
        }
        Image[] seats = MaxPlayer == 4 ? Players4 : Players6;
        if (turn)
        {
            StartCoroutine(HighlightedAnimation(position, seats));
        }
        else
        {
            AllowRotate = false;
            seats[position].transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    // Shows the trump to every player: its cards tinted and the trump popup.
    public void SetHakamToAllPlayers()
    {
        // SetHakamColor runs on every client; the popup below is shown only on this one.
        photonView.RPC("SetHakamColor", PhotonTargets.All);
        int index = GetHakamPopupIndex(Hakam);
        // Only the child at the returned index among the first four is shown; an index outside 0
        // to 3 hides them all.
        for (int a = 0; a < 4; a++)
        {
            HakamPopup.transform.GetChild(a).gameObject.SetActive(a == index);
        }
        StartCoroutine(WaitForHakamPopupAnimation());
    }

    // The table's pot: every seat's price.
    public void CoinAnimation()
    {
        // Example: a price of 500 at a 4-seat table shows 2000.
        CoinText.text = (Global.Table_Price * MaxPlayer).ToString();
    }

    public void ButtonSoundPlay()
    {
        if (Sound == 1)
        {
            ButtonClick.Play();
        }
    }

    // The screen's diagonal in inches, from its size in pixels and its dots per inch.
    public float DeviceDiagonalSizeInInches()
    {
        // Example: 1200 by 1920 pixels at 240 dpi is 5 by 8 inches, a diagonal of about 9.43. A
        // dpi of 0 makes both float divisions infinite, and so the result.
        float screenWidth = Screen.width / Screen.dpi;
        float screenHeight = Screen.height / Screen.dpi;
        return Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));
    }

    public void SetKapatPlayer(int playerId, char suit)
    {
        // playerId indexes AllLobbyPlayers directly, so it must be below the list's count; the
        // entry is written back as in SetPlayerTurn.
        RoomPlayers player = AllLobbyPlayers[playerId];
        player.KapatUttar = suit;
        AllLobbyPlayers[playerId] = player;
    }

    public void SetKapatFlag(int playerId, bool value)
    {
        RoomPlayers player = AllLobbyPlayers[playerId];
        player.Kapat = value;
        AllLobbyPlayers[playerId] = player;
    }

    // An empty list of aces and of tens for each suit letter, filled while the deck is dealt.
    public void SetTotalAkka()
    {
        // Assigning new lists drops whatever the previous game left, which is why SetGameStart
        // calls this before dealing.
        foreach (char suit in new char[] { 'c', 'f', 'k', 'l' })
        {
            TotalAekka[suit] = new List<GameObject>();
            TotalMindi[suit] = new List<GameObject>();
        }
    }

    #region Fillling player cards
    /// <summary>
    /// Runs only where PlayerIndex equals index. The card is found by its scene object name and
    /// filed under TotalCards and under a suit list chosen by the name's first letter; any letter
    /// other than 'c', 'f' or 'k' goes to Lali.
    /// </summary>
    [PunRPC]
    public void FillPlayerCards(int index, int id, string cardname)
    {
        if (PhotonNetwork.player.IsLocal && PlayerIndex == index)
        {

            GameObject gm = GameObject.Find(cardname);
            AllLobbyPlayers[id].TotalCards.Add(gm);
            if (cardname[0] == 'c')
            {
                AllLobbyPlayers[id].Chatti.Add(gm);
            }
            else if (cardname[0] == 'f')
            {
                AllLobbyPlayers[id].Fali.Add(gm);
            }
            else if (cardname[0] == 'k')
            {
                AllLobbyPlayers[id].Kali.Add(gm);
            }
            else
            {
                AllLobbyPlayers[id].Lali.Add(gm);
            }
        }
    }

    /// <summary>
    /// Empties the hands of the first MaxPlayer seats on the matching client. The new team array
    /// holds default values, so its First flags are false here, not the true that Start sets.
    /// </summary>
    [PunRPC]
    public void ClearLobbyplayers(int index)
    {
        if (PhotonNetwork.player.IsLocal && PlayerIndex == index)
        {
            for (int a = 0; a < MaxPlayer; a++)
            {

                AllLobbyPlayers[a].Chatti.Clear();
                AllLobbyPlayers[a].Fali.Clear();
                AllLobbyPlayers[a].Kali.Clear();
                AllLobbyPlayers[a].Lali.Clear();
                AllLobbyPlayers[a].TotalCards.Clear();
            }
            team = new Team[2];
        }
    }
    #endregion
    /// <summary>
    /// Appends the played card by name, in play order, on the matching client only.
    /// </summary>
    [PunRPC]
    public void SettheCardInRunningUttar(string gm, int index)
    {
        if (PhotonNetwork.player.IsLocal && PlayerIndex == index)
        {
            CardInRunningUtter.Add(GameObject.Find(gm));
        }

    }

    /// <summary>
    /// Lets the matching client lay out the current trick through SetPosition.
    /// </summary>
    [PunRPC]
    public void SetPositionOfPlayerTable(int index)
    {
        if (PhotonNetwork.player.IsLocal && PlayerIndex == index)
        {
            StartCoroutine(SetPosition());
        }
    }

    /// <summary>
    /// Shows each other player's profile picture in its relative seat slot; a null entry keeps the
    /// slot's current image.
    /// </summary>
    [PunRPC]
    public void SetThePlayerImage()
    {
        if (PhotonNetwork.player.IsLocal)
        {
            List<Image> TEMP = new List<Image>();
            if (MaxPlayer == 4)
            {
                TEMP = PLayerImages;
            }
            else
            {
                TEMP = PLayer6Images;
            }

            for (int a = 0; a < ProfileImage.Count; a++)
            {
                if (a != PlayerIndex)
                {
                    // Same seat-slot mapping as SetPlayerTurn: slot 0 is the seat after the local
                    // one.
                    int newindex = a - PlayerIndex - 1;
                    if (newindex < 0)
                    {
                        newindex = newindex + MaxPlayer;
                    }
                    if (ProfileImage[a] != null)
                    {
                        byte[] textByte = ProfileImage[a];

                        Texture2D tex = null;

                        // The 2 by 2 size is only a start; LoadImage resizes the texture to the
                        // decoded image.
                        tex = new Texture2D(2, 2);

                        tex.LoadImage(textByte);

                        // The sprite spans the whole texture with a centred pivot.
                        TEMP[newindex].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    }


                }

            }
        }

    }

    /// <summary>
    /// Example: firstUttarindex 0, PlayerIndex 2, MaxPlayer 4 gives 0 - 2 - 1 = -3 + 4 = 1, so the
    /// first trick card goes to slot 1 and each next card to the next slot, wrapping to 0.
    /// </summary>
    public IEnumerator SetPosition()
    {
        int start = firstUttarindex - PlayerIndex - 1;
        if (start < 0)
        {
            start = start + MaxPlayer;
        }
        // The cards keep animating for 0.2 s before their animators are switched off and they are
        // placed.
        yield return new WaitForSeconds(0.20f);
        // The 6-seat and 4-seat branches differ only in which position and rotation arrays they
        // read.
        if (MaxPlayer == 6)
        {
            for (int a = 0; a < CardInRunningUtter.Count; a++)
            {
                // Trick cards become untappable and stop animating; each later card gets a lower
                // z, -a, than the one before.
                CardInRunningUtter[a].GetComponent<BoxCollider2D>().enabled = false;
                CardInRunningUtter[a].GetComponent<Animator>().enabled = false;
                CardInRunningUtter[a].transform.position = new Vector3(CardPosition6player[start].x, CardPosition6player[start].y, -a);
                CardInRunningUtter[a].transform.rotation = Quaternion.Euler(0, 0, CardRotation6player[start].z);
                start++;
                if (start == MaxPlayer)
                {
                    start = 0;
                }

            }

        }
        else
        {
            for (int a = 0; a < CardInRunningUtter.Count; a++)
            {
                CardInRunningUtter[a].GetComponent<BoxCollider2D>().enabled = false;
                CardInRunningUtter[a].GetComponent<Animator>().enabled = false;
                CardInRunningUtter[a].transform.position = new Vector3(CardPosition4player[start].x, CardPosition4player[start].y, -a);
                CardInRunningUtter[a].transform.rotation = Quaternion.Euler(0, 0, CardRotation4player[start].z);
                start++;
                if (start == MaxPlayer)
                {
                    start = 0;
                }

            }

        }


    }

    /// <summary>
    /// Waits half a second for the objects that Spawning created through Photon, found by their
    /// "(Clone)" names. Every child of the back-card list becomes a back card, and every grandchild
    /// of Cards goes into AllCards.
    /// </summary>
    IEnumerator FetchObject()
    {
        yield return new WaitForSeconds(0.50f);
        Cards = GameObject.Find("Cards(Clone)");
        BackCard = GameObject.Find("backCard(Clone)");
        MiddleBackCard = GameObject.Find("Middle_backCard(Clone)");

        Cards.transform.position = Vector3.zero;
        foreach (Transform item in GameObject.Find("BackCardList(Clone)").transform)
        {
            BackCards.Add(item.gameObject);
        }
        foreach (Transform item in Cards.transform)
        {
            foreach (Transform c in item.transform)
            {


                AllCards.Add(c.gameObject);
            }
        }
    }

    /// <summary>
    /// Whichever client runs this broadcasts its own RunningPlayearId, and
    /// GivetheRunningPlayerIdResponce makes every client adopt that value.
    /// </summary>
    [PunRPC]
    public void SetRunningPlayerId()
    {
        photonView.RPC("GivetheRunningPlayerIdResponce", PhotonTargets.All, RunningPlayearId);
    }
    [PunRPC]
    public void GivetheRunningPlayerIdResponce(int id)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            RunningPlayearId = id;
        }

    }

    /// <summary>
    /// Once connected, waits one second and then looks for a match.
    /// </summary>
    private void OnConnectedToPhoton()
    {
        StartCoroutine(WaitForCreateRoom());
    }
    IEnumerator WaitForCreateRoom()
    {
        yield return new WaitForSeconds(1f);
        ClickOnFindOnlineMatch();
    }

    // Joins an open room of this table (price, mode, decks and size), or creates one.
    public void ClickOnFindOnlineMatch()
    {
        // The Join flag of the ads script's instance chooses between joining a random room and
        // creating one outright.
        if (GoogleMobileAdsDemoScript.instance.Join)
        {
            // Only rooms whose lobby-visible properties match price, mode and deck count, and
            // whose size is MaxPlayer, are candidates.
            PhotonNetwork.JoinRandomRoom(TableProperties(), (byte)MaxPlayer);
        }
        else
        {
            CreateTableRoom();
        }
    }

    /// <summary>
    /// No matching room: this client creates one and so becomes its master.
    /// </summary>
    private void OnPhotonRandomJoinFailed(object[] codeAndMsg)
    {
        CreateTableRoom();
    }

    void CreateTableRoom()
    {
        RoomOptions options = new RoomOptions();
        options.MaxPlayers = (byte)MaxPlayer;
        options.CustomRoomProperties = TableProperties();
        // These three keys are published to the lobby, which is what lets JoinRandomRoom filter on
        // them.
        options.CustomRoomPropertiesForLobby = new string[] { Global.TablePrice, Global.GameMode, Global.TotalDeck };
        // A null name lets the server pick the room's name.
        PhotonNetwork.CreateRoom(null, options, TypedLobby.Default);
    }

    PhotonHashtable TableProperties()
    {
        PhotonHashtable properties = new PhotonHashtable();
        properties.Add(Global.TablePrice, Global.Table_Price);
        properties.Add(Global.GameMode, Global.Gm_Mode);
        properties.Add(Global.TotalDeck, Global.Total_Deck);
        return properties;
    }

    /// <summary>
    /// On a connection failure the first two loading children are hidden and the third is shown; a
    /// failed room creation below does the same.
    /// </summary>
    private void OnFailedToConnectToPhoton(DisconnectCause cause)
    {
        Lodingpannel.transform.GetChild(0).gameObject.SetActive(false);
        Lodingpannel.transform.GetChild(1).gameObject.SetActive(false);
        Lodingpannel.transform.GetChild(2).gameObject.SetActive(true);

    }

    /// <summary>
    /// While ShowDisconnectingPopUp is false, a call only sets it. Later calls show the disconnect
    /// panels, make Escape do nothing, and set timeScale to 0, which halts WaitForSeconds
    /// coroutines and Invoke calls because they run on scaled time.
    /// </summary>
    private void OnLeftRoom()
    {
        if (ShowDisconnectingPopUp)
        {
            BackButtonEvent = () =>
            {
                return;
            };

            ServerDisconnectPannel.SetActive(true);
            ServerDisconnectPannelDissable.SetActive(true);

            Time.timeScale = 0f;
        }
        else
        {
            ShowDisconnectingPopUp = true;
        }



    }

    private void OnPhotonCreateRoomFailed(object[] codeAndMsg)
    {
        Lodingpannel.transform.GetChild(0).gameObject.SetActive(false);
        Lodingpannel.transform.GetChild(1).gameObject.SetActive(false);
        Lodingpannel.transform.GetChild(2).gameObject.SetActive(true);
    }
    /// <summary>
    /// The leaver's seat, ID - 1, is kept but tagged AIPlayer, and Totalplayer drops by one. Its
    /// cards return to the trump or normal colour and lose their colliders.
    /// </summary>
    private void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
    {
        RoomPlayers gm = AllLobbyPlayers[otherPlayer.ID - 1];
        gm.PlayerTag = "AIPlayer";
        AllLobbyPlayers[otherPlayer.ID - 1] = gm;
        Totalplayer--;
        foreach (var item in AllLobbyPlayers[otherPlayer.ID - 1].TotalCards)
        {
            if (HakamPadi && item.name[0] == Hakam.name[0])
            {
                item.GetComponent<SpriteRenderer>().color = Global.HakamColor;
            }
            else
            {
                item.GetComponent<SpriteRenderer>().color = Global.NormalCardColor;
            }
            item.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
    /// <summary>
    /// Six-seat tables only: the five other seats are shown and placed, using the tablet positions
    /// on Android screens above 7.5 inches diagonal. Even slots (first, third and fifth seat after
    /// the local one) get the EnemyPartner sprite, odd slots OurPartner.
    /// </summary>
    public void SetPlayerPositionInTable()
    {
        if (MaxPlayer == 6)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (DeviceDiagonalSizeInInches() > 7.5f)
                {
                    for (int a = 0; a < MaxPlayer - 1; a++)
                    {
                        Players6[a].gameObject.SetActive(true);

                        Players6[a].transform.GetComponent<RectTransform>().anchoredPosition = PlayerPositionsformitab[a];

                        if (a % 2 == 0)
                        {
                            Players6[a].GetComponent<Image>().sprite = EnemyPartner;
                        }
                        else
                        {
                            Players6[a].GetComponent<Image>().sprite = OurPartner;
                        }

                    }
                }
                else
                {
                    for (int a = 0; a < MaxPlayer - 1; a++)
                    {
                        Players6[a].gameObject.SetActive(true);

                        Players6[a].transform.GetComponent<RectTransform>().anchoredPosition = PlayerPositions[a];

                        if (a % 2 == 0)
                        {
                            Players6[a].GetComponent<Image>().sprite = EnemyPartner;
                        }
                        else
                        {
                            Players6[a].GetComponent<Image>().sprite = OurPartner;
                        }

                    }
                }

            }
            else
            {
                for (int a = 0; a < MaxPlayer - 1; a++)
                {
                    Players6[a].gameObject.SetActive(true);

                    Players6[a].transform.GetComponent<RectTransform>().anchoredPosition = PlayerPositions[a];

                    if (a % 2 == 0)
                    {
                        Players6[a].GetComponent<Image>().sprite = EnemyPartner;
                    }
                    else
                    {
                        Players6[a].GetComponent<Image>().sprite = OurPartner;
                    }

                }
            }

        }
    }
    /// <summary>
    /// The room's creator spawns the shared card objects and gets the Continue button.
    /// </summary>
    private void OnCreatedRoom()
    {
        Spawning();
        ContinueButton.gameObject.SetActive(true);
    }


    private void OnReceivedRoomListUpdate()
    {
        RoomList.text = "Room list :-" + PhotonNetwork.GetRoomList().Length;
    }



    /// <summary>
    /// Runs on clients already in the room when someone joins; at MaxPlayer the room is closed and
    /// hidden, so no one else can join or see it.
    /// </summary>
    private void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        StartCoroutine(SetPlayerList(newPlayer));
        Totalplayer++;
        if (Totalplayer == MaxPlayer)
        {
            PhotonNetwork.room.IsOpen = false;
            PhotonNetwork.room.IsVisible = false;
        }

    }

    /// <summary>
    /// After a one-second wait the newcomer is listed and gets a placeholder object tagged
    /// "player". Every client's seat list is then cleared and, with more than one player, refilled
    /// from LobbyPlayers in this client's order, so seat indices agree. SetTable(true) then redraws
    /// the seats and resets the master's Timer to 10.
    /// </summary>
    IEnumerator SetPlayerList(PhotonPlayer P)
    {
        yield return new WaitForSeconds(1);
        LobbyPlayers.Add(P);
        GameObject Gm = new GameObject();
        Gm.name = P.NickName;
        Gm.tag = "player";
        Players.Add(Gm);
        photonView.RPC("ClearAllLobbyPlayers", PhotonTargets.All);
        if (LobbyPlayers.Count > 1)
        {
            photonView.RPC("ClearList", PhotonTargets.All);
            yield return new WaitForSeconds(1);
            foreach (var item in LobbyPlayers)
            {

                photonView.RPC("FillTheLobbyPlayers", PhotonTargets.All, item.NickName, "Player");

            }

            photonView.RPC("SetTable", PhotonTargets.All, true);
        }
        // Every client's Totalplayer becomes this client's LobbyPlayers count.
        photonView.RPC("SettheLocalPlayer", PhotonTargets.All, LobbyPlayers.Count);

    }



    [PunRPC]
    public void ClearAllLobbyPlayers()
    {
        if (PhotonNetwork.player.IsLocal)
        {
            AllLobbyPlayers.Clear();
        }
    }




    /// <summary>
    /// Appends a seat with empty hand lists. Its PlayerId is the list count before the add, so the
    /// call order sets the ids. KapatUttar starts as '\0'.
    /// </summary>
    [PunRPC]
    public void FillTheLobbyPlayers(string PlayerName, string Playertag)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            RoomPlayers Players = new RoomPlayers();
            Players.PlayerTag = Playertag;
            Players.PlayerName = PlayerName;
            Players.PlayerId = AllLobbyPlayers.Count;
            Players.Chatti = new List<GameObject>();
            Players.Fali = new List<GameObject>();
            Players.HakamUttar = new List<char>();
            Players.Kali = new List<GameObject>();
            Players.KapatUttar = new char();
            Players.Lali = new List<GameObject>();
            Players.TotalCards = new List<GameObject>();
            Players.Kapat = false;
            Players.MyTurn = false;
            AllLobbyPlayers.Add(Players);
        }
    }

    /// <summary>
    /// Writes names, and AI sprites, into the MaxPlayer - 1 seat slots, walking seats from the
    /// Photon ID (the seat after the local one) and wrapping at MaxPlayer. Example: MaxPlayer 4 and
    /// ID 3 visit seats 3, 0 and 1 for slots 0, 1 and 2.
    /// </summary>
    [PunRPC]
    public void SetTable(bool Allow)
    {
        if (PhotonNetwork.player.IsLocal)
        {



            int playerId = PhotonNetwork.player.ID;
            for (int a = 0; a < MaxPlayer - 1; a++)
            {
                if (playerId == MaxPlayer)
                {
                    playerId = 0;
                }
                // Seats not yet in the list are skipped, and their slots stay as they were.
                if (playerId < AllLobbyPlayers.Count && MaxPlayer == 4)
                {

                    // AI sprites cycle through the first 20 entries, starting from Random_Index,
                    // which SetRandomIndex sets on every client to the master's pick.
                    if (AllLobbyPlayers[playerId].PlayerTag == "AIPlayer")
                    {
                        PLayerImages[a].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = AiPlayerSprite[Random_Index];
                        Random_Index++;
                        if (Random_Index == 20)
                            Random_Index = 0;
                    }

                    PLayerImages[a].transform.GetChild(2).GetComponent<Text>().text = AllLobbyPlayers[playerId].PlayerName;
                }
                else if (playerId < AllLobbyPlayers.Count && MaxPlayer == 6)
                {
                    if (AllLobbyPlayers[playerId].PlayerTag == "AIPlayer")
                    {
                        PLayer6Images[a].transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = AiPlayerSprite[Random_Index];
                        Random_Index++;
                        if (Random_Index == 20)
                            Random_Index = 0;
                    }
                    PLayer6Images[a].transform.GetChild(2).GetComponent<Text>().text = AllLobbyPlayers[playerId].PlayerName;
                }
                playerId++;
            }
            if (PhotonNetwork.player.IsMasterClient && Allow)
            {
                Timer = 10; // the time will reset if new player join
            }

        }
    }
    /// <summary>
    /// Restarts the countdown from 10 in a new StartTimer loop.
    /// </summary>
    public void StartTimerAgain()
    {
        Timer = 10;
        StartCoroutine(StartTimer());
    }
    /// <summary>
    /// Has the same effect as ClearAllLobbyPlayers; SetPlayerList sends both before refilling.
    /// </summary>
    [PunRPC]
    void ClearList()
    {
        if (PhotonNetwork.player.IsLocal)
        {
            AllLobbyPlayers.Clear();
        }
    }

    /// <summary>
    /// Sends SetTurn(a, false) for every seat but the running one. For the running seat,
    /// TimeForHakam is set only when that seat is local, no trump is open, a card leads the trick
    /// and the hand has none of the lead suit.
    /// </summary>
    public void FindThePlayerTurn()
    {
        for (int a = 0; a < AllLobbyPlayers.Count; a++)
        {
            if (a == RunningPlayearId)
            {
                if (a == PlayerIndex && !HakamPadi && CardInRunningUtter.Count != 0)
                {
                    if (!CheckAnyPlayerContainsAnyCard(CardInRunningUtter[0].name[0], PlayerIndex))
                    {

                        TimeForHakam = true;
                    }


                }
            }
            else
            {
                SetTurn(a, false);
            }
        }
    }

    /// <summary>
    /// Scene objects belong to the room rather than to this client; FetchObject later finds them by
    /// their "(Clone)" names.
    /// </summary>
    void Spawning()
    {

        PhotonNetwork.InstantiateSceneObject("Cards", Vector3.zero, Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("backCard", Vector3.zero, Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("Middle_backCard", Vector3.zero, Quaternion.identity, 0, null);
        PhotonNetwork.InstantiateSceneObject("BackCardList", new Vector3(0, 0, 0), Quaternion.identity, 0, null);

    }

    /// <summary>
    /// The new master shows Continue. While the game has not started or cards are being assigned,
    /// it carries on the countdown from the Timer it last received, or starts the game at once when
    /// that value is 0 or less.
    /// </summary>
    void OnMasterClientSwitched(PhotonPlayer newMasterClient)
    {
        if (PhotonNetwork.player == newMasterClient)
        {
            ContinueButton.gameObject.SetActive(true);

            if (gameState==GameState.NotStarted || gameState==GameState.AssignCards)
            {
                if (Timer>0)
                StartCoroutine(StartTimer());
                else
                {
                    photonView.RPC("SetGameStart",PhotonTargets.All);
                }
            }

        }
    }

    /// <summary>
    /// After 0.2 s, compares the trick size with the number of seats from firstUttarindex up to the
    /// running seat. When they are equal, SetNextUttar goes to all; otherwise
    /// HundleTheCardsPlayOfAIPlayear picks the running seat's card, which is sent to all. Example:
    /// firstUttarindex 3, running seat 1, MaxPlayer 4 gives -2 + 4 = 2.
    /// </summary>
    IEnumerator CheckForUttar()
    {

        yield return new WaitForSeconds(0.20f);

        int running_table_count = RunningPlayearId - firstUttarindex;
        if (running_table_count < 0)
        {
            running_table_count = running_table_count + MaxPlayer;

        }
        if (CardInRunningUtter.Count == running_table_count)
        {

            photonView.RPC("SetNextUttar", PhotonTargets.All);
        }
        else
        {
            PickCard = HundleTheCardsPlayOfAIPlayear(firstUttarindex);


            photonView.RPC("SettheCardsOfAiplayer", PhotonTargets.All, PickCard.name, RunningPlayearId);
        }
    }



    public void ClickOnDisconnectNetwork()
    {
        PhotonNetwork.Disconnect();

    }




    public void SetPLayerName()
    {
        PlayerPrefs.SetString("PLayerName", PlayerName.text);

    }

    /// <summary>
    /// Master only: each second Timer drops by one and the value goes to all clients, so from 10
    /// the values sent are 9 down to -1 before the loop ends. A client that stops being master
    /// leaves the loop, and SetTable(true) resetting Timer to 10 makes the same loop count again.
    /// </summary>
    IEnumerator StartTimer()
    {

        while (Timer>=0)
        {
            if (PhotonNetwork.player.IsMasterClient)
            {

                yield return new WaitForSeconds(1);
                Timer = Timer - 1;
                photonView.RPC("StartCounDown", PhotonTargets.All, Timer);
            }
            else
            {
                break;
            }

        }

        
    }

    /// <summary>
    /// Every client stores the broadcast time and shows it. At 0 the master starts the game, first
    /// filling the empty seats when the room is short.
    /// </summary>
    [PunRPC]
    public void StartCounDown(int time)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            Timer = time;
            CounDown.text = "match starts in "+ time;
            if (time == 0 && PhotonNetwork.player.IsMasterClient)
            {
                if (Totalplayer == MaxPlayer)
                {
                    photonView.RPC("SetGameStart", PhotonTargets.All);
                }
                else
                {
                    // Example: MaxPlayer 6, Totalplayer 4 and index 18 add AI names 18 and 19;
                    // index 19 would give 19, then 0. Random.Range with ints never returns 20.
                    int missingplayer = MaxPlayer - Totalplayer;
                    int index = Random.Range(0, 20);
                    // The start index goes out first, so SetTable draws sprites from the same
                    // point on every client.
                    photonView.RPC("SetRandomIndex", PhotonTargets.All, index);
                    for (int a = 0; a < missingplayer; a++)
                    {
                        photonView.RPC("FillTheLobbyPlayers", PhotonTargets.All, AiPlayerName[index], "AIPlayer");
                        index++;
                        if (index == 20)
                        {
                            index = 0;
                        }

                    }
                    // Passing false keeps the master's Timer from being reset to 10.
                    photonView.RPC("SetTable", PhotonTargets.All, false);
                    photonView.RPC("SetGameStart", PhotonTargets.All);
                }
            }
        }
       
    }
    [PunRPC]
    public void SetRandomIndex(int index)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            Random_Index = index;
        }
    }

    /// <summary>
    /// Every client clears the deck, hides the countdown, shows the pot, resets the TotalAekka and
    /// TotalMindi lists, charges the table price and saves coins and games played. Example: 5000
    /// coins at a price of 500 leaves 4500. Only the master then closes the room and deals 2.5 s
    /// later.
    /// </summary>
    [PunRPC]
    public void SetGameStart()
    {

        if (PhotonNetwork.player.IsLocal)
        {
            GameDeck.Clear();
            TimerPannel.SetActive(false);
            SartCounDown = false;
            CoinAnimation();
            SetTotalAkka();
            PlayerCoin = PlayerCoin - Global.Table_Price;

            PlayerPrefs.SetInt("Coins", PlayerCoin);
            PlayerPrefs.SetInt("TotalGamePlayed", PlayerPrefs.GetInt("TotalGamePlayed", 0) + 1);
            if (PhotonNetwork.player.IsMasterClient)
            {
                PhotonNetwork.room.IsOpen = false;
                PhotonNetwork.room.IsVisible = false;
                Invoke("RunGame", 2.50f);
            }
        }

    }
    /// <summary>
    /// Runs on the master: fills the compare lists, builds the deck through AssignDeck from
    /// Global.Total_Deck, sends every card name in deck order, then shuffles.
    /// </summary>
    public void RunGame()
    {
        gameState = GameState.AssignCards;
        FillCompairCardList();
        GameDeck = AssignDeck(Global.Total_Deck); // directly get the deck from Assign Deck Function
        foreach (var item in GameDeck)
        {
            photonView.RPC("GetGameDeck", PhotonTargets.All, item.name);

        }
        ShuffleCard();
    }
    /// <summary>
    /// Non-master clients rebuild GameDeck in the master's order and reset each card to opaque
    /// white; the master is skipped because RunGame already set its GameDeck.
    /// </summary>
    [PunRPC]
    public void GetGameDeck(string c_name)
    {
        if (PhotonNetwork.player.IsLocal && !PhotonNetwork.player.IsMasterClient)
        {
            GameObject.Find(c_name).gameObject.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            GameDeck.Add(GameObject.Find(c_name));
        }

    }



    /// <summary>
    /// Every client takes the sender's LobbyPlayers count as its Totalplayer.
    /// </summary>
    [PunRPC]
    public void SettheLocalPlayer(int count)
    {


        if (PhotonNetwork.player.IsLocal)
        {
            Totalplayer = count;
        }


    }


    #endregion
}
