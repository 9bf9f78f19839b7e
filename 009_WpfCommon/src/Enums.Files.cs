namespace WpfCommon
{
    /// <summary>
    /// 数据导出类型
    /// </summary>
    public enum DownloadStatusType
    {
        /// <summary>
        /// The order follows the download flow: the raw data first, then the Excel stage, then
        /// Paused, Completed and Failed. Values are implicit, so keep new states in place.
        /// </summary>
        Waiting,//已添加下载
        Downloading,
        WaitingExcel,
        DownloadingExcel,
        Paused,
        Completed,

        Failed
    }

    /// <summary>
    /// 数据备份类型
    /// </summary>
    public enum BarcodeFileType
    {
        /// <summary>
        /// The values are implicit, from DBF at 0 to Excel at 3, so reordering changes any stored
        /// choice.
        /// </summary>
        DBF,
        CSV,
        Text,
        Excel
    }
}

namespace WpfCommon.Service
{
    /// <summary>
    /// 文件移动操作类型
    /// </summary>
    public enum CopyMoveType
    {
        /// <summary>
        /// Copy is 0, so an unset operation copies rather than moves.
        /// </summary>
        Copy,
        Move,
    }

    /// <summary>
    /// 文件类型
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// 文件
        /// </summary>
        File,
        /// <summary>
        /// 目录
        /// </summary>
        Folder
    }
}
