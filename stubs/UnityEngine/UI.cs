// Stand-in for Unity's UI package (UnityEngine.UI): Text, Slider and Image as plain components.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string shown = "";
        Color tint = Color.white;

        public string text
        {
            get { return shown; }
            set
            {
                if (shown != value)
                    Engine.Say("text " + name + ": " + value);
                shown = value;
            }
        }

        public Color color
        {
            get { return tint; }
            set
            {
                if (!tint.Equals(value))
                    Engine.Say("text " + name + " colour " + value);
                tint = value;
            }
        }
    }

    public class Image : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        float current;

        /// <summary>Called when the value changes, as the slider's change event is.</summary>
        public Action<float> onValueChanged;

        public float value
        {
            get { return current; }
            set
            {
                if (current == value)
                    return;
                current = value;
                onValueChanged?.Invoke(value);
            }
        }
    }
}
