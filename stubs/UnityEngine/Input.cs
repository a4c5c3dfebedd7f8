// Stand-in for the engine's input, written from what the scripts in src/ call: not the engine's code.
using System;

namespace UnityEngine
{
    public static class Input
    {
        /// <summary>
        /// The buttons that the host pressed for the frame being played.
        /// </summary>
        internal static string[] buttonsDown = new string[0];

        public static bool GetButtonDown(string buttonName) => Array.IndexOf(buttonsDown, buttonName) >= 0;
    }
}
