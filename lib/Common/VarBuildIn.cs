/*
 * Lists the built-in variable kinds as a plain enum with no behavior; None comes first and is
 * therefore the default value.
 */
namespace Common
{
    /// <summary>
    /// 内置变量
    /// </summary>
    public class VarBuildIn
    {
        public enum Type
        {
            None,
            QCCellInput,
            CurrTime,
            /// <summary>
            /// 9系列实时参数: 并联电压、并联温度(辅助通道), 总时间、容量、能量
            /// </summary>
            ParallelVoltage,
            ParallelTemperature,
            TotalTime,
            Cap,
            Eng,
        }
    }
}
