/*
 * Defines the catalogue of curve data items and lists which of them each data level, report and
 * chart axis offers. AxisType gives every item a number, with aliases that reuse a number and high
 * blocks reserved for per-signal items. The static arrays and the YAxis map are built from those
 * numbers when the type initialises, in textual order, so an array that copies another must stay
 * below it. Text turns any item into display text by finding an enum field with the same value,
 * and AxisTypeItem and CurveExtension.Text both route through it.
 */
using System.Collections.Generic;

namespace Common.Nda
{
    /// <summary>
    /// 曲线: 坐标轴数据项和Y轴位置
    /// </summary>
    public static class Curve
    {
        /// <summary>
        /// 坐标轴的数据项; DataArray_* 段为辅助/DBC/SMBus/变量/参数的数据区间
        /// </summary>
        public enum AxisType
        {
            /// <summary>
            /// Undefined is the only negative value. A default AxisType, such as an unset
            /// AxisTypeItem.T, is None (0), not Undefined.
            /// </summary>
            Undefined = -1,
            None = 0,
            Index,
            Status,
            Cycle,
            StepTime,
            TotalTimevalue,
            Time,
            CurTime,
            ResetTime,
            LineVoltage,
            Voltage,
            LineCurrent,
            Power,
            uiCap,
            AccuCapcity,
            ChiralCap,
            DcCap,
            DcCurr,
            DcEnergy,
            DcTime,
            DV,
            IC,
            Q0,
            ChargeMinusDischargeVoltage,
            AuxTemp,
            Temperature,
            Humidity,
            VibAmpl,
            DispSetCurrent,
            DispSetVoltage,
            DispSetSIMpedance,
            Aux,
            AuxType,
            Custom,
            ManualContrast,
            WorkContrast,
            BaseContrast,
            /// <summary>
            /// The log items take 37 to 47 in turn (日志编号 37 up to 日志_放电容量 47). NdcFile.LogValue
            /// reads log fields through these numbers.
            /// </summary>
            日志编号,
            日志索引,
            内部充电电能低位,
            内部放电电能低位,
            日志_充电电能_低位,
            日志_放电电能_低位,
            日志_电压,
            日志_电流,
            日志_工步类型,
            日志_充电容量,
            日志_放电容量,
            /// <summary>
            /// The alias block below reuses existing numbers and adds no item, so Y_LOG_SEQ is
            /// Index and Y_VOLTAGE is Voltage. A switch cannot list an alias beside its target
            /// because the case labels would repeat.
            /// </summary>
            Y_LOG_CODE = 日志编号,
            Y_LOG_SEQ = Index,
            X_RECORD_TIME = Time,
            Y_LOG_INDEX = 日志索引,
            Y_LOG_CCAP = 内部充电电能低位,
            Y_LOG_DCAP = 内部放电电能低位,
            Y_CENG = 内部充电电能低位,
            Y_DENG = 内部放电电能低位,
            Y_VOLTAGE = Voltage,
            Y_VOLTAGE_LOG = Voltage,
            Y_CURRENT = LineCurrent,
            Y_CURRENT_LOG = LineCurrent,
            Y_LOG_VALUE5 = Status,
            /// <summary>
            /// The explicit value is required. Without it ChargeCapCalc would follow Y_LOG_VALUE5
            /// (Status, 2) and become 3, the same as Cycle. With it ChargeCapCalc is 48, and the
            /// items after it run from 49 (CustomVar) to 64 (_Bit_9_).
            /// </summary>
            ChargeCapCalc = 日志_放电容量 + 1,
            CustomVar,
            DiffCap,
            DiffVol,
            IncreaCapVol,
            VolChart,
            List2,
            P,
            Seq,
            _Bit_2_,
            _Bit_3_,
            _Bit_4_,
            _Bit_5_,
            _Bit_6_,
            _Bit_7_,
            _Bit_8_,
            _Bit_9_,

