namespace Common
{
    /// <summary>
    /// 斜坡工步参数
    /// </summary>
    public class SlopeStep
    {
        public enum type
        {
            I,
            U,
            Ramp
        }

        public static string Text(type t)
        {
            return EnumText.Get("Slope_", t);
        }

        public class SlopeItem
        {
            public double StartValue { get; set; }
            public double EndValue { get; set; }
            public double SlopeValue { get; set; }
        }

        public type SlopeType { get; set; }
        public int Cycle { get; set; }
        public System.Collections.Generic.List<SlopeItem> ListSlopeItem { get; set; } = new System.Collections.Generic.List<SlopeItem>();
    }
}
