namespace Common
{
    /// <summary>
    /// 控制工步参数
    /// </summary>
    public class ControlStep
    {
        public enum CtrlType
        {
            Delay,
            Temp,
            HST,
            Humidity,
            LVD,
            VacuumCtrl,
            LVDVacuum,
            VacuumToPressure,
            LVDVacuumToPressure,
            PressCharge,
            LVDPressCharge,
            PressTempCycle,
            LVDPressTemp,
            ModeOpenClose,
            LVDModeOpenClose,
            Electrothermal,
            BMSStatusControl,
            GasFlow,
            GasVoc,
            OCV,
            LVDVacuumN2,
            Environment,
            SLACDateCall,
            AdapterCanData,
            AdapterWriteFun,
            ldxs,
            AdapterZKZ,
            AdapterKG,
            YLFB,
            AdapterYLFB,
            AdapterWDKZ,
            YLFB_WD,
            AdapterYLFB_WD,
            AdapterSD,
            yqnr,
            Polar,
            ChangeMode,
            VacuumN2TriggerTest,
            AdapterChange,
            Data,
            VOCBMS,
            temp_vibration,
            temp_humit,
            temp_vibration_humit,
            BmsCtrlStep,
            AdapterCtrlStep,
            AdapterCtrlFunStep,
            CtrlIfAbnormal,
            CtrlVarSetAbnormal,
            ADD_BIG_LOG_LINE,
            BinUpdata,
            vacuumN2,
            vacuum1BarN2,
            vacuumN2Mask,
            Press,
            PressSlope,
            TempSlope,
            PressHold,
            TempPressHold,
            Diaphragm,
            Valve,
            HumidityWait,
            Thickness,
            FlowN2,
            VacuumN2Trigger,
            RecordInterval,
        }

        /// <summary>
        /// 控制工步发送数据后的去向
        /// </summary>
        public enum CtrlJumpType
        {
            Stop,
            Next,
        }

        public enum VacuumStyle
        {
            TempToPressure,
            Normal
        }

        public enum ModeOpenCloseType
        {
            Open,
            Close
        }

        public enum ThickActionType
        {
            Start,
            Stop
        }

        public enum VacuumType
        {
            InAndOut,
            In,
            Out
        }

        public static string Text(CtrlType t)
        {
            return EnumText.Get("Ctrl_", t);
        }

        public static string Text(VacuumStyle t)
        {
            return EnumText.Get("Vacuum_", t);
        }

        public static string Text(VacuumType t)
        {
            return EnumText.Get("Vacuum_", t);
        }

        public static string Text(ModeOpenCloseType t)
        {
            return EnumText.Get("Mode_", t);
        }

        public static string Text(ThickActionType t)
        {
            return EnumText.Get("Thick_", t);
        }

        public CtrlType ControlType { get; set; }
        /// <summary>
        /// 延时, 秒
        /// </summary>
        public double WaitTime { get; set; }
        public float TempCtrlF { get; set; }
        public float HumidityValueF { get; set; }
        public float VacuumValueF { get; set; }
        public float PressChangeF { get; set; }
        public float Flow { get; set; }
        public float Voc { get; set; }
        public VacuumType VacuumTypee { get; set; }
        public VacuumStyle VacuumStylee { get; set; }
        public double OpenTime { get; set; }
        public double CloseTime { get; set; }
        public ModeOpenCloseType ModeOpenClose { get; set; }
        public ThickActionType ThickAction { get; set; }
        public int OcvTestMode { get; set; }
        public int OcvMaxTestCount { get; set; }
        public float VacuumN2TriggerValue { get; set; }
        public EnvironmentParam Environment { get; set; } = new EnvironmentParam();
        /// <summary>
        /// BMS控制的状态值
        /// </summary>
        public int BmsStatus { get; set; }

        public string GetBmsCtrlStepText()
        {
            return BmsStatus.ToString();
        }
    }
}
