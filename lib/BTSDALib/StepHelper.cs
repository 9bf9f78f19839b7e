/*
 * Finds the step program of a channel's test. The path comes from an explicit argument, from the
 * test note of a chosen modification, or from the test table, and the file is loaded with XmlStep.
 * The 9-series variant instead parses the step XML stored with the start information.
 */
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
                // Never returns null: a missing path, a missing file and a failed parse all give
                // an empty Step.
                return new Step();
            }
            return XmlStep.LoadStepFile(strPath, "") ?? new Step();
        }

        /// <summary>
        /// 通道一个测试的第 nModifyIndex 次修改的工步(从 1 起, 小于 1 为最新): strStepPath 不为空时读该文件,
        /// 否则读测试备注(test_note)中该次修改的工步文件, 没有时读 test 表的工步文件;
        /// bXmlInfo 时带上从最新一条往前第 xmlInfoIndex 条启动信息
        /// </summary>
        public static Step GetStep(Channel chl, string svrIP, bool hideCtrlStepID, string strStepPath, uint testID, int nModifyIndex, int xmlInfoIndex, bool bXmlInfo = true)
        {
            byte devType = (byte)chl.DevType;
            string strPath = strStepPath;
            // An nModifyIndex below 1 skips the test note. Example: with strStepPath empty and
            // nModifyIndex 2, modification 2's step name is read, and if that is empty the test
            // table is used instead.
            if (string.IsNullOrWhiteSpace(strPath) && nModifyIndex >= 1)
            {
                strPath = Common.MySql.GetTestNoteChlInfo(svrIP, devType, chl.DevID, chl.UnitID, chl.ChlID, testID, nModifyIndex).StepName;
            }
            if (string.IsNullOrWhiteSpace(strPath))
            {
                strPath = Common.MySql.GetStepName(svrIP, devType, chl.DevID, chl.UnitID, chl.ChlID, testID);
            }
            Step step = null;
            if (!string.IsNullOrWhiteSpace(strPath) && File.Exists(strPath))
            {
                step = XmlStep.LoadStepFile(strPath, "");
            }
            // A missing file still gives an empty Step, so the XmlInfo below is attached even when
            // no steps were read.
            step = step ?? new Step();
            if (bXmlInfo)
            {
                // xmlInfoIndex is passed as unsigned and counts back from the newest start record.
                step.XmlInfo = Common.MySql.GetXmlInfoFromSql(svrIP, devType, chl.DevID, chl.UnitID, chl.ChlID, testID, (uint)xmlInfoIndex);
            }
            return step;
        }

        /// <summary>
        /// 9系列通道一个测试的工步: 启动信息(step_start_xml)中记下的工步, 从最新一条往前第 xmlInfoIndex 条;
        /// nModifyIndex 小于 1 时取最新一条. 没有时为 null
        /// </summary>
        public static Step9 GetStep9(Channel chl, string svrIP, uint testID, int nModifyIndex, int xmlInfoIndex)
        {
            // Without Zwj there is no Nuid to look up, so the result is null.
            if (chl.Zwj == null)
            {
                return null;
            }
            // Example: nModifyIndex 0 with xmlInfoIndex 3 still queries index 0, the newest
            // record.
            StepStartXmlInfo info = MySqlHelper9.GetXmlInfo(svrIP, chl.Zwj.Nuid, chl.UnitID, chl.ChlID, testID, nModifyIndex < 1 ? 0 : xmlInfoIndex);
            if (info == null)
            {
                return null;
            }
            Step9 step = new XmlStep9().LoadXml(info.StepXml);
            // XmlInfo is set only when the XML parsed; a parse failure returns null.
            if (step != null)
            {
                step.XmlInfo = info;
            }
            return step;
        }
    }
}
