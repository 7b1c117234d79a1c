/*
 * Sets up and deals each round of a networked card game over Photon and plays the first lead.
 * Cards are picked from the child containers of Cards and GameDeck is shuffled. Chosen cards go
 * out by name in RPCs, so each client fills its own lists with GameObject.Find; card names must
 * therefore be unique among active objects. A random group of comparison cards picks the dealer
 * seat (HighestIndex). The master client then cuts GameDeck into 13-card hands and sends them out.
 * Every client sorts its hands, plays the deal animation and sets turn and timer, and an AI
 * leader's first card is played before SetNextUttar hands over to SetTheNextUttar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class NetworkHundler : MonoBehaviour
{
    //This Function Return corresponding deck in animation(Ex. ak call all cards which have getting uttar in animation)
    public List<GameObject> AssignDeck(int count)
    {
        List<GameObject> AddCard = new List<GameObject>();
        // Count 1 takes all 52 children of Cards' first container. Count 2 takes first-container
        // cards whose tag parses above 6, plus the first 28 children of the second container
        // except four named ones. Any other count adds the first 28 children of the third
        // container as well, except two named ones. Each container must have at least as many
        // children as the loop reads.
        switch (count)
        {
            case 1:
                for (int i = 0; i < 52; i++)
                {
                    AddCard.Add(Cards.transform.GetChild(0).GetChild(i).gameObject);
                }
                break;
            case 2:
                for (int i = 0; i < 52; i++)
                {
                    // int.Parse throws a FormatException on a non-numeric tag, so every
                    // first-container card needs a numeric tag.
                    if (int.Parse(Cards.transform.GetChild(0).GetChild(i).gameObject.tag) > 6)
                    { 
                        AddCard.Add(Cards.transform.GetChild(0).GetChild(i).gameObject);
                    }
                    // The i < 28 test comes first and && short-circuits, so the second container
                    // is never indexed past 27 while the loop runs on to 51.
                    if (i < 28 && Cards.transform.GetChild(1).GetChild(i).gameObject.name != "f08 d1" && Cards.transform.GetChild(1).GetChild(i).gameObject.name != "c08 d1" && Cards.transform.GetChild(1).GetChild(i).gameObject.name != "l08 d1" && Cards.transform.GetChild(1).GetChild(i).gameObject.name != "k08 d1")
                    {
                        AddCard.Add(Cards.transform.GetChild(1).GetChild(i).gameObject);
                    }
                }
                break;
            default:
                for (int i = 0; i < 52; i++)
                {
                    if (int.Parse(Cards.transform.GetChild(0).GetChild(i).gameObject.tag) > 6)
                    {
                        AddCard.Add(Cards.transform.GetChild(0).GetChild(i).gameObject);
                    }
                    if (i < 28)
                    {
                        if (Cards.transform.GetChild(1).GetChild(i).gameObject.name != "k08 d1" && Cards.transform.GetChild(1).GetChild(i).gameObject.name != "c08 d1" && Cards.transform.GetChild(1).GetChild(i).gameObject.name != "f08 d1" && Cards.transform.GetChild(1).GetChild(i).gameObject.name != "l08 d1")
                        {
                            AddCard.Add(Cards.transform.GetChild(1).GetChild(i).gameObject);
                        }
                        // The third container is checked against its own two names, separately
                        // from the second container's test, so a card can be taken from one
                        // container and not the other at the same index.
                        if (Cards.transform.GetChild(2).GetChild(i).gameObject.name != "f08 d2" && Cards.transform.GetChild(2).GetChild(i).gameObject.name != "c08 d2")
                        { 
                            AddCard.Add(Cards.transform.GetChild(2).GetChild(i).gameObject);
                        }
                    }
                }
                break;
        }
        return AddCard;
    }

    //This Function Add Card In Card Holder List
    public void FillCompairCardList()
    {
        List<GameObject> AddCard = new List<GameObject>();
        int index = 0;
        // The first 52 children are cut into four groups of 13, stored in CheckC under keys 0 to
        // 3; indices 12, 25, 38 and 51 close each group. CreateListCards later draws one of these
        // keys.
        for (int i = 0; i < 52; i++)
        {
            AddCard.Add(Cards.transform.GetChild(0).GetChild(i).gameObject);
            if (i == 12 || i == 25 || i == 38 || i == 51)
            {
                // The group is copied into a new list because AddCard is cleared and reused for
                // the next group straight after.
                CheckC.Add(index, new List<GameObject>());
                foreach (GameObject g in AddCard)
                {
                    CheckC[index].Add(g);
                }
                AddCard.Clear();
                index++;
            }
        }
    }

    //This Function Shuffule the Cards
    public void ShuffleCard()
    {
        // HighCardAssign stays true through the dealer-choice phase; StartShuffulingTheCards sets
        // it back to false.
        HighCardAssign = true;
        List<GameObject> AddCard = new List<GameObject>();
        // Each position is swapped with a position drawn from the whole list. The order exists
        // only on the calling client; others learn the hands later by name through FillPlayerCard.
        for (int i = 0; i < GameDeck.Count; i++)
        {
            int rnd = UnityEngine.Random.Range(0, GameDeck.Count);
            GameObject tempGO = GameDeck[i];
            GameDeck[i] = GameDeck[rnd];
            GameDeck[rnd] = tempGO;
        }
        // Every shuffled card is scanned for tag "13", so the aces of all decks are reported.
        for (int i = 0; i < GameDeck.Count; i++)
        {
            if (GameDeck[i].tag == "13")
            {
                AddCard.Add(GameDeck[i]);
            }
        }
        foreach (GameObject g in AddCard)
        {
            // Each matching card goes out as its own RPC carrying only the name, and every client
            // looks it up locally.
            photonView.RPC("AddTotalAkka", PhotonTargets.All, g.name);
        }
        // CreateListCards runs only on this client and is where the dealer seat is chosen and
        // broadcast.
        CreateListCards();
    }

    //This RPC call is Send For full filled thr List of Akka 
    [PunRPC]
    public void AddTotalAkka(string Name)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            // TotalAekka is indexed by the first character of the card name, so an entry for that
            // character must already exist.
            TotalAekka[Name[0]].Add(GameObject.Find(Name));
        }
    }

    //This Function Shuffule the 4 Card and assign the player who get highest card in ShuflleCard()
    public void CreateListCards()
    {
        gameState = GameState.WeightForHighestCard;
        // Range with ints excludes the upper bound, so any of the groups 0..3 can be drawn.
        int value = UnityEngine.Random.Range(0, 4);
        List<GameObject> AddCard = new List<GameObject>();
        // AddCard refers to the list stored in CheckC, so the shuffle below reorders that stored
        // group in place.
        AddCard = CheckC[value];
        for (int i = 0; i < AddCard.Count; i++)
        {
            int rnd = UnityEngine.Random.Range(0, AddCard.Count);
            GameObject tempGO = AddCard[i];
            AddCard[i] = AddCard[rnd];
            AddCard[rnd] = tempGO;
        }
        foreach (GameObject g in AddCard)
        {
            // All 13 cards of the drawn group are sent, in shuffled order, to build
            // CheckhighestCard on every client. Only the first MaxPlayer of them are compared and
            // animated later.
            photonView.RPC("fillCheckhighestCard", PhotonTargets.All, g.name);
        }
        int temp = 0;
        // One card a seat is compared, and a strict > keeps the earliest of any equal highest
        // tags. HighestIndex becomes the dealer seat sent to all clients.
        for (int i = 0; i < MaxPlayer; i++)
        {
            // temp starts at 0, so a seat is chosen only if some tag is above 0; otherwise
            // HighestIndex keeps its old value. Example with MaxPlayer 4 and tags 5, 9, 9, 3: temp
            // goes 0→5 (seat 0), then 9 (seat 1); seat 2's 9 is not greater, so HighestIndex is 1.
            if (int.Parse(AddCard[i].tag) > temp)
            {
                HighestIndex = i;
                temp = int.Parse(AddCard[i].tag);
            }
        }
        photonView.RPC("CheckHighestCardPlayer", PhotonTargets.All, HighestIndex);

    }

    //This RPC call Full Field the deck which call after ShuflleCard()
    [PunRPC]
    public void fillCheckhighestCard(string card)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            GameObject found = GameObject.Find(card);
            if (found == null)
            {
                // A missing name is skipped, so later cards shift down one slot in
                // CheckhighestCard.
                return;
            }
            CheckhighestCard.Add(found);
        }
    }

    //This RPC call Send for Play The Animation of HighestCard when anyone get HighCard in ShuflleCard()
    [PunRPC]
    public void CheckHighestCardPlayer(int highestindex)
    {
        // Out-of-range seats are ignored. Otherwise the dealer seat also becomes the running seat
        // before the highlight animation starts.
        if (PhotonNetwork.player.IsLocal && highestindex >= 0 && highestindex < MaxPlayer)
        {
            HighestIndex = highestindex;
            RunningPlayearId = highestindex;
            StartCoroutine(WaitForHighLightedCard());
        }
    }

    //This Coroutine Play the High Light Animation after end of animation it FalseActive the animation GameObject
    IEnumerator WaitForHighLightedCard()
    {
        // index starts at the local seat and wraps at MaxPlayer, so clip i plays on card
        // (PlayerIndex + i) mod MaxPlayer. Example: PlayerIndex 2 with 4 players gives cards 2, 3,
        // 0, 1 clips 0 to 3, so each client sees its own card in clip slot 0.
        int index = PlayerIndex;
        List<string> AnimationList = new List<string>();
        List<string> AnimationDissableList = new List<string>();
        // Clip lists are chosen by table size and by Android devices over 7.5 inches. Any
        // MaxPlayer other than 4 uses the 6-player lists, and each list needs at least MaxPlayer
        // names.
        if (MaxPlayer == 4)
        {
            if (Application.platform == RuntimePlatform.Android && DeviceDiagonalSizeInInches() > 7.5f)
            {
                AnimationList = HighestDissable4playerMitab;
                AnimationDissableList = HighestDissable4playerMiTab;
            }
            else
            {
                AnimationList = Highest4player;
                AnimationDissableList = HighestDissable4player;
            }
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android && DeviceDiagonalSizeInInches() > 7.5f)
            {
                AnimationList = HighestDissable6playerMitab;
                AnimationDissableList = HighestDissable6playerMiTab;
            }
            else
            {
                AnimationList = Highest6player;
                AnimationDissableList = HighestDissable6player;
            }
        }
        for (int i = 0; i < MaxPlayer; i++)
        {
            CheckhighestCard[index].SetActive(true);
            CheckhighestCard[index].transform.rotation = Quaternion.Euler(0, 0, 0);
            CheckhighestCard[index].GetComponent<BoxCollider2D>().enabled = false;
            CheckhighestCard[index].GetComponent<Animator>().enabled = true;
            CheckhighestCard[index].GetComponent<Animator>().Play(AnimationList[i], -1, 0f);
            index++;
            if (index == MaxPlayer)
            {
                index = 0;
            }
        }
        // After four seconds the matching disable clips play, in the same rotated card order.
        yield return new WaitForSeconds(4);
        index = PlayerIndex;
        for (int i = 0; i < MaxPlayer; i++)
        {
            CheckhighestCard[index].GetComponent<Animator>().Play(AnimationDissableList[i], -1, 0f);
            index++;
            if (index == MaxPlayer)
            {
                index = 0;
            }
        }
        yield return new WaitForSeconds(.1f);
        // Only the master broadcasts the clean-up and starts dealing; the other clients wait for
        // these RPCs.
        if (PhotonNetwork.player.IsMasterClient)
        {
            for (int i = 0; i < MaxPlayer; i++)
            {
                photonView.RPC("DissableCard", PhotonTargets.All, CheckhighestCard[i].name);
            }
        }
        if (PhotonNetwork.player.IsMasterClient)
        {
            photonView.RPC("SetPositionOfCardAfterStart", PhotonTargets.All);
            // Dealing runs only on the master, after the reposition RPC has been sent, and the
            // hands reach the other clients through FillPlayerCard.
            AssignCardsToEveryPlayer();
        }

    }

    //This RPC call send to all and it Dissable the animation s
    [PunRPC]
    public void DissableCard(string name)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            GameObject found = GameObject.Find(name);
            if (found == null)
            {
                return;
            }
            found.GetComponent<Animator>().enabled = false;
            // This parks the card at y 10 with z reset to 0, while SetPositionOfCardAfterStart
            // keeps each card's z.
            found.transform.position = new Vector3(0, 10, 0);
        }
    }

    //This RPC call set the position of card after animation is complete
    [PunRPC]
    public void SetPositionOfCardAfterStart()
    {
        if (PhotonNetwork.player.IsLocal)
        {
            // Covers every card in CheckhighestCard, including the unused ones beyond MaxPlayer.
            foreach (GameObject g in CheckhighestCard)
            {
                g.GetComponent<Animator>().enabled = false;
                g.transform.position = new Vector3(0, 10, g.transform.position.z);
            }
        }
    }

    //This Function Create the deck of each player using GameDeck List
    public void AssignCardsToEveryPlayer()
    {
        List<GameObject> AddCard = new List<GameObject>();
        int index = 0;
        // GameDeck is cut into 13-card hands at indices 12, 25, 38, 51, 64 and 77, up to six
        // hands. A 52-card GameDeck yields hands 0 to 3, and any cards past the last cut go to no
        // hand.
        for (int i = 0; i < GameDeck.Count; i++)
        {
            AddCard.Add(GameDeck[i]);
            if (i == 12 || i == 25 || i == 38 || i == 51 || i == 64 || i == 77)
            {
                PlayerDeck.Add(index, new List<GameObject>());
                foreach (GameObject g in AddCard)
                {
                    PlayerDeck[index].Add(g);
                }
                AddCard.Clear();
                index++;
            }
        }
        // Hand j goes to seat (HighestIndex + j) mod MaxPlayer, so the dealer gets hand 0.
        // Example: HighestIndex 2 with 4 players sends hands 0, 1, 2, 3 to seats 2, 3, 0, 1.
        // PlayerDeck needs a hand for every j below MaxPlayer, so at least 13 × MaxPlayer cards.
        int start = HighestIndex;
        for (int j = 0; j < MaxPlayer; j++)
        {
            List<GameObject> AddCardSend = new List<GameObject>();
            AddCardSend = PlayerDeck[j];
            for (int i = 0; i < PlayerDeck[j].Count; i++)
            {
                photonView.RPC("FillPlayerCard", PhotonTargets.All, AddCardSend[i].name, start);
            }
            start++;
            if (start == MaxPlayer)
            {
                start = 0;
            }
        }
        // SortCard is sent only after every FillPlayerCard call from the loop above.
        photonView.RPC("SortCard", PhotonTargets.All);
    }

    //This RPC call is responsible for fillprocess of final decks of player
    [PunRPC]
    public void FillPlayerCard(string g, int index)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            // The seat is checked against AllLobbyPlayers.Count rather than MaxPlayer; bad seats
            // or missing cards are dropped.
            if (index < 0 || index >= AllLobbyPlayers.Count)
            {
                return;
            }
            GameObject found = GameObject.Find(g);
            if (found == null)
            {
                return;
            }
            AllLobbyPlayers[index].TotalCards.Add(found);
        }
    }

    //This RPC call call for sort the deck of each player according to format
    [PunRPC]
    public void SortCard()
    {
        if (PhotonNetwork.player.IsLocal)
        {
            for (int j = 0; j < AllLobbyPlayers.Count; j++)
            {
                if (Global.Gm_Mode == 1)
                {
                    List<GameObject> AddCardSend = AllLobbyPlayers[j].TotalCards;
                    // Each OrderBy re-sorts the whole sequence, so the final OrderByDescending
                    // alone decides the result: names in descending order. ToList makes a new
                    // list, so clearing TotalCards next does not empty it.
                    AddCardSend = AddCardSend.OrderBy(go => go.name).OrderBy(go => go.name).OrderByDescending(go => go.name).ToList();
                    AllLobbyPlayers[j].TotalCards.Clear();
                    foreach (GameObject g in AddCardSend)
                    {
                        AllLobbyPlayers[j].TotalCards.Add(g);
                    }
                }

                // Each card is frozen and straightened, then appended to one of four lists by the
                // first letter of its name. Any letter other than k, l or f goes to Chatti. The
                // lists are appended here, not cleared.
                foreach (GameObject g in AllLobbyPlayers[j].TotalCards)
                {
                    g.GetComponent<BoxCollider2D>().enabled = false;
                    g.GetComponent<Animator>().enabled = false;
                    g.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                    if (g.name[0] == 'k')
                    {
                        AllLobbyPlayers[j].Kali.Add(g);
                    }
                    else if (g.name[0] == 'l')
                    {
                        AllLobbyPlayers[j].Lali.Add(g);
                    }
                    else if (g.name[0] == 'f')
                    {
                        AllLobbyPlayers[j].Fali.Add(g);
                    }
                    else
                    {
                        AllLobbyPlayers[j].Chatti.Add(g);
                    }
                }
            }
            // In mode 0 the dealer's client animates face-down BackCards; every other case
            // animates the local hand.
            if (Global.Gm_Mode == 0 && PlayerIndex == HighestIndex)
            {
                StartCoroutine(StartShuffulingTheBackCards(MaxPlayer));
            }
            else
            {
                StartCoroutine(StartShuffulingTheCards(MaxPlayer));
            }
        }
    }

    //This Coroutine Gives or plays the animation of Shuffuling the Cards 
    IEnumerator StartShuffulingTheCards(int maxPlayer)
    {
        gameState = GameState.ShuffleCard;
        HighCardAssign = false;
        // Startposition is the dealer's seat relative to the local player, and the local player is
        // always relative slot MaxPlayer − 1. Example: HighestIndex 0, PlayerIndex 1, 4 players
        // gives −2 + 4 = 2.
        int Startposition = HighestIndex - PlayerIndex - 1;
        int count = 0;
        int checkShuffle = 0;
        int checkforposition = maxPlayer;
        int checkfordeck = maxPlayer;
        if (Startposition < 0)
        {
            Startposition = Startposition + maxPlayer;
        }
        int checkforbreak = Startposition;
        // Up to 14 rounds of up to MaxPlayer steps, 0.17 s each. Other relative seats get a
        // back-card clip and Startposition moves on; at the local slot the next hand card plays
        // "card1" to "card13" and Startposition resets to 0.
        while (count < 14)
        {
            int cnt = 0;
            while (cnt < checkfordeck)
            {
                // In the last round the loop stops once Startposition returns to its starting
                // value. The middle back card then moves up 10 units and the moving back card is
                // parked on it.
                if (count == 13 && Startposition == checkforbreak)
                {
                    MiddleBackCard.transform.position = new Vector3(MiddleBackCard.transform.position.x, MiddleBackCard.transform.position.y + 10f, MiddleBackCard.transform.position.z);
                    BackCard.GetComponent<Animator>().enabled = false;
                    BackCard.transform.position = MiddleBackCard.transform.position;
                    break;
                }
                if (Startposition != checkforposition - 1)
                {
                    BackCard.GetComponent<Animator>().enabled = true;
                    if (maxPlayer == 4)
                    {
                        BackCard.GetComponent<Animator>().Play(CardShuffle4Player[Startposition], -1, 0f);
                    }
                    else
                    {
                        BackCard.GetComponent<Animator>().Play(CardShuffle6Player[Startposition], -1, 0f);
                    }
                    Startposition++;
                    yield return new WaitForSeconds(.17f);
                }
                else
                {
                    // checkShuffle stops at 13, so after the thirteenth hand card a local-slot
                    // step only advances cnt.
                    if (checkShuffle < 13)
                    {
                        AllLobbyPlayers[PlayerIndex].TotalCards[checkShuffle].GetComponent<Animator>().enabled = true;
                        AllLobbyPlayers[PlayerIndex].TotalCards[checkShuffle].GetComponent<Animator>().Play("card" + (checkShuffle + 1));
                        yield return new WaitForSeconds(.17f);
                        checkShuffle++;
                        Startposition = 0;
                    }
                }
                cnt++;
            }
            count++;
        }
        yield return new WaitForSeconds(1);
        foreach (GameObject g in AllLobbyPlayers[PlayerIndex].TotalCards)
        {
            g.GetComponent<Animator>().enabled = false;
        }
        // Play begins with the dealer as running seat and first leader; only the master broadcasts
        // the turn and an empty timer.
        gameState = GameState.GameStart;
        RunningPlayearId = HighestIndex;
        firstUttarindex = RunningPlayearId;
        if (PhotonNetwork.player.IsMasterClient)
        {
            photonView.RPC("SettheTurnOfPlayer", PhotonTargets.All, HighestIndex, true);
            photonView.RPC("SetTimer", PhotonTargets.All, HighestIndex, 0f);
        }
        if (AllLobbyPlayers[RunningPlayearId].PlayerTag == "AIPlayer")
        {
            GameObject RandomCard = null;
            if (Global.Gm_Mode == 1)
            {
                if (PhotonNetwork.player.IsMasterClient)
                {
                    // In mode 1 the master alone chooses the AI lead and sends it by name to
                    // SettheCardsOfAiplayer.
                    RandomCard = HundleTheCardsPlayOfAIPlayear(firstUttarindex);
                    photonView.RPC("SettheCardsOfAiplayer", PhotonTargets.All, RandomCard.name, RunningPlayearId);
                }
            }
            else
            {
                if (PhotonNetwork.player.IsMasterClient)
                {
                    //Run every AI Managed By Mater Client
                    if (Totalplayer == 1)
                    {
                        // The two Random.Range draws are independent, so RandomCard and Hakam may
                        // differ. Only RandomCard's name is sent, and HideTheCardOfAiPlayer sets
                        // Hakam from that name on every client.
                        RandomCard = AllLobbyPlayers[RunningPlayearId].TotalCards[UnityEngine.Random.Range(0, AllLobbyPlayers[RunningPlayearId].TotalCards.Count)];
                        Hakam = AllLobbyPlayers[RunningPlayearId].TotalCards[UnityEngine.Random.Range(0, AllLobbyPlayers[RunningPlayearId].TotalCards.Count)];
                        photonView.RPC("HideTheCardOfAiPlayer", PhotonTargets.All, RandomCard.name, RunningPlayearId);
                    }
                }
                else
                {
                    // Non-master clients report to the master, and GetShuffulingResponce acts once
                    // it has counted Totalplayer − 1 replies.
                    photonView.RPC("GetShuffulingResponce", PhotonTargets.MasterClient);
                }
            }
        }
        else
        {
            // For a non-AI leader, only that player's client enables all hand colliders so any
            // card can be picked.
            if (PlayerIndex == RunningPlayearId)
            {
                foreach (GameObject g in AllLobbyPlayers[RunningPlayearId].TotalCards)
                {
                    g.GetComponent<BoxCollider2D>().enabled = true;
                }
            }
        }
    }

    //RPC send to all when any player comes in his turn
    [PunRPC]
    public void SettheTurnOfPlayer(int index, bool turn)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            SetPlayerTurn(index, turn);
        }
    }

    // Set Timer To All player RPC call
    [PunRPC]
    public void SetTimer(int index, float fillamount)
    {
        if (PhotonNetwork.player.IsLocal && index >= 0 && index < MaxPlayer)
        {
            // The local seat shows MyTimer, and vibrates when Vibrate is 1. Other seats map to
            // slot index − PlayerIndex − 1, wrapped. Example: MaxPlayer 6, PlayerIndex 4, index 1
            // gives −4 + 6 = 2, so Highlight6[2]; the seat after the local one is slot 0.
            if (index == PlayerIndex)
            {
                MyTimer.SetActive(true);
                if (Vibrate == 1)
                {
                    Handheld.Vibrate();
                }
                MyTimer.transform.GetChild(0).GetComponent<Image>().fillAmount = fillamount;
                MyTimer.transform.GetChild(0).GetComponent<StartTimer>().AllowTOPick = true;
            }
            else
            {
                int position = index - PlayerIndex - 1;
                if (position < 0)
                {
                    position += MaxPlayer;
                }
                if (MaxPlayer == 4)
                {
                    Highlight4[position].gameObject.SetActive(true);
                    Highlight4[position].GetComponent<Image>().fillAmount = fillamount;
                    Highlight4[position].GetComponent<StartTimer>().AllowTOPick = true;
                }
                else
                {
                    Highlight6[position].gameObject.SetActive(true);
                    Highlight6[position].GetComponent<Image>().fillAmount = fillamount;
                    Highlight6[position].GetComponent<StartTimer>().AllowTOPick = true;
                }
            }
        }
    }

    //This function False active the My timer gameobject and Also False active other Players relevent gameobject
    public void DissableTimer(int index)
    {
        if (index == PlayerIndex)
        {
            MyTimer.SetActive(false);
        }
        else
        {
            // Same seat-to-slot mapping as SetTimer, but with no range check on index.
            int position = index - PlayerIndex - 1;
            if (position < 0)
            {
                position += MaxPlayer;
            }
            if (MaxPlayer == 4)
            {
                Highlight4[position].gameObject.SetActive(false);
            }
            else
            {
                Highlight6[position].gameObject.SetActive(false);
            }
        }
    }


    //This RPC call for Master Client For checking that all player is connected there and there no lag some do....
    [PunRPC]
    public void GetShuffulingResponce()
    {
        // Sent only to the master client and with no IsLocal test; the counter is reset before the
        // card is chosen, so the next round counts from zero.
        CheckResponce++;
        if (CheckResponce == Totalplayer - 1)
        {
            CheckResponce = 0;
            //Hide Card Of AI Player
            PickCard = AllLobbyPlayers[RunningPlayearId].TotalCards[UnityEngine.Random.Range(0, AllLobbyPlayers[RunningPlayearId].TotalCards.Count)];
            Hakam = AllLobbyPlayers[RunningPlayearId].TotalCards[UnityEngine.Random.Range(0, AllLobbyPlayers[RunningPlayearId].TotalCards.Count)];
            photonView.RPC("HideTheCardOfAiPlayer", PhotonTargets.All, PickCard.name, RunningPlayearId);
        }
    }

    //Hide The Card OF AI Player Function
    [PunRPC]
    public void HideTheCardOfAiPlayer(string hakam, int playerindex)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            GameObject g2 = GameObject.Find(hakam);
            if (g2 == null || playerindex < 0 || playerindex >= MaxPlayer)
            {
                return;
            }
            // Every client sets Hakam from the broadcast name and removes it from its hand, so any
            // Hakam drawn earlier on the master is replaced.
            Hakam = g2;
            RemoveCard(Hakam);

            // Relative dealer slot, as in StartShuffulingTheCards, used to pick the hide clip
            // played on BackCards[0].
            int checkPosition = HighestIndex - PlayerIndex - 1;
            if (checkPosition < 0)
            {
                checkPosition = checkPosition + MaxPlayer;
            }
            BackCards[0].GetComponent<BoxCollider2D>().enabled = false;
            BackCards[0].GetComponent<Animator>().enabled = true;
            if (MaxPlayer == 4)
            {
                BackCards[0].GetComponent<Animator>().Play(HideHakamAnimation4Player[checkPosition], -1, 0f);
            }
            else
            {
                BackCards[0].GetComponent<Animator>().Play(HideHakamAnimation6Player[checkPosition], -1, 0f);
            }
            // The local hand is re-sorted and repositioned before the AI lead coroutine starts.
            // The master then re-highlights the dealer with an empty timer.
            SortCardOfLobbyPlayers(PlayerIndex);
            SetPositionOfAllCards();
            StartCoroutine(SetTheUttarOfAiPlayer(playerindex));
            if (PhotonNetwork.player.IsMasterClient)
            {
                //Highlight the player for pick card
                photonView.RPC("SetTimer", PhotonTargets.All, HighestIndex, 0f);
            }

        }
    }
    /// <summary>
    /// Mode-1 AI lead. The card joins CardInRunningUtter. If CheckAnyPlayerContainsAnyCard holds
    /// for its first letter and the local seat, only local cards with that letter become clickable;
    /// otherwise the whole local hand does. The card's play animation then starts.
    /// </summary>
    [PunRPC]
    public void SettheCardsOfAiplayer(string pick, int playerindex)
    {
        if (PhotonNetwork.player.IsLocal)
        {
            GameObject g2 = GameObject.Find(pick);
            if (g2 == null || playerindex < 0 || playerindex >= MaxPlayer)
            {
                return;
            }
            CardInRunningUtter.Add(g2);
            if (CheckAnyPlayerContainsAnyCard(g2.name[0], PlayerIndex))
            {
                foreach (GameObject g in AllLobbyPlayers[PlayerIndex].TotalCards)
                {
                    if (g.name[0] == g2.name[0])
                    {
                        g.GetComponent<BoxCollider2D>().enabled = true;
                    }
                }
            }
            else
            {
                foreach (GameObject g in AllLobbyPlayers[PlayerIndex].TotalCards)
                {
                    g.GetComponent<BoxCollider2D>().enabled = true;
                }
            }
            PlayCurrentCardAnimation(g2, playerindex);
        }
    }


    //This Coroutine lets the AI player lead its card after 2 seconds
    IEnumerator SetTheUttarOfAiPlayer(int playerindex)
    {
        // The two-second wait lets the hide animation play. Each client then picks the lead itself
        // with HundleTheCardsPlayOfAIPlayear; no RPC carries this card.
        yield return new WaitForSeconds(2);
        PickCard = HundleTheCardsPlayOfAIPlayear(firstUttarindex);
        CardInRunningUtter.Add(PickCard);
        if (CheckAnyPlayerContainsAnyCard(PickCard.name[0], PlayerIndex))
        {
            foreach (GameObject g in AllLobbyPlayers[PlayerIndex].TotalCards)
            {
                if (g.name[0] == PickCard.name[0])
                {
                    g.GetComponent<BoxCollider2D>().enabled = true;
                }
                // Animators are switched off for every local card in both branches, whether or not
                // its collider is enabled.
                g.GetComponent<Animator>().enabled = false;
            }
        }
        else
        {
            foreach (GameObject g in AllLobbyPlayers[PlayerIndex].TotalCards)
            {
                g.GetComponent<Animator>().enabled = false;
                g.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
        PlayCurrentCardAnimation(PickCard, playerindex);
    }

    //This Coroutine Gives or plays the animation of Shuffuling the BackCard
    IEnumerator StartShuffulingTheBackCards(int maxPlayer)
    {
        // Same deal sequence as StartShuffulingTheCards, but the local slot animates BackCards 0
        // to 12. This path leaves gameState, HighCardAssign and the AI lead untouched.
        int Startposition = HighestIndex - PlayerIndex - 1;
        int count = 0;
        int checkShuffle = 0;
        int checkforposition = maxPlayer;
        int checkfordeck = maxPlayer;
        if (Startposition < 0)
        {
            Startposition = Startposition + maxPlayer;
        }
        int checkforbreak = Startposition;
        foreach (GameObject g in BackCards)
        {
            g.GetComponent<BoxCollider2D>().enabled = false;
        }
        while (count < 14)
        {
            int cnt = 0;
            while (cnt < checkfordeck)
            {
                if (count == 13 && Startposition == checkforbreak)
                {
                    MiddleBackCard.transform.position = new Vector3(MiddleBackCard.transform.position.x, MiddleBackCard.transform.position.y + 10f, MiddleBackCard.transform.position.z);
                    BackCard.GetComponent<Animator>().enabled = false;
                    BackCard.transform.position = MiddleBackCard.transform.position;
                    break;
                }
                if (Startposition != checkforposition - 1)
                {
                    BackCard.GetComponent<Animator>().enabled = true;
                    if (maxPlayer == 4)
                    {
                        BackCard.GetComponent<Animator>().Play(CardShuffle4Player[Startposition], -1, 0f);
                    }
                    else
                    {
                        BackCard.GetComponent<Animator>().Play(CardShuffle6Player[Startposition], -1, 0f);
                    }
                    Startposition++;
                    yield return new WaitForSeconds(.17f);
                }
                else
                {
                    if (checkShuffle < 13)
                    {
                        BackCards[checkShuffle].GetComponent<Animator>().enabled = true;
                        BackCards[checkShuffle].GetComponent<Animator>().Play("card" + (checkShuffle + 1));
                        yield return new WaitForSeconds(.17f);
                        checkShuffle++;
                        Startposition = 0;
                    }
                }
                cnt++;
            }
            count++;
        }
        yield return new WaitForSeconds(1);
        RunningPlayearId = HighestIndex;
        firstUttarindex = RunningPlayearId;
        if (PhotonNetwork.player.IsMasterClient)
        {
            photonView.RPC("SettheTurnOfPlayer", PhotonTargets.All, HighestIndex, true);
            photonView.RPC("SetTimer", PhotonTargets.All, HighestIndex, 0f);
        }
        // The back cards become clickable only once the deal animation and the turn RPCs are done.
        foreach (GameObject g in BackCards)
        {
            g.GetComponent<Animator>().enabled = false;
            g.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    //This Function Return the Index of HakamPopup Animation
    public int GetHakamPopupIndex(GameObject Hakam)
    {
        int HakamIndex = 0;
        // Maps c, f, k and l to 0 to 3; any other first letter falls back to 0, the same as c. The
        // name must not be empty.
        switch (Hakam.name[0])
        {
            case 'c':
                HakamIndex = 0;
                break;
            case 'f':
                HakamIndex = 1;
                break;
            case 'k':
                HakamIndex = 2;
                break;
            case 'l':
                HakamIndex = 3;
                break;
        }
        return HakamIndex;
    }

    //Waiting for The PopUp Animation 
    public IEnumerator WaitForHakamPopupAnimation()
    {
        // As an IEnumerator it does nothing unless run with StartCoroutine; the sound plays only
        // when Sound is 1.
        yield return new WaitForSeconds(2);
        if (Sound == 1)
        {
            HakamSound.Play();
        }
        HakamPopup.GetComponent<Animator>().enabled = true;
        HakamPopup.GetComponent<Animator>().Play("HakamPopupAnimation", -1, 0f);
    }

    /// <summary>
    /// The master marks RunningPlayearId's turn, not playerindex's, before each client runs the
    /// card animation locally.
    /// </summary>
    public void PlayCurrentCardAnimation(GameObject Card, int playerindex)
    {
        if (PhotonNetwork.player.IsMasterClient)
        {
            photonView.RPC("SettheTurnOfPlayer", PhotonTargets.All, RunningPlayearId, true);
        }
        StartCoroutine(CurrentCarduttarAnimation(Card, playerindex));
    }

    //Coroutine Play The Animation Of Running Card .Means which card is going in utter
    IEnumerator CurrentCarduttarAnimation(GameObject card, int playerindex)
    {
        // SetUttar stays true while the card is moving and is cleared once it has landed.
        SetUttar = true;
        DissableTimer(playerindex);
        RemoveCard(card);
        if (HideHakamPadi)
        {
            HideHakamPadi = false;
        }
        if (PlayerIndex == playerindex)
        {
            // The rest of the local hand waits for the next turn.
            foreach (GameObject g in AllLobbyPlayers[PlayerIndex].TotalCards)
            {
                g.GetComponent<BoxCollider2D>().enabled = false;
            }
            SetPositionOfAllCards();
            // The local player's card moves to (0, −1.5, −count) at 50 units per second and turns
            // toward −180° at 2500° per second. Each played card gets a z one lower than the one
            // before. MoveTowards lands exactly on the target once within a step, so the equality
            // test ends the loop.
            Quaternion targetRotation = Quaternion.Euler(0, 0, -180);
            while (true)
            {
                yield return new WaitForSeconds(.001f);
                Vector3 position = new Vector3(0, -1.5f, -CardInRunningUtter.Count); //new pos
                card.transform.position = Vector3.MoveTowards(card.transform.position, position, 50f * Time.deltaTime);
                card.transform.rotation = Quaternion.RotateTowards(card.transform.rotation, targetRotation, 2500f * Time.deltaTime);
                if (card.transform.position == position)
                {
                    card.transform.rotation = Quaternion.Euler(0, 0, -180);
                    break;
                }
            }
        }
        else
        {
            // In mode 0 the first opponent card after the Hakam waits two extra seconds, once, and
            // then clears the flag.
            if (TimeForHakam && Global.Gm_Mode == 0)
            {
                yield return new WaitForSeconds(2);
                TimeForHakam = false;
            }
            // Same relative-seat mapping as SetTimer, choosing the pick clip for the player who
            // played.
            int AnimationIndex = playerindex - PlayerIndex - 1;
            if (AnimationIndex < 0)
            {
                AnimationIndex += MaxPlayer;
            }
            card.GetComponent<Animator>().enabled = true;
            if (MaxPlayer == 4)
            {
                card.GetComponent<Animator>().Play(PickCard4PlayerAnim[AnimationIndex], -1, 0f);
            }
            else
            {
                card.GetComponent<Animator>().Play(PickCard6PlayerAnim[AnimationIndex], -1, 0f);
            }
        }
        // After one second the master ends the turn and tells every client to move on to the next
        // uttar.
        yield return new WaitForSeconds(1);
        if (PhotonNetwork.player.IsMasterClient)
        {
            photonView.RPC("SettheTurnOfPlayer", PhotonTargets.All, RunningPlayearId, false);
        }
        SetUttar = false;
        if (PhotonNetwork.isMasterClient) //call for SetUttar to alll
        {
            photonView.RPC("SetNextUttar", PhotonTargets.All);
        }
    }

    //Set next uttar RPC
    [PunRPC]
    public void SetNextUttar()
    {
        // Each client runs SetTheNextUttar on its own state.
        if (PhotonNetwork.player.IsLocal)
        {
            SetTheNextUttar();
        }
    }
}
