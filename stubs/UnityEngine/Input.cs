// Stand-in for UnityEngine.Input: keys, the mouse button and named axes that the host sets (SetKey, SetAxis);
// the game reads them as in Unity, with GetKeyDown/GetKeyUp true for the frame of the change.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, BackQuote, Minus, Comma, Period, Slash,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, RightShift, LeftShift, RightControl, RightAlt, Mouse0,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly string[] joysticks = new string[0];

        // ---- what the host calls ----
        public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
        public static void SetAxis(string name, float value) => axes[name] = value;

        internal static void EndFrame()
        {
            heldLastFrame.Clear();
            heldLastFrame.UnionWith(held);
        }
        internal static void Reset() { held.Clear(); heldLastFrame.Clear(); axes.Clear(); }

        // ---- what the game calls ----
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldLastFrame.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldLastFrame.Contains(key);
        public static bool GetKey(string name) => GetKey(KeyFor(name));
        public static bool GetKeyDown(string name) => GetKeyDown(KeyFor(name));
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        /// <summary>
        /// An axis that was never set reads 0 in this stub, whereas Unity throws an
        /// ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
        /// <summary>
        /// This stub always returns the same empty array, whatever is connected; Unity returns the
        /// names of the connected joysticks.
        /// </summary>
        public static string[] GetJoystickNames() => joysticks;

        // Unity's key names: "a", "1", "space", "left shift", "escape", ...
        static KeyCode KeyFor(string name)
        {
            name = name.ToLowerInvariant();
            if (name.Length == 1 && char.IsLetter(name[0])) return KeyCode.A + (name[0] - 'a');
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            string pascal = string.Concat(name.Split(' ').Select(w => w.Length == 0 ? w : char.ToUpperInvariant(w[0]) + w.Substring(1)));
            if (Enum.TryParse(pascal, out KeyCode k)) return k;
            if (Enum.TryParse(pascal + "Arrow", out k)) return k;
            throw new ArgumentException($"Input Key named: {name} is unknown");
        }
    }
}
