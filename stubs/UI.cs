// Stand-in for Unity's UI package (UnityEngine.UI): text labels and the scrollbar. Unity itself
// cannot be had here, and nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Scrollbar : Behaviour
    {
        float current;

        public ScrollEvent onValueChanged = new ScrollEvent();

        /// <summary>Kept within 0..1; a change fires onValueChanged with the new value.</summary>
        public float value
        {
            get { return current; }
            set
            {
                float clamped = Math.Clamp(value, 0f, 1f);
                if (clamped != current)
                {
                    current = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }

        public class ScrollEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call)
            {
                listeners.Add(call);
            }

            internal void Invoke(float value)
            {
                foreach (Action<float> call in listeners)
                {
                    call(value);
                }
            }
        }
    }
}
