/*
 * Plain data object carrying one task ID, with no behavior.
 */
namespace Common.Cail
{
    /// <summary>
    /// 校准任务完成标志
    /// </summary>
    public class CaliTaskFinishedReq
    {
        public long task_id { get; set; }
    }
}
