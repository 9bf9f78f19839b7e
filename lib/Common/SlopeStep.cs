/*
 * Settings of a slope step: its kind, a cycle count and a list of segments, each with a start, end
 * and slope value. Text and GetTypeFromText map each kind to and from display text through
 * EnumText with the "Slope_" prefix.
 */
namespace Common
{
    /// <summary>
    /// 斜坡工步参数
    /// </summary>
    public class SlopeStep
    {
        public enum type
        {
            slopeCurr,
            slopeVolt,
            Ramp
        }

        public static string Text(type t)
        {
            return EnumText.Get("Slope_", t);
        }

        /// <summary>
        /// 由显示文字得到斜坡类型, 不认识为电流斜坡
        /// </summary>
        public static type GetTypeFromText(string text)
        {
            foreach (type t in System.Enum.GetValues(typeof(type)))
            {
                // Kinds are checked in declaration order, so if two kinds shared one text the
                // first would win.
                if (Text(t) == text)
                    return t;
            }
            return type.slopeCurr;
        }

        public class SlopeItem
        {
            public double StartValue { get; set; }
            public double EndValue { get; set; }
            public double SlopeValue { get; set; }

            public bool EqualsValue(SlopeItem other)
            {
                return other != null && StartValue == other.StartValue && EndValue == other.EndValue && SlopeValue == other.SlopeValue;
            }
        }

        public type SlopeType { get; set; }
        public uint Cycle { get; set; }
        public System.Collections.Generic.List<SlopeItem> ListSlopeItem { get; set; } = new System.Collections.Generic.List<SlopeItem>();

        public SlopeStep Clone()
        {
            SlopeStep s = (SlopeStep)MemberwiseClone();
            // Each segment is copied by value so the clone's list can be edited on its own.
            s.ListSlopeItem = ListSlopeItem.ConvertAll(i => new SlopeItem { StartValue = i.StartValue, EndValue = i.EndValue, SlopeValue = i.SlopeValue });
            return s;
        }
    }
}