            /// <summary>
            /// DataArray_Aux follows as 65, far below the block values that start at 100000.
            /// </summary>
            DataArray_Aux,
            /// <summary>
            /// 各段数据项: 段首为该组, 其后为组中的各个信号(DBC 信号, SMBus 寄存器, 自定义变量, 9 系列参数, 转接器数据)
            /// </summary>
            DbcType = 100000,
            /// <summary>
            /// Each block spans 100000 values: DBC 100000 to 199999, SMBus 200000 to 299999,
            /// variables 300000 to 399999 and parameters 400000 to 499999. A single signal such as
            /// DbcType + 3 (100003) falls inside a block but has no enum field of its own.
            /// </summary>
            DataArray_DBC = DbcType,
            DataArray_DBC_End = 199999,
            SmbusType = 200000,
            DataArray_SMBus = SmbusType,
            DataArray_SMBus_End = 299999,
            CustomVarIn = 300000,
            DataArray_Var = CustomVarIn,
            DataArray_Var_End = 399999,
            VarParamIn = 400000,
            DataArray_Param = VarParamIn,
            DataArray_Param_End = 499999,
            /// <summary>
            /// AdapterRead stands alone at 1100000 with no End value, and the values 500000 to
            /// 1099999 have no names.
            /// </summary>
            AdapterRead = 1100000
        }

        /// <summary>
        /// 曲线所在的Y轴: 左, 右, 右外1, 右外2
        /// </summary>
        public enum YAxisType
        {
            YLeft,
            YRight,
            YRight1of1,
            YRight2of1
        }

        /// <summary>
        /// 数据层级: 循环, 工步, 记录
        /// </summary>
        public enum DataType
        {
            Cycle,
            Step,
            Detail
        }

        /// <summary>
        /// 循环的统计方式
        /// </summary>
        public enum CycleMode
        {
            Normal,
            CC_DC,
            DC_CC,
            StepRange
        }

        /// <summary>
        /// The All*Axis arrays list the items offered per data level: cycle, step and detail
        /// records.
        /// </summary>
        public static AxisType[] AllCycleAxis = {
            AxisType.Cycle, AxisType.ChiralCap, AxisType.DcCap, AxisType.AccuCapcity, AxisType.DcEnergy, AxisType.DcTime, AxisType.DcCurr, AxisType.List2
        };

        public static AxisType[] AllStepAxis = {
            AxisType.Cycle, AxisType.Status, AxisType.StepTime, AxisType.LineVoltage, AxisType.LineCurrent, AxisType.Power,
            AxisType.AccuCapcity, AxisType.DcCap, AxisType.DcEnergy, AxisType.AuxTemp, AxisType.List2
        };

        public static AxisType[] AllDetailAxis = {
            AxisType.Index, AxisType.Seq, AxisType.Cycle, AxisType.Status, AxisType.StepTime, AxisType.TotalTimevalue, AxisType.CurTime,
            AxisType.LineVoltage, AxisType.LineCurrent, AxisType.Power, AxisType.P, AxisType.AccuCapcity, AxisType.DcEnergy,
            AxisType.AuxTemp, AxisType.Temperature, AxisType.Humidity
        };

        /// <summary>
        /// This is AllCycleAxis with the eight _Bit_ items added.
        /// </summary>
        public static AxisType[] AllCustomCycleAxis = {
            AxisType.Cycle, AxisType.ChiralCap, AxisType.DcCap, AxisType.AccuCapcity, AxisType.DcEnergy, AxisType.DcTime, AxisType.DcCurr,
            AxisType.List2, AxisType._Bit_2_, AxisType._Bit_3_, AxisType._Bit_4_, AxisType._Bit_5_, AxisType._Bit_6_, AxisType._Bit_7_,
            AxisType._Bit_8_, AxisType._Bit_9_
        };

        /// <summary>
        /// Assigning an array shares the instance, so AllCustomStepAxis, AllStepAxis and the SBD
        /// and HZ_DS names below are one array, and changing an element through any name changes
        /// them all. Static initialisers run top to bottom, so these lines must stay after the
        /// arrays they copy, or they would copy null.
        /// </summary>
        public static AxisType[] AllCustomStepAxis = AllStepAxis;

        public static AxisType[] AllCustomDetailAxis = AllDetailAxis;

        /// <summary>
        /// 启动模式 SBD、HC、HZDS 的自定义报表数据项: 与通用的相同
        /// </summary>
        public static AxisType[] AllCustomCycleAxisSBD = AllCustomCycleAxis;
        public static AxisType[] AllCustomCycleAxisHC = AllCustomCycleAxis;
        public static AxisType[] AllCustomStepAxisSBD = AllCustomStepAxis;
        public static AxisType[] AllCustomStepAxis_HZ_DS = AllCustomStepAxis;
        public static AxisType[] AllCustomDetailAxisSBD = AllCustomDetailAxis;
        public static AxisType[] AllCustomDetailAxisHC = AllCustomDetailAxis;

