// Stand-in for the Unity engine's built-in components. Nothing is drawn or heard: renderers, audio,
// animators and UI only hold the values the scripts give them (colour, sprite, triggers set, clips
// played). Colliders take part in the player loop's 2D trigger check.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Font : Object
    {
        public Material material;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class SpriteMask : Renderer
    {
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        /// <summary>
        /// Fixed at two points, Unity's default count; this stub has no positionCount to change it.
        /// </summary>
        Vector3[] positions = new Vector3[2];
        public Color startColor = Color.white, endColor = Color.white;

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor = Color.white, endColor = Color.white;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        /// <summary>The triggers set so far, in order.</summary>
        public List<string> triggersSet = new List<string>();

        public void SetTrigger(string name) => triggersSet.Add(name);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        /// <summary>The clips played so far, in order.</summary>
        public List<AudioClip> clipsPlayed = new List<AudioClip>();

        public void Play() => clipsPlayed.Add(clip);
        public void PlayOneShot(AudioClip oneShot) => clipsPlayed.Add(oneShot);
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main => EngineLoop.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        float current;

        /// <summary>
        /// Clamped to 0..1, which is Unity's default range; this stub has no minValue or maxValue
        /// to widen it.
        /// </summary>
        public float value { get => current; set => current = Mathf.Clamp01(value); }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Has no members here, unlike Unity's SceneManager, which loads and queries scenes.
    /// </summary>
    public static class SceneManager { }
}
