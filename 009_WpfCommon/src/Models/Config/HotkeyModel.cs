/*
 * Represents a WPF key combined with modifier keys, formats it as text such as "Ctrl+Shift+S" and
 * converts it to a WinForms-based shortcut for the configuration. Only Control, Shift and Alt are
 * read; any other modifier flag, such as Windows, is dropped from both the text and the
 * conversion.
 */
using System.Windows.Input;

namespace WpfCommon.Models.Config
{
    public class HotkeyModel
    {
        public HotkeyModel() { }

        public HotkeyModel(ModifierKeys modifierKey, Key key)
        {
            this.ModifierKeys = modifierKey;
            this.Key = key;
        }

        public Key Key { get; set; }
        public ModifierKeys ModifierKeys { get; set; }

        public override string ToString()
        {
            string ret = string.Empty;
            // Modifiers are always written in the order Ctrl, Shift, Alt. A "+" goes before a part
            // only once some text exists, so Shift alone gives "Shift", and Ctrl+Alt with key S
            // gives "Ctrl+Alt+S".
            if ((this.ModifierKeys & ModifierKeys.Control) == ModifierKeys.Control)
            {
                ret += "Ctrl";
            }
            if ((this.ModifierKeys & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ret += "+";
                }
                ret += "Shift";
            }
            if ((this.ModifierKeys & ModifierKeys.Alt) == ModifierKeys.Alt)
            {
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ret += "+";
                }
                ret += "Alt";
            }
            // Key.None is 0, so a hotkey with only modifiers prints just the modifiers, and an
            // empty one prints "".
            if ((int)this.Key != 0)
            {
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    ret += "+";
                }
                ret += this.Key.ToString();
            }
            return ret;
        }

        /// <summary>
        /// 换成配置中保存的WinForms按键
        /// </summary>
        public Common.SysConfigParam.ShortCutKey GetShortCutKey()
        {
            var modifiers = System.Windows.Forms.Keys.None;
            if ((this.ModifierKeys & ModifierKeys.Control) == ModifierKeys.Control)
                modifiers |= System.Windows.Forms.Keys.Control;
            if ((this.ModifierKeys & ModifierKeys.Shift) == ModifierKeys.Shift)
                modifiers |= System.Windows.Forms.Keys.Shift;
            if ((this.ModifierKeys & ModifierKeys.Alt) == ModifierKeys.Alt)
                modifiers |= System.Windows.Forms.Keys.Alt;
            // KeyInterop maps the WPF Key to its Win32 virtual-key code, which matches the
            // WinForms Keys value, and the modifiers go in as separate Keys modifier flags.
            return new Common.SysConfigParam.ShortCutKey(modifiers, (System.Windows.Forms.Keys)KeyInterop.VirtualKeyFromKey(this.Key));
        }

        /// <summary>
        /// Both the key and the modifier set must match exactly; hotkey must not be null, because
        /// its members are read without a check.
        /// </summary>
        public bool Equal(HotkeyModel hotkey) 
        {
            if (hotkey.Key == this.Key && hotkey.ModifierKeys == this.ModifierKeys) 
            {
                return true;
            }
            return false;
        }
    }
}
