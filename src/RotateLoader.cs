using UnityEngine;

/// <summary>
/// Spins a back card while the deck is dealt. The table turns it off when the cards are laid.
/// </summary>
public class RotateLoader : MonoBehaviour
{
    void Update()
    {
        transform.Rotate(0, 0, -200 * Time.deltaTime);
    }
}
