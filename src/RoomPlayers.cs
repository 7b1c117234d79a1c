using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One seat at the table. It is a struct, so the table code copies an entry out of
/// AllLobbyPlayers, changes it and writes it back.
/// </summary>
[Serializable]
public struct RoomPlayers
{
    public string PlayerTag;
    public string PlayerName;
    public int PlayerId;
    public bool MyTurn;
    // The hand split by suit: the first letter of a card's name (c, f, k, l).
    public List<GameObject> Chatti, Fali, Kali, Lali;
    public List<GameObject> TotalCards;
    // Suits this player has shown it is out of.
    public List<char> HakamUttar;
    public char KapatUttar;
    public bool Kapat;
}
