/*
 * Keeps per-status colour settings for channel display. DicChlColor maps each status of the nested
 * enum to a ChlColorItem holding a fore colour, a back colour and a show flag. DicChlColor starts
 * empty, so entries must be added before it is indexed by status. Static helpers turn a status
 * into its display text and back, and give a default back colour for each status.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Common
{
    /// <summary>
    /// 通道状态颜色
    /// </summary>
    [System.Serializable]
    public class ChlColor
    {
        public enum type
        {
            Offline,
            Idle,
            Running,
            Pause,
            Stop,
            Finish,
            Protect
        }

        /// <summary>
        /// 一个状态的前景色、背景色和是否显示
        /// </summary>
        public class ChlColorItem
        {
            /// <summary>
            /// These shared defaults are static and mutable, so a change affects every later use,
            /// including the fallback in DefaultBackColor.
            /// </summary>
            public static Color DefalutForeColor = Color.Black;
            public static Color DefaultBlackColor = Color.White;

            public type Type { get; set; }
            public Color ForeColor { get; set; }
            public Color BlackColor { get; set; }
            public bool Show { get; set; }

            /// <summary>
            /// Leaves both colours at Color.Empty and Show false, not at the static defaults above.
            /// </summary>
            public ChlColorItem()
            {
            }

            public ChlColorItem(type t, Color foreColor, Color blackColor, bool show)
            {
                Type = t;
                ForeColor = foreColor;
                BlackColor = blackColor;
                Show = show;
            }
        }

        /// <summary>
        /// TextToType searches only this array, so a status added to the enum must also be added
        /// here before it can be found by its text.
        /// </summary>
        public static type[] DefaultType = { type.Offline, type.Idle, type.Running, type.Pause, type.Stop, type.Finish, type.Protect };

        public Dictionary<type, ChlColorItem> DicChlColor { get; set; } = new Dictionary<type, ChlColorItem>();

        public static string Text(type t)
        {
            return EnumText.Get("ChlStatus_", t);
        }

        /// <summary>
        /// 由显示文字得到状态, 不认识的文字为 Offline
        /// </summary>
        public static type TextToType(string text)
        {
            // The first match in DefaultType order wins, so if two statuses render the same text,
            // the earlier one is returned.
            foreach (type t in DefaultType)
            {
                if (Text(t) == text)
                    return t;
            }
            return type.Offline;
        }

        /// <summary>
        /// Idle, and any status without its own case, falls to ChlColorItem.DefaultBlackColor,
        /// which is White unless that static field has been changed.
        /// </summary>
        public static Color DefaultBackColor(type t)
        {
            switch (t)
            {
                case type.Offline: return Color.Gray;
                case type.Running: return Color.LightGreen;
                case type.Pause: return Color.Yellow;
                case type.Stop: return Color.Orange;
                case type.Finish: return Color.LightBlue;
                case type.Protect: return Color.Red;
                default: return ChlColorItem.DefaultBlackColor;
            }
        }
    }
}
