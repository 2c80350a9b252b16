// Stand-in for the Unity engine (UnityEngine.dll), not the engine: what the scripts set on renderers,
// GUI elements and sounds. Nothing is drawn; a sound played once writes "sound: <clip name>".
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;

        internal Material Copy() => (Material)MemberwiseClone();
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.material = copy.material.Copy();
            return copy;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer
    {
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = Color.white;

        public bool HitTest(Vector3 screenPosition)
        {
            var p = transform.position;
            var s = transform.localScale;
            return Math.Abs(screenPosition.x - p.x * Screen.width) <= Math.Abs(s.x) * Screen.width / 2
                && Math.Abs(screenPosition.y - p.y * Screen.height) <= Math.Abs(s.y) * Screen.height / 2;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true until Stop here, unlike Unity, which clears it when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        /// <summary>
        /// The clip is only written out by name and volumeScale is ignored here, unlike Unity,
        /// which plays it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("sound: " + clip?.name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }
}
