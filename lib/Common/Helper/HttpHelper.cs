/*
 * Sends HTTP GET requests and packs the status code and the decoded body into an HttpReturnPack;
 * error-status responses are read the same way as successful ones.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Common.Helper
{
    /// <summary>
    /// HTTP请求
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// GET url?param; 连不上时retCode为0, retStatus为错误信息
        /// </summary>
        public HttpReturnPack Get(string url, string param, Encoding encoding, int timeout)
        {
            HttpReturnPack ret = new HttpReturnPack();
            try
            {
                // The query string is appended only when param is non-empty, and it is used
                // exactly as given. Timeout is in milliseconds.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.IsNullOrEmpty(param) ? url : url + "?" + param);
                request.Method = "GET";
                request.Timeout = timeout;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    ret.retCode = response.StatusCode;
                    ret.retStatus = ReadBody(response, encoding);
                }
            }
            catch (WebException ex)
            {
                // For error statuses such as 404, the framework throws with the response attached,
                // so its code and body are still returned. With no response, as on a timeout or a
                // refused connection, retCode stays 0.
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    ret.retCode = response.StatusCode;
                    ret.retStatus = ReadBody(response, encoding);
                    response.Close();
                }
                else
                {
                    ret.retStatus = ex.Message;
                }
            }
            return ret;
        }

        private static string ReadBody(HttpWebResponse response, Encoding encoding)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
