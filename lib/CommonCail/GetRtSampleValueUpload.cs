/*
 * Request for uploading real-time calibration data: one task id and the RtSampleValue records that
 * go with it.
 */
using System.Collections.Generic;

namespace Common.Cail
{
    /// <summary>
    /// 上传校准实时数据请求
    /// </summary>
    public class GetRtSampleValueUpload
    {
        public long task_id { get; set; }
        public List<RtSampleValue> data { get; set; }
    }
}
