namespace Common
{
    /// <summary>
    /// 跟随工步参数
    /// </summary>
    public class FollowStep
    {
        public enum FollowType
        {
            Ignore,
            Cur,
            Power,
            Volt,
            CurVolt
        }

        public static string Text(FollowType t)
        {
            return EnumText.Get("Follow_", t);
        }

        /// <summary>
        /// 跟随的信号
        /// </summary>
        public class Signal
        {
            public string SigName { get; set; } = string.Empty;
            public string SigUnit { get; set; } = string.Empty;
            public string OutputMax { get; set; } = string.Empty;
            public string OutputMin { get; set; } = string.Empty;
            public string InitialValue { get; set; } = string.Empty;
            public string Cutoff { get; set; } = string.Empty;
            public string CutoffDeviation { get; set; } = string.Empty;
        }

        public FollowType FolType { get; set; }
        public FollowType SigType { get; set; }
        public Signal CurrFollow { get; set; } = new Signal();
        public Signal VoltFollow { get; set; } = new Signal();
        public Signal PowerFollow { get; set; } = new Signal();
        public string LimitTime { get; set; } = string.Empty;
        public string LimitCurr { get; set; } = string.Empty;
        public string LimitVolt { get; set; } = string.Empty;

        /// <summary>
        /// 跟随的信号名: 按跟随方式取电流/电压/功率信号, 电流电压同时跟随时用/连接
        /// </summary>
        public string DisplaySignalName()
        {
            switch (FolType)
            {
                case FollowType.Cur: return CurrFollow.SigName;
                case FollowType.Volt: return VoltFollow.SigName;
                case FollowType.Power: return PowerFollow.SigName;
                case FollowType.CurVolt: return CurrFollow.SigName + "/" + VoltFollow.SigName;
            }
            return string.Empty;
        }
    }
}
