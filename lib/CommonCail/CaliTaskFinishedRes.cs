/*
 * Plain data object with a success flag and a message.
 */
namespace Common.Cail
{
    /// <summary>
    /// 上传校准任务完成标志应答
    /// </summary>
    public class CaliTaskFinishedRes
    {
        public bool success { get; set; }
        public string message { get; set; }
    }
}
