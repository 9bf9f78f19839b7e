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
    }
}
