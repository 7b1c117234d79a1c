/*
 * Manages the player's profile picture. Start loads the picture saved in persistent storage when
 * the ProfilePick preference is 1; otherwise it scales the default sprite to 128x128 and encodes
 * it as PNG. Picking from the Android gallery shows the image, saves it as JPG to the same file
 * and sets ProfilePick to 1, so later starts load it. Each path stores the bytes and their Base64
 * string in Global.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;
using LukeWaffel.AndroidGallery;

public class DemoScript : MonoBehaviour
{
    [Header("Refrences")]
    public Image frame;
    public Image GuestImg;
    public Sprite Default;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("ProfilePick", 0) == 1)
        {
            // If the saved file is missing, this still falls back to the scaled default.
            SetThePlayerProfileImage();
        }
        else
        {
            print("Set the Playerimage");
            Texture2D Temp = ScaleTexture(Default.texture, 128, 128);
            byte[] bytes = Temp.EncodeToPNG();
            Global.PlayerImage = Convert.ToBase64String(bytes);
            Global.ImageData = bytes;
        }
    }

    private Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);

        for (int i = 0; i < result.height; ++i)
        {
            for (int j = 0; j < result.width; ++j)
            {
                // Samples at normalized coordinates, so in a 128-wide result column 64 reads u =
                // 0.5 of the source, and u never reaches 1.
                Color newColor = source.GetPixelBilinear((float)j / (float)result.width, (float)i / (float)result.height);
                result.SetPixel(j, i, newColor);
            }
        }

        // Uploads the SetPixel changes, without which the texture would not show them.
        result.Apply();
        return result;
    }


    public void SetThePlayerProfileImage()
    {
        print("Set the profilr picture.........");
        Texture2D Tex2D = null;
        if (File.Exists(Application.persistentDataPath + "/ProfileTexture"))
        {
            byte[] FileData = File.ReadAllBytes(Application.persistentDataPath + "/ProfileTexture");
            // The 2x2 size is replaced by LoadImage with the file's own dimensions.
            Tex2D = new Texture2D(2, 2);
            Tex2D.LoadImage(FileData);
            Global.PlayerImage = Convert.ToBase64String(FileData);
            if (Tex2D.width > Tex2D.height)
            {
                // Crops a centered square: for 400x300, x = 200 - 150 = 50 with side 300.
                frame.sprite = Sprite.Create(Tex2D, new Rect(Tex2D.width / 2 - Tex2D.height / 2, 0, Tex2D.height, Tex2D.height), new Vector2(0.5f, 0.5f));
            }
            else if (Tex2D.width < Tex2D.height)
            {
                frame.sprite = Sprite.Create(Tex2D, new Rect(0, Tex2D.height / 2 - Tex2D.width / 2, Tex2D.width, Tex2D.width), new Vector2(0.5f, 0.5f));
            }
            else
            {
                frame.sprite = Sprite.Create(Tex2D, new Rect(0, 0, Tex2D.width, Tex2D.height), new Vector2(0.5f, 0.5f));
            }
            GuestImg.sprite = frame.sprite;
            Global.ImageData = FileData;
        }
        else
        {
            Texture2D Temp = ScaleTexture(Default.texture, 128, 128);
            byte[] bytes = Temp.EncodeToPNG();
            Global.PlayerImage = Convert.ToBase64String(bytes);
            Global.ImageData = bytes;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void OpenGalleryButton()
    {
        // ImageLoaded runs as the gallery callback once an image is chosen.
        AndroidGallery.Instance.OpenGallery(ImageLoaded);
    }
    public void ImageLoaded()
    {
        Sprite test = AndroidGallery.Instance.GetSprite();
        frame.sprite = test;
        GuestImg.sprite = test;
        byte[] bytes = test.texture.EncodeToJPG();
        // Overwrites the file read by SetThePlayerProfileImage, so the pick survives restarts.
        File.WriteAllBytes(Application.persistentDataPath + "/ProfileTexture", bytes);
        PlayerPrefs.SetInt("ProfilePick", 1);
        Global.ImageData = bytes;
        Global.PlayerImage = Convert.ToBase64String(bytes);
        print("Player image=========> :- " + Global.PlayerImage.Length);
    }
    public void Exit()
    {
        Application.Quit();
    }
}
