/*
 * Carries one request's status code and its response body, or the error message when no response
 * arrived.
 */
using System.Net;

namespace Common.Helper
{
    /// <summary>
    /// 一次HTTP请求的结果: 状态码与回应正文
    /// </summary>
    public class HttpReturnPack
    {
        public HttpStatusCode retCode { get; set; }
        public string retStatus { get; set; }
    }
}
