using System;
using Common;
using Newtonsoft.Json;
using RestSharp;

namespace DorveMex.BLL
{
    /// <summary>
    /// 校准服务地址: GetCaliTaskID.ini [BTS] CaliServer 设定时(如 http://127.0.0.1:18080)替换代码中地址的协议和主机, 未设定时用代码中的地址
    /// </summary>
    public class CaliServer
    {
        public static string Url(string url)
        {
            string server = IniFile.Read(BTS.ConfigDir() + "\\GetCaliTaskID.ini", "BTS", "CaliServer", "", 1024);
            if (string.IsNullOrEmpty(server))
            {
                return url;
            }
            return server.TrimEnd('/') + new Uri(url).PathAndQuery;
        }

        /// <summary>
        /// 校准服务的回复按 T 读出; 不是 JSON 的内容(如 401 的网页)读作 null
        /// </summary>
        public static T Reply<T>(IRestResponse response) where T : class
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(response.Content);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
