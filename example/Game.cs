// The host's commands: what a player does with the phone, and the screen it then shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>Game time that passes after each command.</summary>
    public const float Step = 0.5f;

    /// <summary>
    /// The scene last printed; when the loaded scene differs from it, Screen lists everything
    /// instead of only changes.
    /// </summary>
    static string shownScene;
    /// <summary>
    /// The last value printed for each key: "on" or "off" for an object, the text, state or sprite
    /// name for a component, and the whole line for the hand and trick lists. Changed compares
    /// against it and overwrites it.
    /// </summary>
    static readonly Dictionary<object, string> seen = new Dictionary<object, string>();

    /// <summary>Runs one command line and returns the screen it leaves.</summary>
    public static string Do(string line)
    {
        // At most three parts, so the third keeps its inner spaces: "type Name Big Bob" gives
        // type, Name and "Big Bob". Press and tap join the parts again with single spaces, so
        // their names may contain spaces.
        string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        switch (parts[0])
        {
            case "show":
                return Screen(true);
            case "click":
                // A missing target or a bad number throws IndexOutOfRangeException or
                // FormatException, which Program prints as an error line.
                Click(parts[1], parts.Length > 2 ? int.Parse(parts[2]) : (int?)null);
                break;
            case "press":
                Press(string.Join(" ", parts.Skip(1)));
                break;
            case "type":
                InputField field = Find(parts[1]).GetComponent<InputField>();
                field.text = parts.Length > 2 ? parts[2] : "";
                // Setting text does not end the edit, so onEndEdit is raised here as if the player
                // had finished typing; with no text given the field is cleared.
                field.onEndEdit.Invoke(field.text);
                break;
            case "tap":
                Host.Tap(Find(string.Join(" ", parts.Skip(1))));
                break;
            case "back":
                Host.Back();
                break;
            case "wait":
                // The seconds are read with a dot as the decimal separator whatever the culture,
                // and run instead of Step.
                Host.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
                return Screen(false);
            case "quit":
                Host.QuitRequested = true;
                return "";
            default:
                return "unknown command: " + parts[0] + "\n";
        }
        // Each acting command advances Step seconds, so the coroutines, animations and timers it
        // starts show on the screen built next.
        Host.Run(Step);
        return Screen(false);
    }

    /// <summary>An object of the loaded scene by name, switched on or off.</summary>
    public static GameObject Find(string name) =>
        Host.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object named " + name);

    public static T Script<T>() where T : MonoBehaviour =>
        Host.Objects.SelectMany(Host.ComponentsOf).OfType<T>().FirstOrDefault();

    /// <summary>A button that the scene wires to a script's public method.</summary>
    static void Click(string target, int? argument)
    {
        // "MainGameScript.SelectTable" splits into the script's type name and a public method;
        // "click MainGameScript.SelectTable 2" passes 2. A target without a dot throws
        // IndexOutOfRangeException.
        string[] p = target.Split('.');
        MonoBehaviour script = Host.Objects.SelectMany(Host.ComponentsOf).OfType<MonoBehaviour>()
            .FirstOrDefault(b => b.GetType().Name == p[0]) ?? throw new ArgumentException("no script " + p[0]);
        MethodInfo m = script.GetType().GetMethod(p[1], BindingFlags.Public | BindingFlags.Instance)
            ?? throw new ArgumentException("no public method " + target);
        object r = m.Invoke(script, argument.HasValue ? new object[] { argument.Value } : null);
        // Calling a coroutine method only builds its iterator, so it is started on the script for
        // its body to run.
        if (r is System.Collections.IEnumerator e) script.StartCoroutine(e);
    }

    /// <summary>A button that the scripts wired in code, pressed when it can be.</summary>
    static void Press(string name)
    {
        Button b = Host.ComponentsOf(Find(name)).OfType<Button>().FirstOrDefault() ?? throw new ArgumentException(name + " is no button");
        // As with a tap on the phone, the click fires only while the object is active in the
        // hierarchy and the button is enabled and interactable.
        if (b.gameObject.activeInHierarchy && b.enabled && b.interactable) b.onClick.Invoke();
        else Console.WriteLine("(" + name + " can't be pressed)");
    }

    /// <summary>The texts, pictures, objects switched on or off and animator states that changed.</summary>
    public static string Screen(bool all)
    {
        all |= Host.LoadedScene != shownScene;
        shownScene = Host.LoadedScene;
        StringBuilder sb = new StringBuilder();
        sb.AppendLine($"--- {Host.LoadedScene}, {Host.GameTime:F1} s");
        foreach (GameObject g in Host.Objects.ToList())
        {
            string on = g.activeSelf ? "on" : "off";
            // Instantiated objects and everything under them are left out; the hand and trick
            // lines below show the cards.
            if (Path(g).Contains("(Clone)")) continue;
            // The on/off line needs an entry from Snapshot or an earlier screen, so an object's
            // first appearance prints nothing.
            if (seen.ContainsKey(g) && Changed(g, on, all)) sb.AppendLine($"{on}: {Path(g)}");
            seen[g] = on;
            foreach (Component c in Host.ComponentsOf(g))
            {
                // Changed runs before "|| all", so the stored text is refreshed on full screens
                // too; only non-empty texts of objects active in the hierarchy print, with line
                // breaks shown as " | ".
                if (c is Text t && g.activeInHierarchy && (Changed(t, t.text, all) || all) && t.text.Length > 0)
                    sb.AppendLine($"text {Path(g)}: {t.text.Replace("\n", " | ")}");
                if (c is Animator a && a.State != null && Changed(a, a.State, all))
                    sb.AppendLine($"anim {Path(g)}: {a.State}");
                if (c is Image im && im.sprite != null && g.activeInHierarchy && (Changed(im, SpriteName(im.sprite), all) || all))
                    sb.AppendLine($"image {Path(g)}: {SpriteName(im.sprite)}");
                if (c is InputField f && Changed(f, f.text, all) && f.text.Length > 0)
                    sb.AppendLine($"field {g.name}: {f.text}");
            }
        }
        // The hand is the seat at PlayerIndex: each card shows its name, with "*" while its
        // collider is on, and the label says whose turn it is, e.g. "hand (seat 2 plays): c14 d0*,
        // f02 d1".
        NetworkHundler table = Script<NetworkHundler>();
        if (table != null && table.AllLobbyPlayers != null && table.PlayerIndex < table.AllLobbyPlayers.Count
            && table.AllLobbyPlayers[table.PlayerIndex].TotalCards != null)
        {
            var hand = table.AllLobbyPlayers[table.PlayerIndex].TotalCards;
            string cards = string.Join(", ", hand.Select(c => c.name + (c.GetComponent<BoxCollider2D>().enabled ? "*" : "")));
            string line = $"hand ({(table.RunningPlayearId == table.PlayerIndex ? "your turn" : "seat " + table.RunningPlayearId + " plays")}): {cards}";
            // The hand list itself is the key, and an empty hand prints nothing.
            if ((Changed(hand, line, all) || all) && hand.Count > 0)
                sb.AppendLine(line);
            string trick = string.Join(" ", table.CardInRunningUtter?.Select(c => c.name) ?? Enumerable.Empty<string>());
            if ((Changed(table.CardInRunningUtter ?? new List<GameObject>(), trick, all) || all) && trick.Length > 0)
                sb.AppendLine($"trick: {trick}");
        }
        return sb.ToString();
    }

    /// <summary>Notes which objects a scene starts with on, before its scripts run.</summary>
    public static void Snapshot()
    {
        // Screen prints on/off lines only for objects with an entry, so this baseline lets it
        // report what the scripts switch afterwards.
        foreach (GameObject g in Host.Objects) seen[g] = g.activeSelf ? "on" : "off";
    }

    // A sprite by its name, a picture without one (a photo) by its size.
    static string SpriteName(Sprite s) =>
        string.IsNullOrEmpty(s.name) ? $"{s.rect.width}x{s.rect.height}" : s.name;

    static string Path(GameObject g) =>
        g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

    static bool Changed(object key, string value, bool all)
    {
        // A key not seen before counts as changed; either way the new value is stored.
        bool changed = !seen.TryGetValue(key, out string old) ? true : old != value;
        seen[key] = value;
        return changed;
    }
}
