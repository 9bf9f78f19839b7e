/*
 * Gives names to the step grid columns: step ID, step name, then three control values.
 */
namespace Steps
{
    /// <summary>
    /// 工步表的列：工步号、工步名称，之后为参数列(控制工步的三项值)
    /// </summary>
    public class StepGridSetting
    {
        public enum Column
        {
            StepID,
            StepName,
            CtrlValue1,
            CtrlValue2,
            CtrlValue3,
        }
    }
}
