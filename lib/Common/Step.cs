using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 工步文件：文件信息与工步表
    /// </summary>
    public class Step
    {
        public string Creator = "";
        public string Remark = "";
        public string BatteryMass = "";
        public string NominalCapacity = "";
        public string StepFileName = "";
        public List<StepItem> ListStep = new List<StepItem>();
        /// <summary>
        /// 工步用到的DBC、SMBus与自定义变量
        /// </summary>
        public List<DBC> ListDbc = new List<DBC>();
        public SMBUS Smbus = new SMBUS();
        public Grouping CusVarGroup = new Grouping();
    }
}
