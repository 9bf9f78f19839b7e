/*
 * ERP login reply: a code, a message and a token, all plain strings.
 */
namespace Common.Cail
{
    /// <summary>
    /// ERP登录应答
    /// </summary>
    public class NsaapResponeType
    {
        public string code { get; set; }
        public string message { get; set; }
        public string token { get; set; }
    }
}
