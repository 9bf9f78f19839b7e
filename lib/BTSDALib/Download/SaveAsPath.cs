/*
 * Chooses the file name for saving a channel's test data.
 */
using Common;

namespace BTSDALib.Download
{
    /// <summary>
    /// 另存(下载、备份)文件的命名
    /// </summary>
    public class SaveAsPath
    {
        /// <summary>
        /// 自定义文件名: 备份设置的自定义名, 没有时为 设备号-单元号-通道号-测试号
        /// </summary>
        public string GetCustomFileName(Channel chl, BackupParam param)
        {
            if (!string.IsNullOrWhiteSpace(param.CustomFileName))
            {
                return param.CustomFileName;
            }
            // Example: device 1, unit 2, channel 3 and test 45 give 1-2-3-45.
            return string.Format("{0}-{1}-{2}-{3}", chl.DevID, chl.UnitID, chl.ChlID, param.TestID);
        }
    }
}
