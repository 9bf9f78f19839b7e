/*
 * Sends JSON requests to the cloud service through one shared HttpClient. Get, Post and PostFile
 * build a request against BaseUrl, and Send attaches the bearer token when one is set, blocks for
 * the reply and deserializes its body into T. Download streams a response body to disk
 * asynchronously, with progress. Token and BaseUrl are static and apply to every caller, so
 * setting Token after login makes all later calls authenticated.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Common;
using Newtonsoft.Json;

namespace BTSService
{
    /// <summary>
    /// 云服务的HTTP访问: 地址取自配置项 SignInServiceUrl, 登录后的令牌随每个请求发送
    /// </summary>
    public static class HttpClientHelper
    {
        /// <summary>
        /// cur is the number of bytes written so far, total is the Content-Length or -1 when the
        /// server gives none, and info is the target file name.
        /// </summary>
        public delegate void ProgressDelegate(long cur, long total, string info);

        /// <summary>
        /// 登录令牌, 空时不发送
        /// </summary>
        public static string Token { get; set; } = string.Empty;

        /// <summary>
        /// 服务地址, 默认为本机
        /// </summary>
        public static string BaseUrl { get; set; } = ConfigurationManager.AppSettings["SignInServiceUrl"] ?? "http://127.0.0.1:5080/";

        /// <summary>
        /// One instance is shared by all requests, and the 15-second timeout applies to each call.
        /// </summary>
        private static readonly HttpClient _client = new HttpClient() { Timeout = TimeSpan.FromSeconds(15) };

        public static T Get<T>(string path, out HttpStatusCode statusCode)
        {
            return Send<T>(new HttpRequestMessage(HttpMethod.Get, Url(path)), out statusCode);
        }

        public static T Post<T>(string path, object body, out HttpStatusCode statusCode)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, Url(path))
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            return Send<T>(request, out statusCode);
        }

        public static T PostFile<T>(string path, string fileName, out HttpStatusCode statusCode)
        {
            var content = new MultipartFormDataContent();
            // The whole file is read into memory and sent as form field "file" under its bare file
            // name.
            content.Add(new ByteArrayContent(File.ReadAllBytes(fileName)), "file", Path.GetFileName(fileName));
            return Send<T>(new HttpRequestMessage(HttpMethod.Post, Url(path)) { Content = content }, out statusCode);
        }

        /// <summary>
        /// 下载到 fileName, 每收到一块报告进度; 失败时返回false并记录日志
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> Download(string path, string fileName, ProgressDelegate progress)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, Url(path));
            try
            {
                if (!string.IsNullOrEmpty(Token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);
                }
                // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                // streamed in the loop below rather than buffered first.
                using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        LogFile.LogErr("下载失败 " + request.RequestUri + " " + response.StatusCode);
                        return false;
                    }
                    long total = response.Content.Headers.ContentLength ?? -1;
                    using (var stream = await response.Content.ReadAsStreamAsync())
                    using (var file = File.Create(fileName))
                    {
                        var buf = new byte[81920];
                        long cur = 0;
                        int n;
                        // Each read returns at most 81920 bytes. Example: a 200000-byte body read
                        // in full chunks reports 81920, 163840, then 200000.
                        while ((n = await stream.ReadAsync(buf, 0, buf.Length)) > 0)
                        {
                            await file.WriteAsync(buf, 0, n);
                            cur += n;
                            progress?.Invoke(cur, total, Path.GetFileName(fileName));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("下载失败 " + request.RequestUri + " " + ex.Message);
                return false;
            }
        }

        private static string Url(string path)
        {
            // Trims slashes at the join so that exactly one separates base and path: a base ending
            // in "/" and the path "/api/x" join as base + "api/x".
            return BaseUrl.TrimEnd('/') + "/" + path.TrimStart('/');
        }

        /// <summary>
        /// 连接失败或返回内容无法解析时返回default, 并记录日志
        /// </summary>
        private static T Send<T>(HttpRequestMessage request, out HttpStatusCode statusCode)
        {
            // Stays 0 when the request fails before any response arrives.
            statusCode = 0;
            try
            {
                if (!string.IsNullOrEmpty(Token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);
                }
                using (var response = _client.SendAsync(request).Result)
                {
                    // Error statuses are not rejected; their body is still parsed, and the caller
                    // reads statusCode to tell them apart.
                    statusCode = response.StatusCode;
                    var json = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<T>(json);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr("请求失败 " + request.RequestUri + " " + ex.Message);
                // Timeouts, connection errors and JSON parse errors all end here with default(T),
                // which is null for the result models.
                return default(T);
            }
        }
    }
}
