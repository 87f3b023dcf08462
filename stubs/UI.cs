// Stand-in for Unity's UI components and events (UnityEngine.UI, UnityEngine.Events) and the
// SceneManagement namespace that src/ names. They hold values; the host clicks with onClick.Invoke().
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public Font font;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        float fill = 1;

        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
    }

    public class Slider : MonoBehaviour
    {
        /// <summary>
        /// Plain field: unlike Unity's Slider, setting it neither clamps to the slider's range nor
        /// raises onValueChanged.
        /// </summary>
        public float value;
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// No members here, unlike Unity's SceneManager.
    /// </summary>
    public static class SceneManager { }
}
