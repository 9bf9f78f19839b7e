/*
 * Lets the calibration screen receive tip messages, each tagged with a Leaver value.
 */
using Common.Log;

namespace Common.Cail
{
    /// <summary>
    /// 校准界面的提示信息输出
    /// </summary>
    public interface ITipLog
    {
        void SendTip(Leaver leaver, string msg);
    }
}
