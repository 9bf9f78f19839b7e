/*
 * Collects calibration KB values from AddUploadKBValue into a locked static list. A polling
 * thread, RunThreadUploadKBValue, drains that list once a second, groups the values by ZwjIP and
 * Devid, and posts each group as one JSON request through KBValue_Upload. A 401 reply triggers a
 * login through CaliRTData_Upload and a resend of the same values; other failures save the request
 * JSON through SaveCaliUpFailedKBData into a binary cache file in the config directory. A second
 * thread, RunThreadUpFailedKBData, replays cached requests from every file except the one
 * currently being written and then deletes them. The name of the current cache file and the login
 * token both come from GetCaliTaskID.ini, which a successful upload updates.
 */
using Common;
using Common.Cail;
using Common.Cail.Calculate;
using Common.Log;
using Common.Resource;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;


namespace DorveMex.BLL
{
    /// <summary>
    /// 电芯KB值上传
    /// </summary>
    public class CaliKBValue_Upload
    {
        /// <summary>
        /// Stores the sink in a static field, so the static thread and upload methods use whichever
        /// instance was built last; they call it directly, so an instance must exist before any of
        /// them sends a tip.
        /// </summary>
        public CaliKBValue_Upload(ITipLog logInfo)
        {
            _logInfo = logInfo;
        }

        private static ITipLog _logInfo = null;

        /// <summary>
        /// 校准数据池同步对象
        /// </summary>
        private static object _lockUploadKBValue = new object();

        /// <summary>
        /// 缓存校准数据
        /// </summary>
        private static List<KBValue> _listUploadKBValue = new List<KBValue>();

        

