/*
 * Describes a pulse step: its pulse type, cycle count, voltage limits as text, and a list of
 * value/width items. Clone also copies the item list, so the copy can be edited on its own.
 */
namespace Common
{
    /// <summary>
    /// 脉冲工步
    /// </summary>
    public class PulseStep
    {
        public enum type
        {
            Normal,
            CURR,
            POW,
        }

        public static string Text(type t)
        {
            // Returns the enum member name; for example, CURR gives "CURR".
            return t.ToString();
        }

        public class PulseItem
        {
            public double Value { get; set; }
            /// <summary>
            /// 脉宽, 秒
            /// </summary>
            public double PulseTime { get; set; }

            public bool EqualsValue(PulseItem other)
            {
                // Uses exact floating-point equality, so a value computed as 0.1+0.2 does not
                // match 0.3. A null argument gives false.
                return other != null && Value == other.Value && PulseTime == other.PulseTime;
            }
        }

        public type PulseType { get; set; }
        public uint Cycle { get; set; }
        public string VoltH { get; set; } = string.Empty;
        public string VoltL { get; set; } = string.Empty;
        public System.Collections.Generic.List<PulseItem> ListPulse { get; set; } = new System.Collections.Generic.List<PulseItem>();

        public PulseStep Clone()
        {
            // MemberwiseClone copies the scalars and strings. ListPulse is then rebuilt with new
            // items, so editing the clone's items leaves the original untouched.
            PulseStep p = (PulseStep)MemberwiseClone();
            p.ListPulse = ListPulse.ConvertAll(i => new PulseItem { Value = i.Value, PulseTime = i.PulseTime });
            return p;
        }
    }
}
