/*
 * Holds environment chamber settings as base-unit strings, where a blank string means not set, and
 * formats them for display. Text and GetUnit give each Type row its resource label and unit, and
 * ToString joins the set values using SysUnit or a default SystemUnit.
 */
namespace Common
{
    /// <summary>
    /// 环境(温箱)参数: 温度、湿度、流量、压力、气压与气压(bar)，以基本单位的文字保存，空为不设
    /// </summary>
    public class EnvironmentParam
    {
        /// <summary>
        /// 编辑表格中各行的参数
        /// </summary>
        public enum Type
        {
            Temp,
            Flow,
            Press,
            AirPress,
            Bar,
        }

        public string Temp { get; set; } = string.Empty;
        public string Humidity { get; set; } = string.Empty;
        public string Flow { get; set; } = string.Empty;
        public string Press { get; set; } = string.Empty;
        public string AirPress { get; set; } = string.Empty;
        public string Bar { get; set; } = string.Empty;
        public BmsTriggerSendSignal.SrcType EditSrc { get; set; } = BmsTriggerSendSignal.SrcType.StepOther;
        /// <summary>
        /// Kept out of Json.NET serialization, so it is not part of the saved settings.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public SystemUnit SysUnit { get; set; }

        public EnvironmentParam Clone()
        {
            return this.DeepCopy();
        }

        public static string Text(Type t)
        {
            return EnumText.Get("Environment_", t);
        }

        public static Unit.type GetUnit(Type t)
        {
            switch (t)
            {
                case Type.Temp: return Unit.type.Temp;
                case Type.Flow: return Unit.type.Flow;
                // Press, AirPress and Bar all fall here, so each is converted and labelled as Pa.
                default: return Unit.type.Pa;
            }
        }

        public bool IsEmpty
        {
            get
            {
                // A whitespace-only value counts as unset, the same test ToString uses.
                return string.IsNullOrWhiteSpace(Temp) && string.IsNullOrWhiteSpace(Humidity) && string.IsNullOrWhiteSpace(Flow)
                    && string.IsNullOrWhiteSpace(Press) && string.IsNullOrWhiteSpace(AirPress) && string.IsNullOrWhiteSpace(Bar);
            }
        }

        public override string ToString()
        {
            // A null SysUnit falls back to a new SystemUnit instead of throwing.
            return ToString(SysUnit ?? new SystemUnit());
        }

        public string ToString(SystemUnit unit)
        {
            string s = string.Empty;
            if (!string.IsNullOrWhiteSpace(Temp))
            {
                s += string.Format("{0}{1} ", unit.ToDisplayValueStr(Temp, Unit.type.Temp), unit.GetUnitStr(Unit.type.Temp));
            }
            if (!string.IsNullOrWhiteSpace(Humidity))
            {
                // Humidity has no Type row, so it is shown without a label and without
                // ToDisplayValueStr conversion.
                s += string.Format("{0}{1} ", Humidity, unit.GetUnitStr(Unit.type.Humidity));
            }
            foreach (Type t in new Type[] { Type.Flow, Type.Press, Type.AirPress, Type.Bar })
            {
                string v = t == Type.Flow ? Flow : t == Type.Press ? Press : t == Type.AirPress ? AirPress : Bar;
                if (!string.IsNullOrWhiteSpace(v))
                {
                    s += string.Format("{0}:{1}{2} ", Text(t), unit.ToDisplayValueStr(v, GetUnit(t)), unit.GetUnitStr(GetUnit(t)));
                }
            }
            // Every piece ends with a space, which is trimmed here; when nothing is set the result
            // is an empty string.
            return s.TrimEnd();
        }
    }
}
