using System;
using System.Windows.Forms;

namespace SelsaRen.Compare.Classes
{
    public static class HotKeyManager
    {
        /// <summary>
        /// Check if a key combination matches the shortcut string
        /// </summary>
        public static bool IsHotKeyMatch(this Keys keyData, string shortcut)
        {

            if (string.IsNullOrWhiteSpace(shortcut))
            {
                return false;
            }

            // The shortcut is rebuilt into a Keys value, so "Ctrl+Shift+S" becomes Control | Shift
            // | S and must equal keyData exactly, with no extra modifiers.
            return keyData == ShortcutToKeysValue(shortcut);
        }

        /// <summary>
        /// Check if a key combination is a valid hot key
        /// </summary>
        public static bool IsValidHotKey(this Keys keyData)
        {
            // A hot key needs Ctrl or Alt; Shift alone does not qualify.
            return keyData.HasFlag(Keys.Alt) || keyData.HasFlag(Keys.Control);
        }

        /// <summary>
        /// Convert hot key combination to shortcut string
        /// </summary>
        public static string KeyCombinationToString(bool Ctrl, bool Alt, bool Shift, Keys key)
        {

            // A lone modifier press yields no shortcut until a real key is added.
            if (key.ToString() == "ControlKey" || key.ToString() == "ShiftKey" || key.ToString() == "Menu")
            {
                return string.Empty;
            }

            // Only letters and top-row digits form shortcuts; digits appear as "D0" to "D9", which
            // Enum.Parse reads back.
            if ((key >= Keys.A && key <= Keys.Z) || (key >= Keys.D0 && key <= Keys.D9))
            {
                return (Ctrl ? "Ctrl+" : "") +
                    (Shift ? "Shift+" : "") +
                    (Alt ? "Alt+" : "") +
                    key.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Convert hot key shortcut string to keys value
        /// </summary>
        private static Keys ShortcutToKeysValue(string shortcut)
        {
            // Tokens are parsed as Keys names, so an unknown token makes Enum.Parse throw
            // ArgumentException.
            var tokens = shortcut.Split(new[] { "+" }, StringSplitOptions.RemoveEmptyEntries);
            var keyCodeValue = Keys.None;

            foreach (var token in tokens)
            {
                Keys k;
                // "Ctrl" is not a Keys name, so it is mapped to Control.
                if (token == "Ctrl")// Control = Ctrl
                {
                    k = Keys.Control;
                }
                else
                {
                    k = ((Keys)Enum.Parse(typeof(Keys), token, true));
                }

                keyCodeValue |= k;
            }

            return keyCodeValue;
        }
    }
}
