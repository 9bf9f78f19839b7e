/*
 * Reply to a KB value upload: a success flag and a message.
 */
namespace Common.Cail
{
    /// <summary>
    /// 上传KB值应答
    /// </summary>
    public class GetKBValueRes
    {
        public bool success { get; set; }
        public string message { get; set; }
    }
}
