/*
 * Holds static app-wide state: player settings, the profile image bytes and Base64 string written
 * by DemoScript, card tint colors and short string keys. Static fields exist without any Global
 * instance.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    public static int TotalPLayer;
    #region Player Variables

    public static int Gm_Mode, Table_Price, Total_Deck;
    public static string PlayerImage, PlayerName;
    public static byte[] ImageData;

    #endregion
    #region Colors
    /// <summary>
    /// All colors are fully opaque, with alpha 255.
    /// </summary>
    public static Color32 HakamColor = new Color32(122, 216, 177, 255);
    public static Color32 NormalCardColor = new Color32(255, 255, 255, 255);
    public static Color32 HighlightCardColor = new Color32(255, 255, 150, 255);
    public static Color32 HighlightHakamColor = new Color32(123, 210, 73, 255);
    public static Color32 DissableCardColor = new Color32(150, 150, 150, 255);
    public static Color32 DissableHakamColor = new Color32(77, 126, 105, 255);
    #endregion
    #region Keys

    public static string TablePrice = "TP", GameMode = "GM", TotalDeck = "TD";

    #endregion
}
