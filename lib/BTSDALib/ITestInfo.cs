using Common;
using ICSharpCode.SharpZipLib.Zip;

namespace BTSDALib
{
    /// <summary>
    /// 一次测试的数据: 数据文件, 所在通道, 测试信息
    /// </summary>
    public interface ITestInfo
    {
        /// <summary>
        /// 数据文件(.ndax/.ndc/.nda)的路径
        /// </summary>
        string FileName();

        /// <summary>
        /// 交给 NdcReader 的 NDA 文件路径; 不是 NDA 的数据为数据文件本身
        /// </summary>
        string NdaFilePath();

        /// <summary>
        /// 测试所在通道, 不是从通道打开的数据为 null
        /// </summary>
        Channel GetChl();

        /// <summary>
        /// 把通道的测试信息(TestInfo.xml)写入 zip; bFinish 时随后结束 zip
        /// </summary>
        void SaveTestInfoFromService(ZipOutputStream zipStream, bool bFinish);
    }
}