        /// <summary>
        /// 线程--上传KB值
        /// </summary>
        public static void RunThreadUploadKBValue()
        {
            try
            {
                BTS.RefreshLanguage(BTS.Language, null);
                // Values taken from the shared list live here between passes, so a group that
                // KBValue_Upload did not clear goes out again on the next pass together with any
                // new values.
                List<KBValue> copyKBValue = new List<KBValue>();
                while (true)
                {
                    if (_listUploadKBValue.Count > 0)
                    {
                        // Copy and clear happen together under the lock that AddUploadKBValue also
                        // takes, so each queued value moves to the local list once.
                        lock (_lockUploadKBValue)
                        {
                            copyKBValue.AddRange(_listUploadKBValue);
                            _listUploadKBValue.Clear();
                        }
                    }

                    // Each device's values go out in a batch of their own, under its task id. The
                    // batches are not cleared here because KBValue_Upload clears the list it is
                    // given before posting; what it keeps stays for the next pass.
                    if (copyKBValue.Count > 0)
                    {
                        // The grouping key has the same form as the task id key that
                        // KBValue_Upload looks up; for example, ZwjIP "A" and Devid 3 give "A_3".
                        // ToList makes each group a separate list that the upload can clear.
                        List<List<KBValue>> listDevs = copyKBValue.GroupBy(p => string.Format("{0}_{1}", p.ZwjIP, p.Devid)).Select(p => p.ToList()).ToList();
                        listDevs.ForEach(p => KBValue_Upload(p));
                        copyKBValue = listDevs.SelectMany(p => p).ToList();
                    }
                    // Values added during the sleep are picked up on the next pass.
                    Thread.Sleep(1000);
                }
            }
            catch (ThreadAbortException)
            {
                LogNC.LogErr(string.Format("RunThreadUploadKBValue 线程异常"));
            }
            catch (Exception ex)
            {
                // Both catches sit outside the loop, so any exception that escapes a pass ends
                // this thread's uploads after it is logged.
                LogNC.LogErr(string.Format("RunThreadUploadKBValue {0}", ex.ToString()));
            }
        }
        /// <summary>
        /// 上传KB值
        /// </summary>
        public static bool KBValue_Upload(List<KBValue> listOutPutData)
        {
            try
            {
                Common.Cail.GetKBValueUpload req = new Common.Cail.GetKBValueUpload();
                // The task id comes from the first item; the upload thread hands over one
                // device's values (one ZwjIP and Devid) at a time.
                string zwjIpAndDev = string.Format("{0}_{1}", listOutPutData[0].ZwjIP, listOutPutData[0].Devid);
                // If the dictionary lacks the device key, task_id keeps its default value and the
                // request is still sent.
                if (listOutPutData[0].dicCaliTaskID.ContainsKey(zwjIpAndDev))
                {
                    req.task_id = listOutPutData[0].dicCaliTaskID[zwjIpAndDev];
                }

                List<KBData> reqData = new List<KBData>();
                foreach (var value in listOutPutData)
                {
                    Common.Cail.KBData reqdata = new Common.Cail.KBData();
                    // Every item gets a new GUID each time a request is built, so a resend after
                    // login carries different GUIDs than the first attempt.
                    Guid guid = System.Guid.NewGuid();
                    string guid_str = guid.ToString("D"); //带 -
                    reqdata.guid = guid_str; ;
                    reqdata.cail_count = 1;
                    // Per-channel key; for example, ZwjIP "A", Devid 3 and Chlid 5 give "A_3_5". A
                    // missing key leaves task_sub_id at its default.
                    string task_sub_id = string.Format("{0}_{1}_{2}", value.ZwjIP, value.Devid, value.Chlid);
                    if (value.dicCaliTaskID.ContainsKey(task_sub_id))
                    {
                        reqdata.task_sub_id = value.dicCaliTaskID[task_sub_id];
                    }
                    // The device calibration type code is turned into the upload state number by
                    // GetCaliType.
                    byte state = GetCaliType(value.byCaliType);
                    reqdata.state = state;
                    // The range and both set points go through the same display conversion keyed
                    // by the calibration type, while the AD and DA K and B values are sent as
                    // stored.
                    reqdata.range = Common.Cail.CaliType.byCaliTypeDisplayValue(value.byCaliType, value.rangeVal);
                    reqdata.segment_id = value.segment_id;
                    reqdata.lowpoint_value = Common.Cail.CaliType.byCaliTypeDisplayValue(value.byCaliType, value.lowSetValue);
                    reqdata.highpoint_value = Common.Cail.CaliType.byCaliTypeDisplayValue(value.byCaliType, value.highSetValue);
                    reqdata.AD_B_value = value.lAD_B;
                    reqdata.AD_K_value = value.lAD_K;
                    reqdata.DA_B_value = value.lDA_B;
                    reqdata.DA_K_value = value.lDA_K;
                    // 1 when bError is false, 2 when it is true.
                    reqdata.conclusion = (byte)(value.bError ? 2 : 1);
                    reqdata.err_code = value.err_code;
                    // StartTime is sent as milliseconds counted by ConvertDateTimeToUTC.
                    reqdata.upd_dt = ConvertDateTimeToUTC(value.StartTime);
                    reqData.Add(reqdata);
                }
                 req.data = reqData;
                
                // The caller's list is emptied before the post; a copy is kept for the resend
                // after a new login on a 401.
                List<KBValue> listRetry = new List<KBValue>(listOutPutData);
                // Clearing here is what stops the upload thread from sending the group again; an
                // exception thrown before this point leaves the group in the caller's list for the
                // next pass.
                listOutPutData.Clear();
                var jsonText = JsonConvert.SerializeObject(req);
                string url = CaliServer.Url(@"https://api.calibration.example/calibration/api/Calibration/sample_kb");
                LogNC.LogHit(string.Format("上传KB值接口:{0}\n上传参数为:{1}", url, jsonText));
                var client = new RestClient(url);
                // -1 sets no timeout, so Execute waits until the server answers or the connection
                // fails.
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                // The token is read from GetCaliTaskID.ini on every call, so any value stored
                // under that key before the call is the one sent.
                string Token = ReadIni_GetCaliTaskID("Token", "");
                request.AddHeader("X-Token", Token);
                request.AddParameter("application/json", jsonText, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);

                // A body that is not JSON is read as no result, so a 401 still reaches the
                // re-login branch and other failures are cached.
                GetKBValueRes result = CaliServer.Reply<GetKBValueRes>(response);
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    //获取token
                    if (!CaliRTData_Upload.GetToken_login())
                    {
                        string str = string.Format("获取token失败: ERP"+Resource.login + Resource.failed);
                        _logInfo.SendTip(Leaver.LOG, str);
                        // When the login fails, the first request's JSON is cached for the replay
                        // thread.
                        SaveCaliUpFailedKBData(jsonText);
                        return false;
                    }
                    // The resend saves its own JSON to the failed-upload cache if it fails.
                    if (!KBValue_Upload(listRetry)) return false;
                        
                    
                }
                else if (result != null)
                {
                    if (result.success == true)
                    {
                        string str = string.Format("KB值上传成功:{0}", req.task_id);
                        _logInfo.SendTip(Leaver.MASTER, str);

                        // A new KBValueTime changes the name of the file that
                        // SaveCaliUpFailedKBData writes to, which lets the replay thread pick up
                        // the file used until now.
                        WriteIni_GetCaliTaskID("KBValueTime", DateTime.Now.ToString());
                        return true;
                    }
                    else
                    {
                        string str = string.Format("上传KB值失败, 返回信息为：{0}", result.message);
                        _logInfo.SendTip(Leaver.LOG, str);

                        SaveCaliUpFailedKBData(jsonText);

                        return false;
                    }
                }
                else
                {
                    // Reached when no reply object came back; the status code is logged and the
                    // JSON is cached.
                    string str = string.Format("上传KB值失败,LIMS系统网络错误,返回码:{0}", response.StatusCode);
                    _logInfo.SendTip(Leaver.LOG, str);

                    SaveCaliUpFailedKBData(jsonText);
                    return false;
                }

                // Reached only after a 401 whose login and resend both succeeded; the resend has
                // already sent its own tip and written KBValueTime.
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are reported but not cached; whether the caller's list was already
                // cleared depends on where the exception was thrown.
                string str = string.Format("上传KB值失败:{0}", ex.ToString());
                _logInfo.SendTip(Leaver.LOG, str);
                return false;
            }
           
        }

