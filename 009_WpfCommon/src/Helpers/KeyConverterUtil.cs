/*
 * Translates shortcut keys between the configuration's ShortCutKey, which holds WinForms Keys
 * values, and HotkeyModel, which holds WPF Key and ModifierKeys. Modifiers are mapped flag by flag
 * for Control, Alt and Shift only, so any other modifier bits are dropped. The main key is mapped
 * by matching enum member names, with None as the fallback when a name has no counterpart.
 */
using static Common.SysConfigParam;
using System;
using WpfCommon.Models.Config;
using WinFormKey = System.Windows.Forms;
using WPFKey = System.Windows.Input;

namespace WpfCommon.Helpers
{
    public class KeyConverterUtil
    {
        public static HotkeyModel GetHotkeyModel(Common.SysConfigParam.ShortCutKey shortCutKey)
        {
            // A null input gives a null model, so callers must handle a missing hotkey.
            if(shortCutKey == null)
            {
                return null;
            }
            HotkeyModel hotkeyModel = new HotkeyModel();
            // Each modifier is tested with HasFlag on the combined WinForms value and OR-ed into
            // the WPF flags, which start at no modifiers.
            if (shortCutKey.ModifierKeys.HasFlag(WinFormKey.Keys.Control))
            {
                hotkeyModel.ModifierKeys |= WPFKey.ModifierKeys.Control;
            }
            if (shortCutKey.ModifierKeys.HasFlag(WinFormKey.Keys.Alt))
            {
                hotkeyModel.ModifierKeys |= WPFKey.ModifierKeys.Alt;
            }
            if (shortCutKey.ModifierKeys.HasFlag(WinFormKey.Keys.Shift))
            {
                hotkeyModel.ModifierKeys |= WPFKey.ModifierKeys.Shift;
            }

            // The key itself goes through the name-based conversion, so an unmatched key becomes
            // Key.None while the modifiers are still kept.
            hotkeyModel.Key = WinformsToWPFKey(shortCutKey.Key);


            return hotkeyModel;
        }

        public static ShortCutKey GetShortCutKey(HotkeyModel hotkey)
        {
            ShortCutKey shortCutKey = new ShortCutKey();
            if (hotkey.ModifierKeys.HasFlag(WPFKey.ModifierKeys.Control))
            {
                shortCutKey.ModifierKeys |= WinFormKey.Keys.Control;
            }
            if (hotkey.ModifierKeys.HasFlag(WPFKey.ModifierKeys.Shift))
            {
                shortCutKey.ModifierKeys |= WinFormKey.Keys.Shift;
            }
            if (hotkey.ModifierKeys.HasFlag(WPFKey.ModifierKeys.Alt))
            {
                shortCutKey.ModifierKeys |= WinFormKey.Keys.Alt;
            }
            // Shift is checked before Alt here, but flag order does not matter because the flags
            // are combined with OR.
            shortCutKey.Key = WPFToWinformsKey(hotkey.Key);
            return shortCutKey;
        }

        /// <summary>
        /// 将winform中的key值改为wpf中的key值
        /// 因为名称一一对应,所以可以简单的进行转换
        /// </summary>
        /// <param name="inputKey"></param>
        /// <returns></returns>
        public static WPFKey.Key WinformsToWPFKey(WinFormKey.Keys inputKey)
        {
            try
            {
                // The text name of the WinForms value is parsed as a WPF Key name, so a value
                // whose name both enums share maps straight across. A name with no WPF member
                // makes Enum.Parse throw, and the catch turns that into Key.None.
                return (System.Windows.Input.Key)Enum.Parse(typeof(System.Windows.Input.Key), inputKey.ToString());
            }
            catch
            {
                return WPFKey.Key.None;
            }
        }

        /// <summary>
        /// 将wpf中的key值改为winform中的key值
        /// 因为名称一一对应,所以可以简单的进行转换
        /// </summary>
        /// <param name="inputKey"></param>
        /// <returns></returns>
        public static WinFormKey.Keys WPFToWinformsKey(WPFKey.Key inputKey)
        {
            try
            {
                // The same name matching in reverse: the WPF key's name is parsed into Keys, and
                // any parse failure yields Keys.None.
                return (WinFormKey.Keys)Enum.Parse(typeof(WinFormKey.Keys), inputKey.ToString());
            }
            catch
            {
                return WinFormKey.Keys.None;
            }
        }
    }
}
