// Stand-in for Unity's built-in components that the scripts use: RectTransform, SpriteRenderer,
// BoxCollider2D, AudioSource, Animator and Canvas. Nothing is drawn or heard: each keeps its state.
namespace UnityEngine
{
    /// <summary>Every object's transform is one, as on a UI canvas.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get; set; }
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector2 pivot { get; set; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class AudioSource : Behaviour
    {
        public void Play() { }
    }

    public class Canvas : Behaviour { }

    /// <summary>Plays no animation; it remembers the state last played.</summary>
    public class Animator : Behaviour
    {
        internal string state;

        public void Play(string stateName) => state = stateName;
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

        /// <summary>The state last played, for the host's screen.</summary>
        public string State => state;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }
}
