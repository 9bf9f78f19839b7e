/*
 * Holds the parameters of one control step, along with static helpers that turn its option enums
 * to and from display text. Each Text overload asks EnumText for the text under its own prefix.
 * Each TextTo method searches back through every value of the enum with the matching overload and
 * falls back to a fixed default. The Default arrays list the values offered for choice and leave
 * out the none entries. The remaining methods count and describe the bus frames (DBC messages and
 * SMBUS registers) and adapter functions the step sends, for use in table cells and tips.
 */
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
            AdapterZKZ,
            AdapterKG,
            AdapterYLFB,
            AdapterWDKZ,
            AdapterYLFB_WD,
            AdapterSD,
            yqnr,
            Polar,
            ChangeMode,
            VacuumN2TriggerTest,
            AdapterChange,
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
            Normal,
            /// <summary>
            /// 充气式抽真空(开、关时间循环); none 为未选
            /// </summary>
            Inflation,
            none
        }

        /// <summary>
        /// 极性检测的状态
        /// </summary>
        public enum PolarStatusType
        {
            Positive,
            Negative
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
            Out,
            /// <summary>
            /// 循环抽放; none 为未选
            /// </summary>
            Cycle,
            none
        }

        /// <summary>
        /// Every CtrlType in declaration order, so adding a member to the enum also adds it to this
        /// list.
        /// </summary>
        public static CtrlType[] DefaultCtlType = (CtrlType[])System.Enum.GetValues(typeof(CtrlType));
        /// <summary>
        /// 流程图工步窗口在非专业模式下可选的控制类型
        /// </summary>
        public static CtrlType[] DefaultCtrlTypeCollege = {
            CtrlType.Delay, CtrlType.VacuumCtrl, CtrlType.ModeOpenClose, CtrlType.PressCharge, CtrlType.Temp, CtrlType.PressTempCycle,
            CtrlType.Humidity, CtrlType.yqnr, CtrlType.ChangeMode, CtrlType.GasFlow, CtrlType.GasVoc, CtrlType.OCV,
            CtrlType.AdapterChange, CtrlType.VOCBMS, CtrlType.VacuumN2TriggerTest, CtrlType.Environment, CtrlType.BmsCtrlStep
        };
        /// <summary>
        /// The none member is left out of both vacuum lists, so it is never offered as a choice; it
        /// only comes back from the TextTo methods for text they don't recognise.
        /// </summary>
        public static VacuumType[] DefaultVacuumType = { VacuumType.InAndOut, VacuumType.In, VacuumType.Out, VacuumType.Cycle };
        public static VacuumStyle[] DefaultVacuumStype = { VacuumStyle.TempToPressure, VacuumStyle.Normal, VacuumStyle.Inflation };
        public static PolarStatusType[] DefaultPolarStatusType = { PolarStatusType.Positive, PolarStatusType.Negative };
        public static ThickActionType[] DefaultThicknessAction = { ThickActionType.Start, ThickActionType.Stop };
        public static ModeOpenCloseType[] DefaultChlStatusType = { ModeOpenCloseType.Open, ModeOpenCloseType.Close };

        public static string Text(CtrlJumpType t)
        {
            return EnumText.Get("CtrlJump_", t);
        }

        public static string Text(PolarStatusType t)
        {
            return EnumText.Get("Polar_", t);
        }

        /// <summary>
        /// Walks the enum's values in declaration order and returns the first one whose text equals
        /// the given text by ordinal comparison, so if two values shared one display text the
        /// earlier would always win. Null, empty or unknown text gives defaultValue. Each lookup
        /// calls toText once for every value.
        /// </summary>
        private static T FromText<T>(string text, System.Func<T, string> toText, T defaultValue)
        {
            foreach (T t in System.Enum.GetValues(typeof(T)))
            {
                if (toText(t) == text)
                {
                    return t;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// 由显示文字得到各选项, 不认识时为默认(或 none)
        /// </summary>
        public static CtrlType TextToCtrlType(string text)
        {
            // The method group Text binds to the Text(CtrlType) overload through the Func type;
            // unknown text becomes Delay, the first control type.
            return FromText<CtrlType>(text, Text, CtrlType.Delay);
        }

        public static VacuumType TextToVacuumType(string text)
        {
            // none is itself among the values searched, so its own display text also maps back to
            // none.
            return FromText<VacuumType>(text, Text, VacuumType.none);
        }

        public static VacuumStyle TextToVacuumStyle(string text)
        {
            return FromText<VacuumStyle>(text, Text, VacuumStyle.none);
        }

        public static ModeOpenCloseType TextToModeOpenCloseType(string text)
        {
            // Unknown text here and in the two methods below gives the enum's first member (Open,
            // Positive, Start), which is also its zero value.
            return FromText<ModeOpenCloseType>(text, Text, ModeOpenCloseType.Open);
        }

        public static PolarStatusType TextToPolarStatusType(string text)
        {
            return FromText<PolarStatusType>(text, Text, PolarStatusType.Positive);
        }

        public static ThickActionType TextToThick(string text)
        {
            return FromText<ThickActionType>(text, Text, ThickActionType.Start);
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
        public double HumidityValueF { get; set; }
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
        /// <summary>
        /// Created together with the step, so Environment is not null on a new instance;
        /// AdapterCtrlFun below has no initializer and starts as null.
        /// </summary>
        public EnvironmentParam Environment { get; set; } = new EnvironmentParam();
        /// <summary>
        /// BMS控制的状态值
        /// </summary>
        public int BmsStatus { get; set; }
        public PolarStatusType PolarStatusTypee { get; set; }
        /// <summary>
        /// 发送后的去向
        /// </summary>
        public CtrlJumpType CtrlJump { get; set; } = CtrlJumpType.Next;
        /// <summary>
        /// 发送的总线数据(DBC 与 SMBUS)与转接板写功能、自定义参数
        /// </summary>
        public System.Collections.Generic.List<DBC> ListBinDbc { get; set; } = new System.Collections.Generic.List<DBC>();
        /// <summary>
        /// BinSmbus and AdapterCtrlParam start as empty objects, but the counting helpers still
        /// check them for null because a setter may assign null.
        /// </summary>
        public SMBUS BinSmbus { get; set; } = new SMBUS();
        public AdapterCtrlWriteFunParam AdapterCtrlFun { get; set; }
        public AdapterCtrlCustomParam AdapterCtrlParam { get; set; } = new AdapterCtrlCustomParam();

        public ControlStep Clone()
        {
            return this.DeepCopy();
        }

        /// <summary>
        /// 要发送的 BMS 数据帧数: 各 DBC 的报文数
        /// </summary>
        public int GetBmsDataFrameCount()
        {
            // Only DBC messages are counted here, not SMBUS registers, unlike the static
            // GetBmsCtrlStepText; two DBCs holding 3 and 2 messages give 5.
            int count = 0;
            foreach (DBC dbc in ListBinDbc)
            {
                count += dbc.messages.Count;
            }
            return count;
        }

        /// <summary>
        /// 要写入转接板的功能数
        /// </summary>
        public int GetAdapterCtrlMsgCount()
        {
            // A null AdapterCtrlParam counts as zero functions.
            return AdapterCtrlParam == null ? 0 : AdapterCtrlParam.ListFunItem.Count;
        }

        /// <summary>
        /// Adds the message counts of all DBCs to the SMBUS register count and returns the total as
        /// text; a null smbus adds nothing. DBCs with 3 and 2 messages and an SMBUS with 4
        /// registers give "9".
        /// </summary>
        public static string GetBmsCtrlStepText(System.Collections.Generic.List<DBC> listDbc, SMBUS smbus)
        {
            int count = 0;
            foreach (DBC dbc in listDbc)
            {
                count += dbc.messages.Count;
            }
            return (count + (smbus == null ? 0 : smbus.ListRegister.Count)).ToString();
        }

        /// <summary>
        /// Builds one line per item, with all DBC messages first (as their ToString text) followed
        /// by the SMBUS register names, joined by newlines; when there is nothing to list the tip
        /// is the empty string.
        /// </summary>
        public static string GetBmsCtrlStepTip(System.Collections.Generic.List<DBC> listDbc, SMBUS smbus)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            foreach (DBC dbc in listDbc)
            {
                foreach (DBCMessage msg in dbc.messages)
                {
                    list.Add(msg.ToString());
                }
            }
            if (smbus != null)
            {
                foreach (BitRegister reg in smbus.ListRegister)
                {
                    list.Add(reg.Name);
                }
            }
            return string.Join("\n", list);
        }

        /// <summary>
        /// Applies the static tip to this step's own ListBinDbc and BinSmbus.
        /// </summary>
        public string GetBmsCtrlStepTip()
        {
            return GetBmsCtrlStepTip(ListBinDbc, BinSmbus);
        }

        public static string GetAdapterCtrlStepText(AdapterCtrlCustomParam param)
        {
            return (param == null ? 0 : param.ListFunItem.Count).ToString();
        }

        /// <summary>
        /// Each function becomes one line of the form name=value/value, with the name left empty
        /// when WriteFun is null; a function F with set values 1 and 2 gives "F=1/2". A null param
        /// gives the empty string.
        /// </summary>
        public static string GetAdapterCtrlStepTip(AdapterCtrlCustomParam param)
        {
            return param == null ? string.Empty : string.Join("\n", param.ListFunItem.ConvertAll(f => string.Format("{0}={1}",
                f.WriteFun == null ? string.Empty : f.WriteFun.FunName, string.Join("/", f.ListSetValue))).ToArray());
        }

        public string GetAdapterCtrlStepText()
        {
            return GetAdapterCtrlStepText(AdapterCtrlParam);
        }

        public string GetAdapterCtrlStepTip()
        {
            return GetAdapterCtrlStepTip(AdapterCtrlParam);
        }

        public string GetAdapterCtrlFunStepText()
        {
            // A null AdapterCtrlFun, which is its state until a value is assigned, shows as "0".
            return (AdapterCtrlFun == null ? 0 : AdapterCtrlFun.ListCtrlFunItem.Count).ToString();
        }

        public string GetAdapterCtrlFunStepTip()
        {
            // Same line format as GetAdapterCtrlStepTip, but built from the write-function items
            // of AdapterCtrlFun.
            return AdapterCtrlFun == null ? string.Empty : string.Join("\n", AdapterCtrlFun.ListCtrlFunItem.ConvertAll(f => string.Format("{0}={1}",
                f.WriteFun == null ? string.Empty : f.WriteFun.FunName, string.Join("/", f.ListSetValue))).ToArray());
        }

        /// <summary>
        /// 控制工步的参数文字(表格的提示)
        /// </summary>
        public string CtrlData(SystemUnit unit)
        {
            // Shows only the wait time, whatever the control type: the type's text, a space, then
            // WaitTime converted by unit to the display time unit with the unit text appended
            // directly after it.
            return string.Format("{0} {1}{2}", Text(ControlType), unit.ToDisplayValueStr(WaitTime, Unit.type.Time), unit.GetUnitStr(Unit.type.Time));
        }

        /// <summary>
        /// Unlike the static GetBmsCtrlStepText, which counts frames, this overload shows the
        /// BmsStatus value.
        /// </summary>
        public string GetBmsCtrlStepText()
        {
            return BmsStatus.ToString();
        }
    }
}
