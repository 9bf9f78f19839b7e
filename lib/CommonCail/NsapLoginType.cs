/*
 * ERP login request that carries account, password and appKey as plain strings.
 */
namespace Common.Cail
{
    /// <summary>
    /// ERP登录请求
    /// </summary>
    public class NsapLoginType
    {
        public string account { get; set; }
        public string password { get; set; }
        public string appKey { get; set; }
    }
}
