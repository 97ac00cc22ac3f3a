// Stand-in for Unity's UI (UnityEngine.UI): only the members that the scripts in src/ and the start
// in host/ use.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        internal override void Switched() => Engine.Print(gameObject.name, enabled ? "image on" : "image off");
    }

    public class Text : Behaviour
    {
        string shown;
        public string text
        {
            get => shown;
            set { shown = value; Engine.Print(gameObject.name, "text \"" + value + "\""); }
        }
    }

    /// <summary>onClick is the script method that the scene wires to the button, as the inspector does.</summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }
}
