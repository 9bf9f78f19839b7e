/*
 * Reply to a real-time calibration data upload: a success flag and a message.
 */
namespace Common.Cail
{
    /// <summary>
    /// 上传校准实时数据应答
    /// </summary>
    public class GetRtSampleValueRes
    {
        public bool success { get; set; }
        public string message { get; set; }
    }
}
