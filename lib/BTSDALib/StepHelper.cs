using System.IO;
using Common;

namespace BTSDALib
{
    /// <summary>
    /// 通道测试的工步
    /// </summary>
    public static class StepHelper
    {
        /// <summary>
        /// 通道当前测试的工步: 数据库 test 表记下的工步文件(step_name); 读不到时为空工步。
        /// hideCtrlStepID 保留给显示控制工步号的调用者
        /// </summary>
        public static Step GetStep(Channel chl, string svrIP, bool hideCtrlStepID)
        {
            string strPath = Common.MySql.GetStepName(svrIP, (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, chl.TestID);
            if (string.IsNullOrWhiteSpace(strPath) || !File.Exists(strPath))
            {
                return new Step();
            }
            return XmlStep.LoadStepFile(strPath, "") ?? new Step();
        }
    }
}
