/*
 * Four channel modes, charge or discharge at constant current or voltage, numbered 0 to 3 in
 * declared order.
 */
namespace Common.Cail.CaliWorkType
{
    /// <summary>
    /// 通道工作方式
    /// </summary>
    public enum WorkProcessType
    {
        Charge_constant_current,
        Discharge_Constant_Current,
        Charge_constant_voltage,
        Discharge_constant_voltage,
    }
}