        /// <summary>
        /// 列表中的一个数据项, 显示其文字
        /// </summary>
        public class AxisTypeItem
        {
            /// <summary>
            /// T holds None (0) until it is set.
            /// </summary>
            public AxisType T { get; set; }

            public override string ToString()
            {
                // Lists that call ToString show the item's text through this.
                return Text(T);
            }
        }

        /// <summary>
        /// 曲线的X轴, 每个X轴可选的Y轴
        /// </summary>
        public static AxisType[] XAxis = {
            AxisType.TotalTimevalue, AxisType.Time, AxisType.StepTime, AxisType.Index, AxisType.Cycle, AxisType.LineVoltage, AxisType.AccuCapcity
        };

        /// <summary>
        /// YOfTime is shared by the four time-like X axes in YAxis. It must be declared above YAxis
        /// for the same initialisation-order reason.
        /// </summary>
        private static AxisType[] YOfTime = {
            AxisType.LineVoltage, AxisType.LineCurrent, AxisType.Power, AxisType.AccuCapcity, AxisType.uiCap, AxisType.DcEnergy,
            AxisType.AuxTemp, AxisType.Temperature, AxisType.Humidity, AxisType.CustomVar
        };

        /// <summary>
        /// Every XAxis entry is a key here, so YAxis[x] for any x taken from XAxis does not throw,
        /// while other items are not keys. Example: YAxis[AxisType.AccuCapcity] gives LineVoltage,
        /// DiffVol and LineCurrent.
        /// </summary>
        public static Dictionary<AxisType, AxisType[]> YAxis = new Dictionary<AxisType, AxisType[]>()
        {
            { AxisType.TotalTimevalue, YOfTime },
            { AxisType.Time, YOfTime },
            { AxisType.StepTime, YOfTime },
            { AxisType.Index, YOfTime },
            { AxisType.Cycle, new[] { AxisType.ChiralCap, AxisType.DcCap, AxisType.AccuCapcity, AxisType.DcEnergy, AxisType.DcTime, AxisType.ChargeCapCalc } },
            { AxisType.LineVoltage, new[] { AxisType.IncreaCapVol, AxisType.DiffCap, AxisType.LineCurrent, AxisType.AccuCapcity, AxisType.VolChart } },
            { AxisType.AccuCapcity, new[] { AxisType.LineVoltage, AxisType.DiffVol, AxisType.LineCurrent } },
        };

        /// <summary>
        /// Each Default*AxisCollege array is a subset of the matching All*Axis array; the cycle
        /// default is Cycle, DcCap, AccuCapcity and DcEnergy.
        /// </summary>
        public static AxisType[] DefaultCycleAxisCollege = {
            AxisType.Cycle, AxisType.DcCap, AxisType.AccuCapcity, AxisType.DcEnergy
        };

        public static AxisType[] DefaultStepAxisCollege = {
            AxisType.Cycle, AxisType.Status, AxisType.StepTime, AxisType.LineVoltage, AxisType.LineCurrent, AxisType.AccuCapcity, AxisType.DcEnergy
        };

        public static AxisType[] DefaultDetailAxisCollege = {
            AxisType.Index, AxisType.Cycle, AxisType.Status, AxisType.StepTime, AxisType.TotalTimevalue,
            AxisType.LineVoltage, AxisType.LineCurrent, AxisType.AccuCapcity, AxisType.Power, AxisType.AuxTemp
        };

        /// <summary>
        /// 数据项的显示文字; 同值的别名(Y_LOG_SEQ = Index...)按最先声明的名称取
        /// </summary>
        public static string Text(AxisType t)
        {
            // The public static fields of an enum are exactly its members, so this compares every
            // member's value with t. An alias and its target both match, and the first field
            // reflection returns supplies the name.
            foreach (System.Reflection.FieldInfo f in typeof(AxisType).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                if ((AxisType)f.GetValue(null) == t)
                {
                    // The key is the field name under the Axis_ prefix, for example Axis_Voltage
                    // for AxisType.Voltage, unless an alias field such as Y_VOLTAGE comes back
                    // first.
                    return EnumText.Get("Axis_", f.Name);
                }
            }
            // This runs only for values with no enum field, such as the block signal 100003, and
            // passes the value itself instead of a name.
            return EnumText.Get("Axis_", t);
        }
    }
}
