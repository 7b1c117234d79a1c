// Stand-in for the LukeWaffel AndroidGallery plug-in (the phone's photo picker). OpenGallery "picks"
// the image file named by STANDIN_GALLERY_IMAGE, decodes it into a sprite and calls back; without
// the setting nothing is picked.
using System;
using System.IO;
using UnityEngine;

namespace LukeWaffel.AndroidGallery
{
    public class AndroidGallery
    {
        public static AndroidGallery Instance { get; } = new AndroidGallery();
        Sprite picked;

        public void OpenGallery(Action callback)
        {
            string file = Environment.GetEnvironmentVariable("STANDIN_GALLERY_IMAGE");
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) { Debug.Log("gallery: nothing picked"); return; }
            Texture2D tex = new Texture2D(2, 2);
            tex.LoadImage(File.ReadAllBytes(file));
            picked = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            callback();
        }

        public Sprite GetSprite() => picked;
    }
}
