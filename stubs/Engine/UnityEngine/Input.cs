// Stand-in for UnityEngine's Input (engine not rebuilt): nothing is pressed unless the host sets it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13, Mouse0 = 323, Mouse1 = 324 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        /// <summary>Host-settable state: mouse position, held mouse buttons and keys, keys released this frame, touches.</summary>
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// These sets change only when the host edits them, unlike Unity, where input comes from
        /// the device; GetKey and GetKeyDown read separate sets, so a key added only to KeysDown
        /// reports a press without being held.
        /// </summary>
        public static readonly HashSet<int> MouseButtonsHeld = new HashSet<int>();
        public static readonly HashSet<int> MouseButtonsDown = new HashSet<int>();
        public static readonly HashSet<int> MouseButtonsUp = new HashSet<int>();
        public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();
        public static readonly List<Touch> Touches = new List<Touch>();

        public static bool GetMouseButton(int button) { return MouseButtonsHeld.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return MouseButtonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return MouseButtonsUp.Contains(button); }
        public static bool GetKey(KeyCode key) { return KeysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return KeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return KeysUp.Contains(key); }
        public static int touchCount { get { return Touches.Count; } }
        public static Touch GetTouch(int index) { return Touches[index]; }
        public static bool multiTouchEnabled { get; set; }

        // Down/Up states last one frame.
        internal static void EndFrame()
        {
            MouseButtonsDown.Clear(); MouseButtonsUp.Clear();
            KeysDown.Clear(); KeysUp.Clear();
        }

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            MouseButtonsHeld.Clear(); MouseButtonsDown.Clear(); MouseButtonsUp.Clear();
            KeysHeld.Clear(); KeysDown.Clear(); KeysUp.Clear();
            Touches.Clear();
        }
    }
}
