using System.Collections.Generic;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// 9系列工步文件: 文件信息、全局保护、工步表与变量
    /// </summary>
    public class Step9
    {
        public string TestName = "";
        public string Creator = "";
        public string BatteryMass = "";
        public string NominalCapacity = "";
        /// <summary>
        /// 限制电压(基本单位)
        /// </summary>
        public string VoltLimit = "";
        public int StartStepID = 1;
        public StepPrtAndRecord GlobalPrt = new StepPrtAndRecord();
        public List<StepItem9> ListStep = new List<StepItem9>();
        /// <summary>
        /// 工步变量, 按类型分组; XmlStep9 另行读写
        /// </summary>
        [XmlIgnore]
        public Dictionary<VarItem.Types, List<VarItem>> DicVarTypeItem = new Dictionary<VarItem.Types, List<VarItem>>();
        /// <summary>
        /// 数据参数与实时参数
        /// </summary>
        public List<DfParam> Df = new List<DfParam>();
        public List<RtParam> Rt = new List<RtParam>();
        /// <summary>
        /// 启动时带的备份设置与测试的启动信息, 不存入工步文件
        /// </summary>
        [XmlIgnore]
        public BackupParam BackupParam;
        [XmlIgnore]
        public StepStartXmlInfo XmlInfo;
    }
}
