// Stand-in for Unity's UI package (UnityEngine.UI): only the members that the game's scripts and the
// example call. onClick is the call that the scene wires to the button, as the editor would.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick;
    }
}
