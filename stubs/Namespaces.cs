// Stand-in for the Unity engine: UI, events, scenes, input, tilemaps and the event system, one namespace each;
// UnityEngine.Audio, UnityEngine.Rendering and UnityEngine.UIElements are only `using`s in the scripts and just exist.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Slider : Behaviour { public float value; }
    public class Image : Behaviour { public Sprite sprite; public Color color = new Color(1, 1, 1); }
    public class Text : Behaviour { public string text; }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static Scene active;
        internal static string pending;
        public static Scene GetActiveScene() => active;
        // una escena que no existe no se carga: se avisa y la escena actual sigue
        public static void LoadScene(string sceneName)
        {
            if (sceneBuilders.ContainsKey(sceneName)) pending = sceneName;
            else Debug.Log($"Scene '{sceneName}' couldn't be loaded: no scene has that name");
        }
    }
}

namespace UnityEngine.InputSystem
{
    public class PlayerInput : Behaviour
    {
        public string currentControlScheme;
    }

    public class InputValue
    {
        readonly object value;
        public InputValue(object value) { this.value = value; }
        public T Get<T>() => (T)value;
        /// <summary>
        /// Pressed only when the stored value is the bool true; Unity's InputValue compares the
        /// control's value with the button press point, so a float of 1 would count there but not
        /// here.
        /// </summary>
        public bool isPressed => value is bool pressed && pressed;
    }

    public class InputAction
    {
        public bool enabled { get; private set; }
        public void Enable() => enabled = true;
        public void Disable() => enabled = false;
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component { }
    public class TilemapRenderer : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { public GameObject firstSelectedGameObject; }
}

namespace UnityEngine.Audio { class AudioNamespace { } }
namespace UnityEngine.Rendering { class RenderingNamespace { } }
namespace UnityEngine.UIElements { class UIElementsNamespace { } }
