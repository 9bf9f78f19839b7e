namespace Common.Nda
{
    /// <summary>
    /// NDA 数据文件(由 NdcReader.dll 读写)中的记录
    /// </summary>
    public class NdaFile
    {
        /// <summary>
        /// 一次启动/修改的测试信息, 各项为定长字符串(系统编码, 以 0 补足)
        /// </summary>
        public class NdaTestInfo29
        {
            public byte[] chTestName = new byte[64];
            public byte[] chStepName = new byte[64];
            public byte[] chStartTimes = new byte[32];
            public byte[] chBarcode = new byte[64];
            public byte[] chCreators = new byte[32];
            public byte[] chInfos = new byte[256];
        }

        /// <summary>
        /// 9 系列设备的一条日志: 设备号, 单元号, 物理通道号, 日志码, 日志序号, 本地时间(自 1970 年起的微秒数)
        /// </summary>
        public class NdaLog9
        {
            public ushort wDevId;
            public byte btUnitID;
            public byte btPhyChlID;
            public uint dwLogCode;
            public uint dwLogSN;
            public ulong u64LocalTime;
            /// <summary>
            /// 客户端写的日志: 标志, 中位机类型与唯一号, 单元唯一号, 行列号, 测试号, 用户、主机、产品、设备名与描述(定长, 0结尾)
            /// </summary>
            public byte btDataFlag;
            public byte btDevType;
            public uint dwMidNuid;
            public uint dwUnitNuid;
            public byte btChlIDRow;
            public byte btChlIDCol;
            public byte btChlIDAuxChlIndex;
            public uint dwTestID;
            public byte[] vcUserName;
            public byte[] vcHostAddr;
            public byte[] vcHostName;
            public byte[] vcbtPrdSN;
            public byte[] vcbtDevName;
            public byte[] vcLogDesc;
        }
    }
}
