// A stand-in for Unity's renderers, audio, assets and UI, not the engine: they hold the values that src/
// sets, draw nothing, and each sound prints one line naming its clip.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>Assets carry a name and no data.</summary>
    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }
    public class Material : Object { public Texture mainTexture; }

    public class Camera : Component { }
    public class SpriteRenderer : Component { public int sortingOrder; }
    public class MeshRenderer : Component { public Material material = new Material(); }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => System.Console.WriteLine("sound: " + clip.name);
    }

    public static class RectTransformUtility
    {
        /// <summary>Maps the screen point 1:1 onto the rectangle's plane.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
    public class Image : Component { public Sprite sprite; }
    public class Slider : Component { public float value; }
    public class Button : Component { public UnityEvent onClick = new UnityEvent(); }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        private void Awake()
        {
            current = this;
        }

        /// <summary>True in the frame in which a UI button is pressed.</summary>
        public bool IsPointerOverGameObject() => Input.pointerOverUI;
    }
}
