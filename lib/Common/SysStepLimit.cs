namespace Common
{
    /// <summary>
    /// 工步参数的限值项
    /// </summary>
    public class SysStepLimit
    {
        public enum type
        {
            None,
            RecordTimeValue,
            PRT_Range_1,
            Plat_Range,
            AuxCtrlTempStart1,
            Ocv_Range_1,
            RecordStartVoltValue,
            RecordEndVoltValue,
            RecordAbsVoltValue,
            BattInternalTestStartVoltValue,
            BattInternalTestEndVoltValue,
            BattInternalTestPulseCurrValue,
            TempCtrlTempValue,
            CapacityCutoffValue,
            TemperatureCutoffValue,
            ControlCurrValue,
            ControlVoltValue,
            CurrValue,
            Current,
            RefVolt,
            FeedVolt,
            Volt,
            ACVRMS,
            PCCV,
            Power,
            IR,
            VoltLimit,
            SOCLimit,
            ACVRMSLimit,
            PCCVLimit,
            PowerLimit,
            CurrentLimit,
            IRLimit
        }

        public static string Text(type t)
        {
            string name = Resource.Resource.ResourceManager.GetString("StepLimit_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }
    }
}
