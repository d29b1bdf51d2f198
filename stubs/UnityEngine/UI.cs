// Stand-in for Unity's UI (UnityEngine.UI): the controls that the game's scripts use, with no drawing.
using System;

namespace UnityEngine.UI;

public class Graphic : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);

    public RectTransform rectTransform => GetComponent<RectTransform>();
}

public class Text : Graphic
{
}

public class Image : Graphic
{
}

public class Button : MonoBehaviour
{
}

public class Toggle : MonoBehaviour
{
}

public class Slider : MonoBehaviour
{
    public float minValue, maxValue = 1;
    public readonly SliderEvent onValueChanged = new SliderEvent();
    float current;

    // Kept between minValue and maxValue; a change calls the listeners.
    public float value
    {
        get
        {
            return current;
        }
        set
        {
            value = Math.Clamp(value, minValue, maxValue);
            if (value != current)
            {
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class SliderEvent
    {
        Action<float> listeners;

        public void AddListener(Action<float> call)
        {
            listeners += call;
        }

        public void Invoke(float value)
        {
            listeners?.Invoke(value);
        }
    }
}
