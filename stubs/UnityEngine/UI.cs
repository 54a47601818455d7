// Stand-in for the game engine's UI components (not the engine itself): they keep their state and
// fire their events; nothing is drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);

        /// <summary>No frames are drawn, so the alpha is set at once.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) =>
            color = new Color(color.r, color.g, color.b, alpha);
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        float min, max = 1, current;

        public float minValue
        {
            get => min;
            set { min = value; this.value = current; }
        }

        public float maxValue
        {
            get => max;
            set { max = value; this.value = current; }
        }

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, min, Math.Max(min, max));
        }
    }

    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = "";

        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
    }

    public class ToggleGroup : MonoBehaviour
    {
    }

    public class Toggle : MonoBehaviour
    {
        bool on;

        public ToggleGroup group { get; set; }

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>Setting it fires onValueChanged; in a group, switching one on switches the others off.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (on && !(group is null))
                    foreach (GameObject go in Engine.objects.ToArray())
                        if (go.GetComponent<Toggle>() is Toggle other && other != this && other.group == group) other.isOn = false;
                onValueChanged.Invoke(on);
            }
        }
    }
}
