// Stands in for the version server that ZwjUpdateAllEx asks for the newest middle-machine version:
// an HTTP service on loopback serving the upgrade files of one folder. A file's name without its
// extension is its version (4S_8.1.0.6.zip is version 4S_8.1.0.6).
//   GET /api/Version/MiddleDevice?version=<current>&type=<first 4 characters>
//       -> {"success":true,"msg":"","response":{"Version":"...","FileName":"..."}} with the newest
//          version of that type, or success false and msg when the folder holds none
//   GET /api/Version/Download?fileName=<file name> -> the file, 404 when it is not in the folder
//   POST /api/DevInfo/Upload (the user's device and version information, JSON) -> kept as
//       <folder>/devinfo/<n>.json, {"success":true,"msg":"","response":null}
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace VersionServer
{
    public class VersionService
    {
        private HttpListener _listener;

        public int Port { get; private set; }
        public string Folder { get; private set; }

        public VersionService(int port, string folder)
        {
            Port = port;
            Folder = folder;
        }

        public void Start()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", Port));
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Listen()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = _listener.GetContext();
                    try
                    {
                        Answer(context);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // 服务已停止
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            Console.WriteLine("{0} {1}", request.HttpMethod, request.Url.PathAndQuery);
            string path = request.Url.AbsolutePath.TrimEnd('/');
            if (path.Equals("/api/Version/MiddleDevice", StringComparison.OrdinalIgnoreCase))
            {
                string type = request.QueryString["type"] ?? string.Empty;
                string file = Directory.GetFiles(Folder)
                    .Select(Path.GetFileName)
                    .Where(f => f.StartsWith(type, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(f => VersionKey(Path.GetFileNameWithoutExtension(f)))
                    .LastOrDefault();
                string json = file == null
                    ? string.Format("{{\"success\":false,\"msg\":\"no version of type {0}\",\"response\":null}}", Escape(type))
                    : string.Format("{{\"success\":true,\"msg\":\"\",\"response\":{{\"Version\":\"{0}\",\"FileName\":\"{1}\"}}}}",
                        Escape(Path.GetFileNameWithoutExtension(file)), Escape(file));
                Write(context.Response, 200, "application/json", Encoding.UTF8.GetBytes(json));
            }
            else if (path.Equals("/api/Version/Download", StringComparison.OrdinalIgnoreCase))
            {
                string name = Path.GetFileName(request.QueryString["fileName"] ?? string.Empty);
                string file = Path.Combine(Folder, name);
                if (name.Length == 0 || !File.Exists(file))
                {
                    Write(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                    return;
                }
                Write(context.Response, 200, "application/octet-stream", File.ReadAllBytes(file));
            }
            else if (path.Equals("/api/DevInfo/Upload", StringComparison.OrdinalIgnoreCase) && request.HttpMethod == "POST")
            {
                // 用户设备信息: 按上传次序存为 devinfo/<序号>.json
                string body;
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string dir = Path.Combine(Folder, "devinfo");
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, Directory.GetFiles(dir).Length + 1 + ".json"), body, Encoding.UTF8);
                Write(context.Response, 200, "application/json", Encoding.UTF8.GetBytes("{\"success\":true,\"msg\":\"\",\"response\":null}"));
            }
            else
            {
                Write(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
            }
        }

        /// <summary>
        /// 版本串排序用: 每段数字补成10位, 如 4S_8.1.0.12 排在 4S_8.1.0.6 之后
        /// </summary>
        private static string VersionKey(string version)
        {
            return string.Join(".", version.Split('.').Select(p => p.All(char.IsDigit) ? p.PadLeft(10, '0') : p));
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
