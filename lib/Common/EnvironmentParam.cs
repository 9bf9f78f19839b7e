using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 环境参数: 温度、流量、压力、气压、压强, 各为基本单位的值(文字), 空为不设
    /// </summary>
    public class EnvironmentParam
    {
        /// <summary>
        /// 参数的种类, 值 0 到 4 即编辑表格的行号
        /// </summary>
        public enum Type
        {
            Temp,
            Flow,
            Press,
            AirPress,
            Bar,
        }

        public string Temp { get; set; }
        public string Flow { get; set; }
        public string Press { get; set; }
        public string AirPress { get; set; }
        public string Bar { get; set; }
        /// <summary>
        /// 换算时所用的单位设定
        /// </summary>
        public SystemUnit SysUnit { get; set; }
        /// <summary>
        /// 编辑的来源
        /// </summary>
        public BmsTriggerSendSignal.SrcType EditSrc { get; set; }

        /// <summary>
        /// 五个值都没有设
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrWhiteSpace(Temp) && string.IsNullOrWhiteSpace(Flow) && string.IsNullOrWhiteSpace(Press)
                    && string.IsNullOrWhiteSpace(AirPress) && string.IsNullOrWhiteSpace(Bar);
            }
        }

        public static Unit.type GetUnit(Type t)
        {
            switch (t)
            {
                case Type.Temp: return Unit.type.Temp;
                case Type.Flow: return Unit.type.Flow;
                default: return Unit.type.Pa;
            }
        }

        public static string Text(Type t)
        {
            return EnumText.Get("Environment_", t);
        }

        private string GetValue(Type t)
        {
            switch (t)
            {
                case Type.Temp: return Temp;
                case Type.Flow: return Flow;
                case Type.Press: return Press;
                case Type.AirPress: return AirPress;
                default: return Bar;
            }
        }

        public EnvironmentParam Clone()
        {
            return (EnvironmentParam)MemberwiseClone();
        }

        public override string ToString()
        {
            return ToString(SysUnit);
        }

        /// <summary>
        /// 设了的值: "名称:值单位", 以空格分开; unit 为空时为基本单位的值
        /// </summary>
        public string ToString(SystemUnit unit)
        {
            List<string> list = new List<string>();
            for (Type t = Type.Temp; t <= Type.Bar; t++)
            {
                string value = GetValue(t);
                if (string.IsNullOrWhiteSpace(value))
                    continue;
                list.Add(unit == null ? string.Format("{0}:{1}", Text(t), value)
                    : string.Format("{0}:{1}{2}", Text(t), unit.ToDisplayValueStr(value, GetUnit(t)), unit.GetUnitStr(GetUnit(t))));
            }
            return string.Join(" ", list);
        }
    }
}
