/*
 * Request for a KB value upload: one task id and its list of KBData records.
 */
using System.Collections.Generic;

namespace Common.Cail
{
    /// <summary>
    /// 上传KB值请求
    /// </summary>
    public class GetKBValueUpload
    {
        public long task_id { get; set; }
        public List<KBData> data { get; set; }
    }
}
