/*
 * Returns the fixture wait time stored in the calibration system configuration, unchanged.
 */
using Common.Cail;

namespace DorveMex.Methods.CaliMethodsEx
{
    /// <summary>
    /// 工装切换后的等待时间
    /// </summary>
    public class ToolWaitTime
    {
        public static int GetToolWaitTime(CaliSystemConfig configCali)
        {
            return configCali.ToolWaitTime;
        }
    }
}
