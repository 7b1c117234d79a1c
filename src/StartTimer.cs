using UnityEngine;

/// <summary>
/// The turn timer on a seat. AllowTOPick is set when the player's time to pick a card starts.
/// </summary>
public class StartTimer : MonoBehaviour
{
    public bool AllowTOPick;
}
