// Stand-in for Unity's UI components: they hold what the scripts set, for the example and the tests to read.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class VerticalLayoutGroup : Behaviour
    {
        public TextAnchor childAlignment;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void RemoveAllListeners() => listeners.Clear();

            public void Invoke() => listeners.ForEach(call => call());
        }
    }
}
