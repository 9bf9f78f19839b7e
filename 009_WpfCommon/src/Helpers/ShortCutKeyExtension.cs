/*
 * Converts a configured WinForms shortcut into a WPF HotkeyModel: each modifier flag is mapped
 * separately, and the key code is translated through its virtual-key value.
 */
using System.Windows.Input;
using Common;
using WpfCommon.Models.Config;

namespace WpfCommon.Helpers
{
    public static class ShortCutKeyExtension
    {
        /// <summary>
        /// 配置中的WinForms按键换成界面的快捷键, 没有设置时为null
        /// </summary>
        public static HotkeyModel GetHotkeyModel(this SysConfigParam.ShortCutKey shortCut)
        {
            if (shortCut == null)
                return null;
            var modifiers = ModifierKeys.None;
            // Each modifier is tested as a whole flag, so, e.g., Control|Shift yields Control |
            // Shift in ModifierKeys; other bits in the value are ignored.
            if ((shortCut.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
                modifiers |= ModifierKeys.Control;
            if ((shortCut.ModifierKeys & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
                modifiers |= ModifierKeys.Shift;
            if ((shortCut.ModifierKeys & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt)
                modifiers |= ModifierKeys.Alt;
            // WinForms Keys values are virtual-key codes, which KeyInterop turns into the WPF Key.
            return new HotkeyModel(modifiers, KeyInterop.KeyFromVirtualKey((int)shortCut.Key));
        }
    }
}
