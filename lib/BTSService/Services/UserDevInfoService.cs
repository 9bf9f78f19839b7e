/*
 * Reports version information to the update server. It uses its own HttpClient rather than
 * HttpClientHelper, so no login token is sent, and the address is built from UpdateConfig's server
 * IP and port on every call.
 */
using System;
using System.Net.Http;
using System.Text;
using Common;
using Common.SysSet;
using Newtonsoft.Json;
using WpfCommon.Management;
using WpfCommon.Service;

namespace BTSService.Services
{
    /// <summary>
    /// 开发服务平台(版本服务器, 地址见 UpdateConfig)的用户设备信息: 登录成功后上传本机、服务器和设备的版本
    /// </summary>
    public class UserDevInfoService
    {
        private static readonly HttpClient _client = new HttpClient() { Timeout = TimeSpan.FromSeconds(15) };

        /// <summary>
        /// POST api/DevInfo/Upload, 回答 {success, msg, response}; 连不上时为 null
        /// </summary>
        public static ResultModelDevInfo<object> UploadUserDevInfo(VersionInformation info)
        {
            try
            {
                // Read on each call, so a change to UpdateConfig takes effect without a restart.
                string url = string.Format("http://{0}:{1}/api/DevInfo/Upload", UpdateConfig.Instance.ServerIp, UpdateConfig.Instance.Port);
                var content = new StringContent(JsonConvert.SerializeObject(info), Encoding.UTF8, "application/json");
                HttpResponseMessage response = _client.PostAsync(url, content).Result;
                // The body is parsed whatever the status code; only an exception gives null, after
                // it is logged.
                return JsonConvert.DeserializeObject<ResultModelDevInfo<object>>(response.Content.ReadAsStringAsync().Result);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }
    }
}
