// Stand-in for the sign-in (passport) service that the account panel of 002_JalraVel calls through
// BTSService.Services.UserLoginService. It listens with HttpListener on a loopback prefix and keeps
// accounts, verification codes, login QR codes, tokens and uploaded avatars in memory.
// Every answer is JSON {Code, Success, Message, Data}. Verification codes are not sent by SMS or
// mail: the stand-in writes them to its log. A QR code is confirmed by the phone side through
// POST api/passport/confirmQRCode {codeId, account, password}; until then its check answers Code 666.
// It also keeps the cloud step files of BTSService.Services.StepFileService (api/stepFile/*): folders
// and files in memory, ids are numbers as text, the root folder is the empty id.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SignIn
{
    /// <summary>
    /// One background thread runs the listener loop and serves a single request at a time. Handle
    /// reads the whole body, parses it as JSON only for an application/json content type, and then
    /// dispatches under one lock. Passport calls and files/ downloads need no token; every other
    /// path needs "Bearer " plus a token that UserInfo made at password, code or QR login, and
    /// changing a password removes all of that user's tokens. A verification code belongs to one
    /// account and works once. A QR code holds no account until it is confirmed, and validating it
    /// removes it. Step entries are a flat dictionary linked by ParentId; copy and delete recurse
    /// through the children, and names are checked for uniqueness within a folder only when an
    /// entry is created. Any exception becomes a 500 reply with its message, and Reply sends Code
    /// 666 as HTTP 200.
    /// </summary>
    public class SignInServer : IDisposable
    {
        class Account
        {
            public int PassportId;
            public string Name;
            public string Password;
            public string NickName;
            public string RealName;
            public int Gender;
            public string HeadImage;
        }

        readonly HttpListener _listener = new HttpListener();
        readonly Thread _thread;
        readonly TextWriter _log;
        readonly object _lock = new object();
        readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
        readonly Dictionary<string, Account> _tokens = new Dictionary<string, Account>();
        readonly Dictionary<string, KeyValuePair<string, string>> _verCodes = new Dictionary<string, KeyValuePair<string, string>>();
        readonly Dictionary<string, Account> _qrCodes = new Dictionary<string, Account>();
        readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        readonly Random _random = new Random();

        class StepEntry
        {
            public string Id;
            public string Name;
            public string ParentId;
            public bool IsFolder;
            public byte[] Content;
        }

        readonly Dictionary<string, StepEntry> _stepEntries = new Dictionary<string, StepEntry>();
        long _nextStepId = 1;

        public string Prefix { get; }

        public SignInServer(string prefix, TextWriter log = null)
        {
            Prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            _log = log ?? TextWriter.Null;
            _listener.Prefixes.Add(Prefix);
            _listener.Start();
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        public void AddUser(string account, string password)
        {
            lock (_lock)
            {
                _accounts[account] = new Account() { PassportId = _accounts.Count + 1, Name = account, Password = password, NickName = account };
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        /// <summary>
        /// 一次处理一个请求, 直到 Dispose 关闭监听
        /// </summary>
        void Run()
        {
            try
            {
                for (;;)
                {
                    Serve(_listener.GetContext());
                }
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            try
            {
                Handle(ctx);
            }
            catch (Exception ex)
            {
                _log.WriteLine("error: " + ex.Message);
                Reply(ctx, 500, false, ex.Message, null);
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.Trim('/');
            _log.WriteLine(ctx.Request.HttpMethod + " " + path);
            byte[] body;
            using (var ms = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            JObject json = null;
            JToken jsonBody = null;
            if (ctx.Request.ContentType != null && ctx.Request.ContentType.StartsWith("application/json"))
            {
                jsonBody = JToken.Parse(Encoding.UTF8.GetString(body));
                json = jsonBody as JObject;
            }
            lock (_lock)
            {
                switch (path)
                {
                    case "api/passport/sendVerCode": SendVerCode(ctx, json); return;
                    case "api/passport/register": Register(ctx, json); return;
                    case "api/passport/login": Login(ctx, json); return;
                    case "api/passport/forgotPassword": ForgotPassword(ctx, json); return;
                    case "api/passport/loginQRCode": LoginQRCode(ctx); return;
                    case "api/passport/confirmQRCode": ConfirmQRCode(ctx, json); return;
                    case "api/passport/validateLoginQRCode": ValidateQRCode(ctx); return;
                }
                if (path.StartsWith("files/") && _files.ContainsKey(path.Substring(6)))
                {
                    var data = _files[path.Substring(6)];
                    ctx.Response.ContentType = "image/png";
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                    ctx.Response.Close();
                    return;
                }
                // the rest need a valid token
                Account user = null;
                string auth = ctx.Request.Headers["Authorization"];
                if (auth != null && auth.StartsWith("Bearer "))
                {
                    _tokens.TryGetValue(auth.Substring(7), out user);
                }
                if (user == null)
                {
                    Reply(ctx, 401, false, "token invalid", null);
                    return;
                }
                switch (path)
                {
                    case "api/user/info":
                        Reply(ctx, 200, true, null, new
                        {
                            account = user.Name, passportId = user.PassportId, mobile = IsMail(user.Name) ? null : user.Name,
                            email = IsMail(user.Name) ? user.Name : null, nickName = user.NickName, realName = user.RealName,
                            gender = user.Gender, headImage = user.HeadImage, isEnterpriseVerify = false
                        });
                        return;
                    case "api/user/modifyInfo":
                        user.NickName = (string)json["nickName"];
                        user.RealName = (string)json["realName"];
                        user.Gender = (int?)json["gender"] ?? 0;
                        Reply(ctx, 200, true, null, null);
                        return;
                    case "api/user/modifyHeadImage":
                        user.HeadImage = (string)json["headImage"];
                        Reply(ctx, 200, true, null, null);
                        return;
                    case "api/user/modifyPassword":
                        if ((string)json["oldPassword"] != user.Password)
                        {
                            Reply(ctx, 200, false, "wrong password", null);
                            return;
                        }
                        user.Password = (string)json["newPassword"];
                        // 改密码后旧的登录失效
                        foreach (var key in _tokens.Where(t => t.Value == user).Select(t => t.Key).ToList())
                            _tokens.Remove(key);
                        Reply(ctx, 200, true, null, null);
                        return;
                    case "api/file/upload":
                        string id = Guid.NewGuid().ToString("N");
                        _files[id] = FilePart(body, ctx.Request.ContentType);
                        Reply(ctx, 200, true, null, Prefix + "files/" + id);
                        return;
                }
                if (path.StartsWith("api/stepFile/"))
                {
                    StepFile(ctx, path.Substring(13), json, jsonBody);
                    return;
                }
                Reply(ctx, 404, false, "not found: " + path, null);
            }
        }

        /// <summary>
        /// 云工步文件: file_or_folder 0 为文件 1 为目录, copy_or_move 0 为复制 1 为移动
        /// </summary>
        void StepFile(HttpListenerContext ctx, string op, JObject json, JToken jsonBody)
        {
            StepEntry entry;
            switch (op)
            {
                case "folderList":
                    string folderId = ctx.Request.QueryString["folderId"] ?? string.Empty;
                    var path = new List<object>();
                    for (string id = folderId; id != string.Empty && _stepEntries.TryGetValue(id, out entry); id = entry.ParentId)
                        path.Insert(0, new { Key = entry.Id, Value = entry.Name, Sign = true });
                    var list = _stepEntries.Values.Where(e => e.ParentId == folderId).Select(e => new
                    {
                        resources_id = e.Id, name = e.Name, file_or_folder = e.IsFolder ? 1 : 0, p_folder_id = e.ParentId,
                        size = e.Content == null ? 0 : e.Content.Length
                    }).ToList();
                    Reply(ctx, 200, true, null, new { Path = path, list });
                    return;
                case "saveFolder":
                case "saveFile":
                    bool isFolder = op == "saveFolder";
                    string name = (string)json[isFolder ? "name" : "fileName"];
                    string parent = (string)json[isFolder ? "parentId" : "folderId"] ?? string.Empty;
                    if (!_stepEntries.TryGetValue((string)json["id"] ?? string.Empty, out entry))
                    {
                        if (_stepEntries.Values.Any(e => e.ParentId == parent && e.Name == name))
                        {
                            Reply(ctx, 409, false, "name exists: " + name, null);
                            return;
                        }
                        entry = new StepEntry() { Id = (_nextStepId++).ToString(), IsFolder = isFolder };
                        _stepEntries[entry.Id] = entry;
                    }
                    entry.Name = name;
                    entry.ParentId = parent;
                    if (!isFolder)
                        entry.Content = Encoding.UTF8.GetBytes((string)json["configText"] ?? string.Empty);
                    Reply(ctx, 200, true, null, isFolder ? (object)true : long.Parse(entry.Id));
                    return;
                case "content":
                case "download":
                    if (!_stepEntries.TryGetValue(ctx.Request.QueryString["id"] ?? string.Empty, out entry) || entry.IsFolder)
                    {
                        Reply(ctx, 404, false, "no such file", null);
                        return;
                    }
                    if (op == "content")
                    {
                        Reply(ctx, 200, true, null, new { id = entry.Id, file_name = entry.Name, folder_id = entry.ParentId, config_text = Convert.ToBase64String(entry.Content) });
                        return;
                    }
                    ctx.Response.ContentType = "application/octet-stream";
                    ctx.Response.ContentLength64 = entry.Content.Length;
                    ctx.Response.OutputStream.Write(entry.Content, 0, entry.Content.Length);
                    ctx.Response.Close();
                    return;
                case "rename":
                    bool renamed = _stepEntries.TryGetValue((string)json["id"] ?? string.Empty, out entry);
                    if (renamed)
                        entry.Name = (string)json["newName"];
                    Reply(ctx, 200, true, null, renamed);
                    return;
                case "copyOrMove":
                    int moved = 0;
                    foreach (JToken item in (JArray)jsonBody)
                    {
                        if (!_stepEntries.TryGetValue((string)item["resources_id"] ?? string.Empty, out entry))
                            continue;
                        string to = (string)item["to_folder"] ?? string.Empty;
                        if ((int)item["copy_or_move"] == 1)
                            entry.ParentId = to;
                        else
                            CopyStepEntry(entry, to);
                        moved++;
                    }
                    Reply(ctx, 200, true, null, moved);
                    return;
                case "delete":
                    int deleted = 0;
                    foreach (JToken item in (JArray)jsonBody)
                    {
                        if (_stepEntries.TryGetValue((string)item["id"] ?? string.Empty, out entry))
                        {
                            DeleteStepEntry(entry);
                            deleted++;
                        }
                    }
                    Reply(ctx, 200, true, null, deleted);
                    return;
            }
            Reply(ctx, 404, false, "not found: " + op, null);
        }

        void CopyStepEntry(StepEntry entry, string to)
        {
            var copy = new StepEntry() { Id = (_nextStepId++).ToString(), Name = entry.Name, ParentId = to, IsFolder = entry.IsFolder, Content = entry.Content };
            _stepEntries[copy.Id] = copy;
            foreach (var child in _stepEntries.Values.Where(e => e.ParentId == entry.Id).ToList())
                CopyStepEntry(child, copy.Id);
        }

        void DeleteStepEntry(StepEntry entry)
        {
            _stepEntries.Remove(entry.Id);
            foreach (var child in _stepEntries.Values.Where(e => e.ParentId == entry.Id).ToList())
                DeleteStepEntry(child);
        }

        static bool IsMail(string name)
        {
            return name != null && name.Contains("@");
        }

        void SendVerCode(HttpListenerContext ctx, JObject json)
        {
            string id = Guid.NewGuid().ToString("N");
            string code = _random.Next(100000, 1000000).ToString();
            _verCodes[id] = new KeyValuePair<string, string>((string)json["account"], code);
            _log.WriteLine("verification code for " + json["account"] + " (" + json["eventCode"] + "): " + code);
            Reply(ctx, 200, true, null, new { VerCodeId = id });
        }

        /// <summary>
        /// 验证码用过即失效
        /// </summary>
        bool CheckVerCode(JObject json, string account)
        {
            KeyValuePair<string, string> code;
            string id = (string)json["verCodeId"] ?? "";
            if (!_verCodes.TryGetValue(id, out code) || code.Key != account || code.Value != (string)json["verCode"])
                return false;
            _verCodes.Remove(id);
            return true;
        }

        void Register(HttpListenerContext ctx, JObject json)
        {
            string account = (string)json["account"];
            if (_accounts.ContainsKey(account))
            {
                Reply(ctx, 200, false, "account exists", null);
                return;
            }
            if (!CheckVerCode(json, account))
            {
                Reply(ctx, 200, false, "wrong verification code", null);
                return;
            }
            AddUser(account, (string)json["password"]);
            Reply(ctx, 200, true, null, null);
        }

        void Login(HttpListenerContext ctx, JObject json)
        {
            string account = (string)json["account"];
            Account user;
            bool ok = _accounts.TryGetValue(account, out user)
                && ((bool?)json["isVerCode"] == true ? CheckVerCode(json, account) : user.Password == (string)json["password"]);
            if (!ok)
            {
                Reply(ctx, 200, false, "wrong account or password", null);
                return;
            }
            Reply(ctx, 200, true, null, UserInfo(user));
        }

        void ForgotPassword(HttpListenerContext ctx, JObject json)
        {
            string account = (string)json["account"];
            Account user;
            if (!_accounts.TryGetValue(account, out user) || !CheckVerCode(json, account))
            {
                Reply(ctx, 200, false, "wrong account or verification code", null);
                return;
            }
            user.Password = (string)json["password"];
            Reply(ctx, 200, true, null, null);
        }

        void LoginQRCode(HttpListenerContext ctx)
        {
            string id = Guid.NewGuid().ToString("N");
            _qrCodes[id] = null;
            Reply(ctx, 200, true, null, new { CodeContent = Prefix + "qr/" + id, CodeId = id, Expiry = DateTime.Now.AddMinutes(5).ToString("s") });
        }

        void ConfirmQRCode(HttpListenerContext ctx, JObject json)
        {
            string id = (string)json["codeId"];
            Account user;
            if (!_qrCodes.ContainsKey(id) || !_accounts.TryGetValue((string)json["account"], out user) || user.Password != (string)json["password"])
            {
                Reply(ctx, 200, false, "wrong code, account or password", null);
                return;
            }
            _qrCodes[id] = user;
            Reply(ctx, 200, true, null, null);
        }

        void ValidateQRCode(HttpListenerContext ctx)
        {
            string id = ctx.Request.QueryString["codeId"] ?? "";
            Account user;
            if (!_qrCodes.TryGetValue(id, out user))
            {
                Reply(ctx, 200, false, "unknown code", null);
                return;
            }
            if (user == null)
            {
                Reply(ctx, 666, true, "waiting", null);
                return;
            }
            _qrCodes.Remove(id);
            Reply(ctx, 200, true, null, UserInfo(user));
        }

        object UserInfo(Account user)
        {
            string token = Guid.NewGuid().ToString("N");
            _tokens[token] = user;
            return new
            {
                PassportId = user.PassportId, Nickname = user.NickName, Realname = user.RealName, HeadImage = user.HeadImage,
                Mobile = IsMail(user.Name) ? null : user.Name, Email = IsMail(user.Name) ? user.Name : null, Gender = user.Gender,
                IdentityToken = token
            };
        }

        /// <summary>
        /// multipart/form-data 中第一个部分的内容
        /// </summary>
        static byte[] FilePart(byte[] body, string contentType)
        {
            string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(body);
            int start = text.IndexOf("\r\n\r\n", text.IndexOf(boundary)) + 4;
            int end = text.IndexOf("\r\n" + boundary, start);
            return body.Skip(start).Take(end - start).ToArray();
        }

        /// <summary>
        /// HTTP状态码和返回的Code相同, 666(等待扫码)时HTTP为200
        /// </summary>
        void Reply(HttpListenerContext ctx, int code, bool success, string message, object data)
        {
            ctx.Response.StatusCode = code == 666 ? 200 : code;
            ctx.Response.ContentType = "application/json";
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Code = code, Success = success, Message = message, Data = data }));
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            using (var server = new SignInServer(prefix, Console.Out))
            {
                foreach (string pair in args.Skip(1))
                {
                    int i = pair.IndexOf(':');
                    server.AddUser(pair.Substring(0, i), pair.Substring(i + 1));
                }
                Console.WriteLine("sign-in stand-in on " + server.Prefix);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
