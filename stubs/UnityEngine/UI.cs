// Stand-in for the Unity engine's UI (not Unity): a text label and a button the host clicks.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        // What the inspector wires the click to
        public Action onClick;
    }
}
