/*
 * Holds the parameters of a follow step: which quantity follows an external signal, how the signal
 * value is read, one signal setting per followed quantity, and the time, current and voltage
 * limits. The selected FollowType decides which FollowStepItem is shown and which units
 * SetUnitIndex accepts. VoltCurr uses the current and voltage items together. Text and the TextTo
 * methods convert between members and display text looked up with the "Follow_" and
 * "FollowSignal_" prefixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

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
            CurrFollow,
            PowerFollow,
            VoltFollow,
            /// <summary>
            /// 电流电压同时跟随
            /// </summary>
            VoltCurr
        }

        /// <summary>
        /// 信号值的含义：绝对值（正为充电、负为放电）或信号本身
        /// </summary>
        public enum SignalType
        {
            AbsoluteValue,
            Signal
        }

        /// <summary>
        /// Ignore is left out, so it is never offered as a choice.
        /// </summary>
        public static readonly FollowType[] DefaultFollowType = { FollowType.CurrFollow, FollowType.PowerFollow, FollowType.VoltFollow, FollowType.VoltCurr };
        public static readonly SignalType[] DefaultSignalType = { SignalType.AbsoluteValue, SignalType.Signal };

        public static string Text(FollowType t)
        {
            return EnumText.Get("Follow_", t);
        }

        public static string Text(SignalType t)
        {
            return EnumText.Get("FollowSignal_", t);
        }

        /// <summary>
        /// 由显示文字得到跟随方式, 不认识为 Ignore
        /// </summary>
        public static FollowType TextToFollowType(string text)
        {
            // Checks every member, Ignore included, in enum order; text matching none of them also
            // gives Ignore.
            foreach (FollowType t in Enum.GetValues(typeof(FollowType)))
            {
                if (Text(t) == text)
                    return t;
            }
            return FollowType.Ignore;
        }

        public static SignalType TextToSignalType(string text)
        {
            // Any text other than the Signal text, including null or empty, maps to AbsoluteValue.
            return text == Text(SignalType.Signal) ? SignalType.Signal : SignalType.AbsoluteValue;
        }

        /// <summary>
        /// 跟随信号可用的单位
        /// </summary>
        private static Unit.UnitIndex[] SignalUnits(FollowType t)
        {
            // VoltCurr and Ignore have no units here, so GetUnitStr gives an empty list for them
            // and SetUnitIndex finds no match.
            switch (t)
            {
                case FollowType.CurrFollow: return new[] { Unit.UnitIndex.A, Unit.UnitIndex.mA };
                case FollowType.PowerFollow: return new[] { Unit.UnitIndex.W, Unit.UnitIndex.mW, Unit.UnitIndex.kW };
                case FollowType.VoltFollow: return new[] { Unit.UnitIndex.V, Unit.UnitIndex.mV };
                default: return new Unit.UnitIndex[0];
            }
        }

        /// <summary>
        /// 跟随信号可用的单位文字; bLower 为真时为小写
        /// </summary>
        public static List<string> GetUnitStr(FollowType t, bool bLower)
        {
            return SignalUnits(t).Select(u => bLower ? Unit.Text(u).ToLower() : Unit.Text(u)).ToList();
        }

        /// <summary>
        /// 跟随的信号
        /// </summary>
        public class FollowStepItem
        {
            public string SigName { get; set; } = string.Empty;
            public string SigUnit { get; set; } = string.Empty;
            /// <summary>
            /// 信号单位(SigUnit)对应的单位, 由 SetUnitIndex 设置
            /// </summary>
            public Unit.UnitIndex UnitIndex { get; set; }
            public string OutputMax { get; set; } = string.Empty;
            public string OutputMin { get; set; } = string.Empty;
            public string InitialValue { get; set; } = string.Empty;
            public string Cutoff { get; set; } = string.Empty;
            public string CutoffDeviation { get; set; } = string.Empty;
        }

        /// <summary>
        /// Starts as Ignore, the zero member, so a new step follows nothing and DisplaySignalName
        /// is empty.
        /// </summary>
        public FollowType FolType { get; set; }
        public SignalType SigType { get; set; }
        public FollowStepItem CurrFollow { get; set; } = new FollowStepItem();
        public FollowStepItem VoltFollow { get; set; } = new FollowStepItem();
        public FollowStepItem PowerFollow { get; set; } = new FollowStepItem();
        /// <summary>
        /// 时间截止, 毫秒数的文字
        /// </summary>
        public string LimitTime { get; set; } = string.Empty;
        public string LimitCurr { get; set; } = string.Empty;
        public string LimitVolt { get; set; } = string.Empty;

        /// <summary>
        /// 按信号单位的文字(不分大小写)设置信号的单位; 不是该跟随方式可用的单位为 None
        /// </summary>
        public void SetUnitIndex(FollowStepItem item, FollowType t)
        {
            // Both sides are compared lowercased, so the match ignores case; a null SigUnit is
            // treated as empty.
            string unit = (item.SigUnit ?? string.Empty).ToLower();
            // uA is accepted only for CurrFollow, as an extra unit outside SignalUnits.
            if (t == FollowType.CurrFollow && unit == "ua")
            {
                // 电流信号也可以是 uA（跟随工步窗口的检查同样放行）
                item.UnitIndex = Unit.UnitIndex.uA;
                return;
            }
            // With no match, FirstOrDefault stores default(Unit.UnitIndex), the enum's zero
            // member.
            item.UnitIndex = SignalUnits(t).FirstOrDefault(u => Unit.Text(u).ToLower() == unit);
        }

        /// <summary>
        /// 跟随的信号名: 按跟随方式取电流/电压/功率信号, 电流电压同时跟随时用/连接
        /// </summary>
        public string DisplaySignalName()
        {
            switch (FolType)
            {
                case FollowType.CurrFollow: return CurrFollow.SigName;
                case FollowType.VoltFollow: return VoltFollow.SigName;
                case FollowType.PowerFollow: return PowerFollow.SigName;
                // Joined as current then voltage, for example I1/V1.
                case FollowType.VoltCurr: return CurrFollow.SigName + "/" + VoltFollow.SigName;
            }
            return string.Empty;
        }
    

        /// <summary>
        /// 跟随工步的参数文字(表格的提示): 跟随方式、信号与各截止值
        /// </summary>
        public string FollowData()
        {
            // VoltFollow and PowerFollow pick their own item; CurrFollow, VoltCurr and Ignore all
            // show the current item.
            FollowStepItem item = FolType == FollowType.VoltFollow ? VoltFollow : FolType == FollowType.PowerFollow ? PowerFollow : CurrFollow;
            // The limit labels are Unit.type member names from enum ToString, and the newline puts
            // the limits on a second line, such as Time:1000 Curr:5 Volt:4.2.
            return string.Format("{0} {1} {2}\n{3}:{4} {5}:{6} {7}:{8}", Text(FolType), Text(SigType), item.SigName,
                Unit.type.Time, LimitTime, Unit.type.Curr, LimitCurr, Unit.type.Volt, LimitVolt);
        }
    }
}
