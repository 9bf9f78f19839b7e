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
            CustomVarIn,
            VarParamIn,
            DbcType,
            SmbusType,
            ManualContrast,
            WorkContrast,
            BaseContrast,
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

            DataArray_Aux = 100000,
            DataArray_DBC = 200000,
            DataArray_DBC_End = 299999,
            DataArray_SMBus = 300000,
            DataArray_SMBus_End = 399999,
            DataArray_Var = 400000,
            DataArray_Var_End = 499999,
            DataArray_Param = 500000,
            DataArray_Param_End = 599999,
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

        public static string Text(AxisType t)
        {
            return EnumText.Get("Axis_", t);
        }
    }
}
