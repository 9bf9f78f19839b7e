/*
 * Defines the items a step information header can hold, and an entry that pairs one item with the
 * text shown for it.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 工步信息表头: 每项一个类型(名称取资源 "StepHead_类型") 和显示的值
    /// </summary>
    public class StepHead
    {
        public enum PropretyType
        {
            HeadFirstPro,
            StartTime,
            StartStepID,
            Strator,
            StepName,
            StepSetName,
            FormationName,
            TestTime,
            BatteryMass,
            NominalCapacity,
            ChgLimitVoltage,
            PlanCapacity,
            CycleTimes,
            Range,
            ChargeRange,
            CaptialRage,
            Temp,
            Remark,
            BarCode,
            BackUpDir,
            CaliTime,
            Success,
            SvrVersion,
            SoftVersion,
            ZwjVersion,
            MinXwjVersion,
            AuxXwjVersion,
            FirewareVer,
            HardwareVer,
            GobalParam,
            MatTxtList,
            ZWJ,
            XWJ,
            PowerModule
        }

        public class StepHeadProprety
        {
            public PropretyType ProType { get; set; }

            /// <summary>
            /// Starts empty, so a new entry shows no value until one is set.
            /// </summary>
            public string ProValue { get; set; } = string.Empty;

            public string ProTypeStr
            {
                // The name is looked up each time it is read, so changing ProType changes the text
                // at once.
                get { return EnumText.Get("StepHead_", ProType); }
            }

            /// <summary>
            /// The constructor sets the item type; the public setter can still change it later.
            /// </summary>
            public StepHeadProprety(PropretyType type)
            {
                ProType = type;
            }
        }
    }
}