        /// <summary>
        /// The retry loop and the save method lock different objects; _listUpFailedKBData is
        /// changed only under the save lock.
        /// </summary>
        private static object _lockUploadFailedKBData = new object();
        private static object _lockSaveFailedKBData = new object();

        /// <summary>
        /// 上传失败KB值临时存储位置
        /// </summary>
        private static string CaliKBDataDir = BTS.ConfigDir() + @"//CaliUpFailedKBValue";

        /// <summary>
        /// 缓存上传失败KB值数据
        /// </summary>
        private static List<string> _listUpFailedKBData = new List<string>();
        /// <summary>
        /// 保存上传失败KB值数据
        /// </summary>
        /// <param name="calidata"></param>
        public static void SaveCaliUpFailedKBData(string calidata)
        {
            try
            {
                // The lock orders saves from the upload path and from the replay thread, which
                // calls in while it holds its own lock.
                lock (_lockSaveFailedKBData)
                {
                    if (!Directory.Exists(CaliKBDataDir))
                    {
                        DirectoryInfo dir = new DirectoryInfo(CaliKBDataDir);
                        dir.Create();
                    }
                    // The file is named after the last success time. For example, 2024-03-05
                    // 14:07:09 gives CaliKBData20240305140709.ini. If no success has ever been
                    // recorded, the earliest date names it.
                    DateTime time = Convert.ToDateTime(ReadIni_GetCaliTaskID("KBValueTime", DateTime.MinValue.ToString()));
                    string FilePath = CaliKBDataDir + string.Format(@"\CaliKBData{0}.ini", time.ToString("yyyyMMddHHmmss"));
                    // A JSON string already in the list is not added twice, so a request that
                    // fails repeatedly is stored once.
                    if (!_listUpFailedKBData.Contains(calidata))
                        _listUpFailedKBData.Add(calidata);
                    // Each save rewrites the whole list, so the current file also holds entries
                    // first saved under earlier file names until a successful replay removes them
                    // from memory.
                    Common.Serializer.SerializeBinary(_listUpFailedKBData, FilePath, System.Text.Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the JSON stays in the in-memory list and is written with
                // the next save.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 上传上一次离线校准KB值
        /// </summary>
        public static void RunThreadUpFailedKBData()
        {
            try
            {
                BTS.RefreshLanguage(BTS.Language, null);
                while (true)
                {
                    // An error in one pass is logged, and the next pass tries again.
                    try
                    {
                        // The replay lock covers the whole directory pass; saves made during the
                        // pass take the separate save lock.
                        lock (_lockUploadFailedKBData)
                        {
                            if (Directory.Exists(CaliKBDataDir))
                            {
                                DirectoryInfo dir = new DirectoryInfo(CaliKBDataDir);
                                foreach (FileInfo file in dir.GetFiles())
                                {
                                    List<string> _listUpFailedKBDataTmp = new List<string>();
                                    // Recomputed for each file because a success on the upload
                                    // thread can change KBValueTime during the pass.
                                    DateTime time = Convert.ToDateTime(ReadIni_GetCaliTaskID("KBValueTime", DateTime.MinValue.ToString()));
                                    string FileName = string.Format(@"CaliKBData{0}.ini", time.ToString("yyyyMMddHHmmss"));
                                    // The file named after the current time is the one still
                                    // receiving saves, so it is skipped; older files are replayed
                                    // and then deleted.
                                    if (file.Name != FileName)
                                    {
                                        _listUpFailedKBDataTmp = Common.Serializer.DeserializeBinary<List<string>>(CaliKBDataDir + @"\" + file.Name, System.Text.Encoding.UTF8, "CaliRTData_Upload.RunThreadUpFailedKBData");
                                        // An unreadable cache file is left for a later pass.
                                        if (_listUpFailedKBDataTmp == null)
                                            continue;
                                        foreach (string reqJson in _listUpFailedKBDataTmp)
                                        {
                                            // Each stored entry is a complete request JSON, posted
                                            // unchanged with the current token; this path has no
                                            // 401 login, so a rejected token goes to the failure
                                            // branches below.
                                            string url = CaliServer.Url(@"https://api.calibration.example/calibration/api/Calibration/sample_kb");
                                            LogNC.LogHit(string.Format("上传离线KB值接口:{0}\n上传参数为:{1}", url, reqJson));
                                            var client = new RestClient(url);
                                            client.Timeout = -1;
                                            var request = new RestRequest(Method.POST);
                                            string Token = ReadIni_GetCaliTaskID("Token", "");
                                            request.AddHeader("X-Token", Token);
                                            request.AddParameter("application/json", reqJson, ParameterType.RequestBody);
                                            IRestResponse response = client.Execute(request);
                                            GetKBValueRes result = CaliServer.Reply<GetKBValueRes>(response);
                                            if (result != null)
                                            {
                                                if (result.success == true)
                                                {
                                                    string str = string.Format("上传离线KB值成功");
                                                    _logInfo.SendTip(Leaver.MASTER, str);
                                                    lock (_lockSaveFailedKBData)
                                                    {
                                                        // Removing the entry from memory keeps later saves
                                                        // from writing it into the current file.
                                                        _listUpFailedKBData.Remove(reqJson);
                                                    }
                                                }
                                                else
                                                {
                                                    string str = string.Format("上传离线KB值失败, 返回信息为：{0}", result.message);
                                                    _logInfo.SendTip(Leaver.LOG, str);
                                                    // A failed entry is written into the current file,
                                                    // so it is retried after the next success timestamp
                                                    // changes the file name.
                                                    SaveCaliUpFailedKBData(reqJson);
                                                }
                                            }
                                            else
                                            {
                                                string str = string.Format("上传离线KB值失败,LIMS系统网络错误,返回码:{0}", response.StatusCode);
                                                _logInfo.SendTip(Leaver.LOG, str);
                                                // On a transport failure, the entry is saved into
                                                // the current file.
                                                SaveCaliUpFailedKBData(reqJson);
                                            }
                                        }
                                        // The file is deleted once every entry has been tried;
                                        // failed entries survive only through the saves into the
                                        // current file.
                                        file.Delete();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogNC.LogErr(string.Format("RunThreadUpFailedKBData {0}", ex.ToString()));
                    }
                    // Directory scans are one second apart, including after an error.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // Reached only by an exception outside the per-pass try, which ends the thread.
                string str = string.Format("上传离线KB值失败:{0}",ex.ToString());
                _logInfo.SendTip(Leaver.LOG, str);
            }
        }
        
        /// <summary>
        /// Can be called from any thread; the value is sent on the next one-second pass of
        /// RunThreadUploadKBValue.
        /// </summary>
        public static void AddUploadKBValue(KBValue listOutPutData)
        {
            try
            {
                lock (_lockUploadKBValue)
                {
                    _listUploadKBValue.Add(listOutPutData);
                }
            }
            catch (Exception ex)
            {
                LogNC.LogErr(string.Format("AddUploadKBValue {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 校准类型转换为上传类型
        /// </summary>
        /// <param name="calitype"></param>
        /// <returns></returns>
        public static byte GetCaliType(byte calitype)
        {
            // Maps device codes to upload state numbers: 0x11 to 1, 0x13 to 2, 0x12 to 3, 0x14 to
            // 4 and 0x21 to 5. 0x24 and any unlisted code return 0, and 0x22 and 0x23 break out of
            // the switch and also return 0.
            switch (calitype)
            {
                case 0x11:
                    return 1;

                case 0x13:
                    return 2;

                case 0x12:
                    return 3;

                case 0x14:
                    return 4;

                case 0x21:
                    return 5;

                case 0x22:
                    break;

                case 0x23:
                    break;

                case 0x24:
                    return 0;

                default:
                    return 0;
            }
            return 0;
        }

        public static long ConvertDateTimeToUTC(DateTime time)
        {
            // The epoch is given to TimeZone.ToLocalTime as a UTC value, so the count starts from
            // the epoch in local time and time is read as local wall-clock time; in a UTC+8 zone,
            // local 1970-01-01 08:00:01 gives 1000.
            DateTime dt1 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            DateTime dt2 = time;
            TimeSpan ts = dt2 - System.TimeZone.CurrentTimeZone.ToLocalTime(dt1);
            // Convert.ToInt64 rounds any fractional milliseconds to a whole number.
            return Convert.ToInt64(ts.TotalMilliseconds);
        }

        /// <summary>
        /// 读取校准任务信息
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="strDefault"></param>
        /// <returns></returns>
        public static string ReadIni_GetCaliTaskID(string strKey, string strDefault)
        {
            // The same file and BTS section hold Token, KBValueTime and the completion time that
            // the task-finished uploader writes.
            return IniFile.Read(BTS.ConfigDir() + @"\GetCaliTaskID.ini", "BTS", strKey, strDefault, 1024);
        }

        /// <summary>
        /// 保存校准任务信息
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="strValue"></param>
        public static void WriteIni_GetCaliTaskID(string strKey, string strValue)
        {
            // Writes to the same file and section that ReadIni_GetCaliTaskID reads, so a new
            // KBValueTime changes the cache file name right away.
            IniFile.Write(BTS.ConfigDir() + @"\GetCaliTaskID.ini", "BTS", strKey, strValue);
        }
    }
}
