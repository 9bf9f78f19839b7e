/*
 * Carries what a test is started with and is attached to Step9.XmlInfo, which is not serialized
 * into the step file. SetStep9Xml stores the step file XML produced by XmlStep9.GetStepStr.
 * StepXml therefore reflects the Step9 as it was at that call and must be set again after the
 * steps change.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 一次测试的启动信息: 参与的通道与测试号(dev_uid, 单元号, 通道号, 测试号), 适配器信息与映射;
    /// 9系列另有工步文件、客户端与服务器版本、中位机固件与硬件版本
    /// </summary>
    public class StepStartXmlInfo
    {
        public List<Tuple<uint, uint, int, uint>> ListChlTestID = new List<Tuple<uint, uint, int, uint>>();
        public string AdapterMapXmlInfo = string.Empty;
        public string AdapterXmlInfo = string.Empty;
        public string StepXml = string.Empty;
        public string ClientVersion = string.Empty;
        public string StepName = string.Empty;
        public string SvrVersion = string.Empty;
        public ushort FirewareVer;
        public ushort HardwareVer;
        /// <summary>
        /// 高级保护的xml(导出文件 AdvancedPrt{n}.xmlx)
        /// </summary>
        public string AdvancedPrtXml = string.Empty;

        public StepStartXmlInfo()
        {
        }

        public StepStartXmlInfo(string stepName, string stepXml, string advancedPrtXml)
        {
            // The channel list, adapter texts and versions keep their defaults.
            StepName = stepName;
            StepXml = stepXml;
            AdvancedPrtXml = advancedPrtXml;
        }

        /// <summary>
        /// 9系列工步文件的xml(与工步文件相同), 记下客户端版本
        /// </summary>
        public void SetStep9Xml(Step9 step, string clientVersion)
        {
            // If GetStepStr throws, neither StepXml nor ClientVersion changes.
            StepXml = new XmlStep9().GetStepStr(step, clientVersion);
            ClientVersion = clientVersion;
        }
    }
}
