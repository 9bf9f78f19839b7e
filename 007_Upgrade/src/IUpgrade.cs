using Upgrade;

namespace Upgrade
{
    /// <summary>
    /// Handler shape for enable notifications; the state travels in EventEnable.
    /// </summary>
    public delegate void DelegateEnable(object sender, EventEnable e);

    // 升级程序操作接口
    public interface IUpgrade
    {
        // 下一条对象升级
        void RunNextZwj(UpdateDevInfo row);

        /// <summary>
        /// 获取备份盒的升级文件数据
        /// </summary>
        /// <param name="updateInfo">下发的文件信息</param>
        /// <returns>文件数据</returns>
        byte[] GetBoostBuf(UpdateDevInfo updateInfo);

        /// <summary>
        /// 获取tftp服务器通讯升级文件短路径
        /// </summary>
        /// <param name="updateInfo">下发的文件信息</param>
        /// <returns>文件短路径</returns>
        string GetTftpPath(UpdateDevInfo updateInfo);

        /// <summary>
        /// 查找升级说明，同对话框读取指定设备升级文件数据到缓存中代替byte[] buf = ReadAll(NetFile);
        /// </summary>
        /// <param name="updateInfo">下发的文件信息</param>
        /// <returns>升级说明缓存</returns>
        byte[] GetZwjBuf(UpdateDevInfo updateInfo);

        /// <summary>
        /// 显示提示框
        /// </summary>
        void ShowTip();

        /// <summary>
        /// One flag passed to the implementation.
        /// </summary>
        void SetEnable(bool bEnable);
    }
}
