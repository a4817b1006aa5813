// Stand-in for Unity's Input: its state is set only through EngineDriver.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Return, Escape, Tab, Space, LeftShift, RightShift, I, L, M, U
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static Vector2 pointer;
        internal static bool mouseHeld;
        internal static bool mouseDown;

        public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Only button 0 is tracked here; any other button gives false, unlike Unity, which also
        /// reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static Vector3 mousePosition { get { return new Vector3(pointer.x, pointer.y, 0); } }

        /// <summary>Only "Submit" (the Return key) is mapped.</summary>
        public static bool GetButtonDown(string buttonName) { return buttonName == "Submit" && down.Contains(KeyCode.Return); }

        internal static void Clear()
        {
            held.Clear();
            down.Clear();
            pointer = Vector2.zero;
            mouseHeld = false;
            mouseDown = false;
        }
    }
}
