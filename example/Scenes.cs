// Unity's part: the two scenes and the prefabs, built in code (there are no scene files), with
// blank placeholder art.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code when Host loads it: Fill gives each script's public references new
/// objects named after their fields, then the builders wire listeners and switch children off. The
/// cards are registered as prefabs once, at boot.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Build index of the table scene; AfterInterstitial's code 6 loads scene 3 by index, so the
    /// two have to agree.
    /// </summary>
    public const int TableIndex = 3;

    /// <summary>Table prices of the menu, ascending.</summary>
    public static readonly int[] TablePrices = { 100, 500, 1000, 5000, 10000 };

    // Objects a scene shows only when the scripts switch them on.
    static readonly HashSet<string> StartOff = new HashSet<string>
    {
        "SecoundScreen", "Loading_Screen", "HUD_panel", "Restore_failed_panel", "DisableRestore_failed_btn",
        "DarkExitPannel", "DisableComingSoonPanelbtn", "DisableNotEnoughCoinPanelBtn", "PannelDissableButton",
        "TableInformationPannelDissable", "TablePannelDisable", "ProfileDisableButton", "DisableSettingPannel",
        "DisableRewardedVideoAdsBtn", "WatchRewardedAdsBtn", "DailyRewardDissablePannel", "DissableAuthanticatePannel",
        "MoreGamesPannel", "DissableMoreAppsPannel", "AppAlreadyInstallAlert", "DissaleAlreadyInstallApp",
        "InstallApplicationPannel", "DissbleInstallApplicationPannel", "adImage", "CreateJoinPannelDissable",
        "MyTimer", "MyTurn", "ShowResultPannel", "TimerPannel", "ServerDisconnectPannel", "ServerDisconnectPannelDissable",
        "ContinueButton", "PopScreenDisable", "Not_enough_coins_panel_disable", "MyTaj"
    };

    // Fields that the scripts fill at run time, not the scene.
    static readonly HashSet<string> RunTime = new HashSet<string>
    {
        "Cards", "BackCard", "MiddleBackCard", "Hakam", "PickCard", "RunningFirstCard", "MainCanvas"
    };

    // Lengths of the Inspector arrays of the table.
    static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
    {
        ["Players4"] = 3, ["Players6"] = 5, ["Highlight4"] = 3, ["Highlight6"] = 5, ["PLayerImages"] = 3, ["PLayer6Images"] = 5,
        ["AiPlayerSprite"] = 20, ["AiPlayerName"] = 20, ["CardPosition4player"] = 4, ["CardPosition6player"] = 6,
        ["CardRotation4player"] = 4, ["CardRotation6player"] = 6, ["PositionOfCards"] = 13, ["PlayerPositions"] = 5,
        ["PlayerPositionsformitab"] = 5, ["OurSocketCardAnimation"] = 4, ["EnemySocketCardAnimation"] = 4,
        ["CardShuffle4Player"] = 3, ["CardShuffle6Player"] = 5, ["HideHakamAnimation4Player"] = 4, ["HideHakamAnimation6Player"] = 6,
        ["PickCard4PlayerAnim"] = 3, ["PickCard6PlayerAnim"] = 5, ["HakamOpenAnimation4"] = 4, ["HakamOpenAnimation6"] = 6,
        ["TimeforHukam4"] = 4, ["TimeforHukam6"] = 6, ["Highest4player"] = 4, ["HighestDissable4player"] = 4,
        ["Highest6player"] = 6, ["HighestDissable6player"] = 6, ["HighestDissable4playerMitab"] = 4,
        ["HighestDissable4playerMiTab"] = 4, ["HighestDissable6playerMitab"] = 6, ["HighestDissable6playerMiTab"] = 6,
        ["Star"] = 5, ["GamePlayButton"] = 3, ["tablePriceButton"] = TablePrices.Length
    };

    /// <summary>Forgets everything, registers the scenes and prefabs and loads the menu.</summary>
    public static void Boot()
    {
        // Host is reset first, and the Snapshot hook and both scenes are registered before the
        // menu loads, so the menu itself gets a snapshot.
        Host.Reset();
        Host.SceneLoaded = Game.Snapshot;
        Host.RegisterScene("MainCanvas", 0, BuildMenu);
        Host.RegisterScene("Table", TableIndex, BuildTable);
        BuildPrefabs();
        Host.LoadScene("MainCanvas");
    }

    static void BuildMenu()
    {
        new GameObject("Canvas").AddComponent<Canvas>();
        new GameObject("Purchase").AddComponent<Purchaser>();
        // The ad script survives scene loads, so a new one is made only when no instance is among
        // the loaded objects.
        if (GoogleMobileAdsDemoScript.instance == null || !Host.Objects.Contains(GoogleMobileAdsDemoScript.instance.gameObject))
            new GameObject("GoogleMobileAdsDemoScript").AddComponent<GoogleMobileAdsDemoScript>();
        MainGameScript menu = new GameObject("MainGameScript").AddComponent<MainGameScript>();
        // A copy, so changes the script makes never reach TablePrices.
        menu.tablePrice = (int[])TablePrices.Clone();
        // Fill has to come first: Name and tablePriceButton, used below, are null until it creates
        // them.
        Fill(menu);
        menu.Name.onValueChanged.AddListener(text => menu.ChangePlayerName());
        menu.Name.onEndEdit.AddListener(text => menu.EndEditName());
        // Each table button: child 2 the chosen mark, child 3 the lock; pressed, it selects its table.
        for (int i = 0; i < menu.tablePriceButton.Length; i++)
        {
            // A copy for each pass; capturing i would give every button the value it has after the
            // loop, 5.
            int table = i;
            StartOffChildren(menu.tablePriceButton[i].gameObject, 2, 3);
            menu.tablePriceButton[i].onClick.AddListener(() => menu.SelectTable(table));
        }
        // Children 1 and 2 of the more-games panel are its loading state, 3 and 4 its retry state.
        StartOffChildren(menu.MoreGamesPannel, 1, 2, 3, 4);
        DemoScript demo = new GameObject("DemoScript").AddComponent<DemoScript>();
        Fill(demo);
    }

    static void BuildTable()
    {
        GameObject table = new GameObject("NetworkHundler");
        table.AddComponent<PhotonView>();
        NetworkHundler hundler = table.AddComponent<NetworkHundler>();
        Fill(hundler);
        // Fill leaves "AiPlayerName0" and so on; they become "Player 1" to "Player 20".
        for (int i = 0; i < hundler.AiPlayerName.Length; i++) hundler.AiPlayerName[i] = "Player " + (i + 1);
        hundler.ShowDisconnectingPopUp = true;
        // Under TimerPannel, which starts off, the countdown shows and hides with it.
        hundler.CounDown.transform.SetParent(hundler.TimerPannel.transform);
        // Child 2 of the loading panel is its retry state.
        StartOffChildren(hundler.Lodingpannel, 2);
        // The trump popup's children, one a suit in GetHakamPopupIndex's order.
        StartOffChildren(hundler.HakamPopup, 0, 1, 2, 3);
        // Children 0 to 3 are named c, f, k and l, the letters the card names start with, so
        // screen paths show the suit.
        for (int i = 0; i < 4; i++) hundler.HakamPopup.transform.GetChild(i).gameObject.name = "cfkl"[i].ToString();
        // The six-player seats and every highlight start off; the four-player seats stay on.
        foreach (Image seat in hundler.Players6.Concat(hundler.Highlight4).Concat(hundler.Highlight6))
            seat.gameObject.SetActive(false);
    }

    static void StartOffChildren(GameObject parent, params int[] children)
    {
        // Throws when the parent has fewer children than an index needs.
        foreach (int i in children) parent.transform.GetChild(i).gameObject.SetActive(false);
    }

    static void BuildPrefabs()
    {
        GameObject cards = new GameObject("Cards");
        char[] suits = { 'c', 'f', 'k', 'l' };
        // Three decks of 52, 156 cards: faces 14 down to 2, each in suits c, f, k and l, named by
        // suit, two-digit face and deck, so the five of f in deck 1 is "f05 d1".
        for (int deck = 0; deck < 3; deck++)
        {
            GameObject d = new GameObject("Deck" + deck);
            d.transform.SetParent(cards.transform);
            for (int face = 14; face >= 2; face--)
                foreach (char suit in suits)
                {
                    GameObject card = Card(suit + face.ToString("00") + " d" + deck);
                    // The tag is the face minus one: an ace, 14, gets "13", and a two gets "1".
                    card.tag = (face - 1).ToString();
                    card.transform.SetParent(d.transform);
                }
        }
        // The whole tree of three decks is one prefab, Cards.
        Host.RegisterPrefab(cards);

        GameObject list = new GameObject("BackCardList");
        for (int i = 0; i < 13; i++)
        {
            GameObject back = Card("BackCard" + i);
            // Thirteen back cards, each with its spinner off until the table turns it on.
            back.AddComponent<RotateLoader>().enabled = false;
            back.transform.SetParent(list.transform);
        }
        Host.RegisterPrefab(list);
        Host.RegisterPrefab(Card("backCard"));
        Host.RegisterPrefab(Card("Middle_backCard"));
    }

    static GameObject Card(string name)
    {
        GameObject card = new GameObject(name);
        // Each card gets a blank sprite, a collider whose enabled state Screen marks with "*", and
        // an Animator.
        card.AddComponent<SpriteRenderer>().sprite = Blank(name);
        card.AddComponent<BoxCollider2D>();
        card.AddComponent<Animator>();
        return card;
    }

    static Sprite Blank(string name)
    {
        Texture2D tex = new Texture2D(4, 4) { name = name };
        return Sprite.Create(tex, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
    }

    /// <summary>Fills each public reference field with an object named after the field.</summary>
    static void Fill(MonoBehaviour script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields in RunTime are left for the scripts, and references already set are kept; a
            // single string or value-type field is never set below.
            if (RunTime.Contains(f.Name) || f.GetValue(script) != null && !f.FieldType.IsValueType && f.FieldType != typeof(string)) continue;
            Type t = f.FieldType;
            // Lengths come from the Lengths table, so an array or list that is not in it is made
            // empty.
            int n = Lengths.TryGetValue(f.Name, out int len) ? len : 0;
            if (t.IsArray && Placeable(t.GetElementType()))
            {
                Array a = Array.CreateInstance(t.GetElementType(), n);
                // Elements are named field plus index: Players4 gets Players40, Players41 and
                // Players42. String elements get those names as their values, and vectors are
                // zero.
                for (int i = 0; i < n; i++) a.SetValue(Make(t.GetElementType(), f.Name + i), i);
                f.SetValue(script, a);
            }
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && (t.GetGenericArguments()[0] == typeof(Image) || t.GetGenericArguments()[0] == typeof(string)))
            {
                IList l = (IList)Activator.CreateInstance(t);
                for (int i = 0; i < n; i++) l.Add(Make(t.GetGenericArguments()[0], f.Name + i));
                f.SetValue(script, l);
            }
            else if (Placeable(t) && t != typeof(string) && !t.IsValueType)
            {
                f.SetValue(script, Make(t, f.Name));
            }
        }
    }

    static bool Placeable(Type t) =>
        t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t == typeof(Sprite)
        || t == typeof(string) || t == typeof(Vector3) || t == typeof(Vector2);

    static object Make(Type t, string name)
    {
        if (t == typeof(string)) return name;
        if (t == typeof(Vector3)) return Vector3.zero;
        if (t == typeof(Vector2)) return Vector2.zero;
        if (t == typeof(Sprite)) return Blank(name);
        GameObject g = new GameObject(name);
        // StartOff is matched against this name, so it applies to single fields such as MyTurn,
        // not to array elements, whose names end in an index.
        if (StartOff.Contains(name)) g.SetActive(false);
        if (t == typeof(GameObject)) return g;
        // Transform and RectTransform come from the new object itself; any other component type is
        // added to it.
        if (t == typeof(Transform) || t == typeof(RectTransform)) return g.transform;
        return g.AddComponent(t);
    }
}
