/*
 * Queues finished calibration task ids from AddUploadCaliTaskFinished, and a once-a-second thread
 * posts all queued ids in one JSON array through TaskFinished_Upload. On a rejected or unparsed
 * reply, the request JSON is saved through SaveCaliUpFailedCaliFinished into a binary cache file
 * named after the last successful completion time kept in GetCaliTaskID.ini.
 * RunThreadUpFailedTaskFinished replays each cache file except the one matching the current time
 * and then deletes it, saving entries that still fail back into the current file. Tips go to the
 * static ITipLog when one has been set, and to LogNC otherwise.
 */
using Common;
using Common.Cail;
using Common.Log;
using Common.Resource;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace DorveMex.BLL
{
    /// <summary>
    /// 校准任务完成标志上传
    /// </summary>
    public class CaliTaskFinished_Up
    {
        /// <summary>
        /// Sets the shared static sink; until an instance exists, every message in this class falls
        /// back to LogNC.
        /// </summary>
        public CaliTaskFinished_Up(ITipLog logInfo)
        {
            _logInfo = logInfo;
        }


        private static ITipLog _logInfo = null;
        /// <summary>
        /// 校准任务完成同步对象
        /// </summary>
        private static object _lockUploadCaliFinished = new object();

        /// <summary>
        /// 缓存校准任务
        /// </summary>
        private static List<long> _listUploadCaliFinished = new List<long>();


        /// <summary>
        /// 线程--上传校准任务完成标志
        /// </summary>
        public static void RunThreadUploadCaliTaskFinished()
        {
            try
            {
                BTS.RefreshLanguage(BTS.Language, null);
                // Holds the ids taken from the queue for one pass.
                List<long> copyTaskID = new List<long>();
                while (true)
                {
                    if (_listUploadCaliFinished.Count > 0)
                    {
                        // Copy and clear happen under the lock that AddUploadCaliTaskFinished
                        // takes, so each queued id is taken once.
                        lock (_lockUploadCaliFinished)
                        {
                            copyTaskID.AddRange(_listUploadCaliFinished);
                            _listUploadCaliFinished.Clear();
                        }
                    }

                    if (copyTaskID.Count > 0)
                    {
                        TaskFinished_Upload(copyTaskID);
                        // The batch is cleared whatever the result, because a rejected or unparsed
                        // reply has already saved it to the cache file; an exception inside the
                        // upload returns false without saving.
                        copyTaskID.Clear();
                    }

                    Thread.Sleep(1000);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Any exception that escapes a pass is caught outside the loop, so the thread
                // stops after logging it.
                LogNC.LogErr(string.Format("RunThreadUploadCaliTaskFinished {0}", ex.ToString()));
            }
        }


       

        /// <summary>
        /// 上传校准任务完成
        /// </summary>
        public static bool TaskFinished_Upload(List<long> listtaskid)
        {
            try
            {
                // Each id becomes its own request object; ids 5 and 7, for example, serialize as a
                // two-element array with task_id 5 and 7.
                List<CaliTaskFinishedReq> listreq = new List<CaliTaskFinishedReq>();
                foreach (long taskid in listtaskid)
                {
                    CaliTaskFinishedReq req = new CaliTaskFinishedReq();
                    req.task_id = taskid;
                    listreq.Add(req);
                }

                var jsonText = JsonConvert.SerializeObject(listreq);
                string url = CaliServer.Url(@"https://api.calibration.example/calibration/api/Calibration/complete_conclusion_betch"); 

                LogNC.LogHit(string.Format("校准任务完成接口:{0}\n上传参数为:{1}", url, jsonText));
                var client = new RestClient(url);
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                // The token is read fresh from GetCaliTaskID.ini; this upload has no 401 login, so
                // a rejected token goes down the failure branches and is cached.
                string Token = ReadIni_GetCaliTaskID("Token", "");
                request.AddHeader("X-Token", Token);
                request.AddParameter("application/json", jsonText, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);

                CaliTaskFinishedRes result = CaliServer.Reply<CaliTaskFinishedRes>(response);
                if (result != null)
                {
                    if (result.success == true)
                    {
                        foreach (long taskid in listtaskid)
                        {
                            // CaliTaskFinishedTime is written once per id, each time with the
                            // current time; the last write sets the name of the next cache file
                            // and frees the previous one for replay.
                            WriteIni_GetCaliTaskID("CaliTaskFinishedTime", DateTime.Now.ToString());
                            string str = string.Format("校准任务ID:{0}完成标志上传成功", taskid);
                            // _logInfo stays null until an instance is built, so tips fall back to
                            // LogNC.
                            if (_logInfo != null)
                                _logInfo.SendTip(Leaver.MASTER, str);
                            else
                                LogNC.LogHit(str);
                        }
                        return true;
                    }
                    else
                    {
                        string str = string.Format("校准任务ID完成标志上传失败, 返回信息为：{0}", result.message);
                        if (_logInfo != null)
                            _logInfo.SendTip(Leaver.LOG, str);
                        else
                            LogNC.LogErr(str);

                        // The whole batch JSON is cached as one entry, so a replay resends all of
                        // its ids together.
                        SaveCaliUpFailedCaliFinished(jsonText);
                        return false;
                    }
                }
                else
                {
                    // Reached when no reply object came back; the batch is cached just as for a
                    // rejection.
                    string str = string.Format("上传校准任务ID完成标志失败, LIMS系统网络错误");
                    if (_logInfo != null)
                        _logInfo.SendTip(Leaver.LOG, str);
                    else
                        LogNC.LogErr(str);

                    SaveCaliUpFailedCaliFinished(jsonText);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, but the batch is not cached.
                LogNC.LogErr("上传校准任务ID完成标志失败" + ex.ToString());
                return false;
            }
        }


        /// <summary>
        /// Replay and save use separate locks; _listUpFailedCaliFinished is changed only under
        /// the save lock.
        /// </summary>
        private static object _lockUploadFailedCaliFinished = new object();
        private static object _lockSaveFailedCaliFinished = new object();

        /// <summary>
        /// 上传失败任务完成标志临时存储位置
        /// </summary>
        private static string CaliFinishedDir = BTS.ConfigDir() + @"//CaliUpFailedTaskFinished";

        /// <summary>
        /// 缓存上传失败任务完成标志
        /// </summary>
        private static List<string> _listUpFailedCaliFinished = new List<string>();
        /// <summary>
        /// 保存上传失败任务完成标志
        /// </summary>
        /// <param name="calidata"></param>
        public static void SaveCaliUpFailedCaliFinished(string calidata)
        {
            try
            {
                // The upload thread calls in here, and so does the replay thread while it holds
                // the replay lock.
                lock (_lockSaveFailedCaliFinished)
                {
                    if (!Directory.Exists(CaliFinishedDir))
                    {
                        DirectoryInfo dir = new DirectoryInfo(CaliFinishedDir);
                        dir.Create();
                    }
                    // The cache file takes its name from the last successful completion time. A
                    // missing key falls back to the earliest date.
                    DateTime time = Convert.ToDateTime(ReadIni_GetCaliTaskID("CaliTaskFinishedTime", DateTime.MinValue.ToString()));
                    string FilePath = CaliFinishedDir + string.Format(@"\CaliTaskFinished{0}.ini", time.ToString("yyyyMMddHHmmss"));
                    // A JSON string already in the list is not added twice, so identical batches
                    // share one entry.
                    if (!_listUpFailedCaliFinished.Contains(calidata))
                        _listUpFailedCaliFinished.Add(calidata);
                    // The full list is rewritten each time, so the current file carries every
                    // entry not yet removed by a successful replay, including entries first saved
                    // under an older name.
                    Common.Serializer.SerializeBinary(_listUpFailedCaliFinished, FilePath, System.Text.Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 上传上一次离线校准任务完成标志
        /// </summary>
        public static void RunThreadUpFailedTaskFinished()
        {
            try
            {
                BTS.RefreshLanguage(BTS.Language, null);
                while (true)
                {
                    // An error in one pass is logged, and the next pass tries again.
                    try
                    {
                        // Only this method takes the replay lock; it covers the whole directory
                        // pass.
                        lock (_lockUploadFailedCaliFinished)
                        {
                            if (Directory.Exists(CaliFinishedDir))
                            {
                                DirectoryInfo dir = new DirectoryInfo(CaliFinishedDir);
                                foreach (FileInfo file in dir.GetFiles())
                                {
                                    List<string> _listUpFailedKBDataTmp = new List<string>();
                                    // Recomputed for each file because a success on the upload
                                    // thread can change CaliTaskFinishedTime during the pass.
                                    DateTime time = Convert.ToDateTime(ReadIni_GetCaliTaskID("CaliTaskFinishedTime", DateTime.MinValue.ToString()));
                                    string FileName = string.Format(@"CaliTaskFinished{0}.ini", time.ToString("yyyyMMddHHmmss"));
                                    // Skips the file still receiving saves; every other file in
                                    // the directory is replayed.
                                    if (file.Name != FileName)
                                    {
                                        _listUpFailedKBDataTmp = Common.Serializer.DeserializeBinary<List<string>>(CaliFinishedDir + @"\" + file.Name, System.Text.Encoding.UTF8, "CaliTaskFinished_Upload.RunThreadUpFailedCaliFinished");
                                        // An unreadable cache file is left for a later pass.
                                        if (_listUpFailedKBDataTmp == null)
                                            continue;
                                        // Every entry is a complete batch JSON and is posted
                                        // unchanged with the current token.
                                        foreach (string reqJson in _listUpFailedKBDataTmp)
                                        {
                                            string url = CaliServer.Url(@"https://api.calibration.example/calibration/api/Calibration/complete_conclusion_betch");
                                            LogNC.LogHit(string.Format("上传离线校准任务完成标志接口:{0}\n上传参数为:{1}", url, reqJson));
                                            var client = new RestClient(url);
                                            client.Timeout = -1;
                                            var request = new RestRequest(Method.POST);
                                            string Token = ReadIni_GetCaliTaskID("Token", "");
                                            request.AddHeader("X-Token", Token);
                                            request.AddParameter("application/json", reqJson, ParameterType.RequestBody);
                                            IRestResponse response = client.Execute(request);
                                            CaliTaskFinishedRes result = CaliServer.Reply<CaliTaskFinishedRes>(response);
                                            if (result != null)
                                            {
                                                if (result.success == true)
                                                {
                                                    string str = string.Format("上传离线校准任务完成标志成功");
                                                    if (_logInfo != null)
                                                        _logInfo.SendTip(Leaver.MASTER, str);
                                                    else
                                                        LogNC.LogHit(str);

                                                    lock (_lockSaveFailedCaliFinished)
                                                    {
                                                        // Dropping the entry from memory stops later saves
                                                        // from copying it into the current file.
                                                        _listUpFailedCaliFinished.Remove(reqJson);
                                                    }
                                                }
                                                else
                                                {
                                                    string str = string.Format("上传离线校准任务完成标志失败, 返回信息为：{0}", result.message);
                                                    if (_logInfo != null)
                                                        _logInfo.SendTip(Leaver.LOG, str);
                                                    else
                                                        LogNC.LogErr(str);
                                               
                                                    // A rejected entry is saved again, which carries it
                                                    // into the current cache file for a later pass.
                                                    SaveCaliUpFailedCaliFinished(reqJson);
                                                }
                                            }
                                            else
                                            {
                                                string str = string.Format("上传离线校准任务完成标志失败,LIMS系统网络错误,返回码:{0}", response.StatusCode);
                                                if (_logInfo != null)
                                                    _logInfo.SendTip(Leaver.LOG, str);
                                                else
                                                    LogNC.LogErr(str);
                                                // On a transport failure, the entry is kept by
                                                // saving it into the current file.
                                                SaveCaliUpFailedCaliFinished(reqJson);
                                            }
                                        }
                                        // The file is deleted once every entry has been tried;
                                        // failed entries live on only in the current file through
                                        // the saves above.
                                        file.Delete();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogNC.LogErr(string.Format("RunThreadUpFailedTaskFinished {0}", ex.ToString()));
                    }
                    // Directory scans are one second apart, including after an error.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // Reached only by an exception outside the per-pass try, which ends the thread.
                string str = string.Format("上传离线校准任务完成标志失败:{0}", ex.ToString());
                if (_logInfo != null)
                    _logInfo.SendTip(Leaver.LOG, str);
                else
                    LogNC.LogErr(str);
            }
        }



        /// <summary>
        /// Can be called from any thread; the id is sent on the upload thread's next pass, together
        /// with any others queued in the meantime.
        /// </summary>
        public static void AddUploadCaliTaskFinished(long taskid)
        {
            try
            {
                lock (_lockUploadCaliFinished)
                {
                    _listUploadCaliFinished.Add(taskid);
                }
            }
            catch (Exception ex)
            {
                LogNC.LogErr(string.Format("AddUploadCaliTaskFinished {0}", ex.ToString()));
            }
        }
      
        /// <summary>
        /// 读取校准任务信息
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="strDefault"></param>
        /// <returns></returns>
        public static string ReadIni_GetCaliTaskID(string strKey, string strDefault)
        {
            // Same file and BTS section as the KB uploader reads, so both classes send the same
            // Token.
            return IniFile.Read(BTS.ConfigDir() + @"\GetCaliTaskID.ini", "BTS", strKey, strDefault, 1024);
        }

        /// <summary>
        /// 保存校准任务信息
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="strValue"></param>
        public static void WriteIni_GetCaliTaskID(string strKey, string strValue)
        {
            // Writing CaliTaskFinishedTime through here changes the name of the next failure cache
            // file.
            IniFile.Write(BTS.ConfigDir() + @"\GetCaliTaskID.ini", "BTS", strKey, strValue);
        }
    }
}
