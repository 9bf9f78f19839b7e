/*
 * Gathers calibration sample rows from other threads, turns them into JSON payloads and posts them
 * to the calibration server, with a background loop that resends payloads which failed before.
 * AddUploadRTData is the producer side: it queues rows under a lock. RunThreadUploadRTData drains
 * that queue once a second and hands each device's rows to RTData_Upload. RTData_Upload logs in
 * again through GetToken_login when the server answers 401. Any other failure goes to
 * SaveCaliUpFailedData, which writes pending payloads to a cache file named after the last
 * successful upload time. RunThreadUpFailedData resends every cache file except the one currently
 * being written. The token, the login time and the last success time live in GetCaliTaskID.ini and
 * are shared by both loops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Newtonsoft.Json;
using RestSharp;
using Common;

using Common.Cail;
using Common.Cail.Calculate;
using System.Threading;
using System.Net;
using Common.Log;
using System.Text;
using Resource = Common.Resource;

namespace DorveMex.BLL
{
    /// <summary>
    /// All state is static, so every instance and both worker threads share the same queue,
    /// failed-payload list and log sink.
    /// </summary>
    public class CaliRTData_Upload
    {
        /// <summary>
        /// Set by the constructor and used by the login, upload and resend paths to report results,
        /// so an instance must be built before those threads start.
        /// </summary>
        static ITipLog _logInfo = null;
        //创建一个线程处理列表取数据
        static object _lockUploadRTData = new object();
        /// <summary>
        /// Rows waiting for the upload thread; only touched under _lockUploadRTData when adding or
        /// draining.
        /// </summary>
        static List<CaliGridDate> _listUploadRTData = new List<CaliGridDate>();
        static object _lockUploadFailedData = new object();
        static object _lockSaveFailedData = new object();
        /// <summary>
        /// Folder for the cache files of failed payloads; it is created on the first save.
        /// </summary>
        static string CaliDataDir = BTS.ConfigDir() + "//CaliUpFailedData";
        /// <summary>
        /// Failed JSON payloads not yet resent, kept in memory under _lockSaveFailedData; each save
        /// writes the whole list to the active cache file, and a successful resend removes the
        /// matching entry.
        /// </summary>
        static List<string> _listUpFailedData = new List<string>();
        /// <summary>
        /// Only stores the log sink into the shared static field; the upload methods themselves are
        /// static.
        /// </summary>
        public CaliRTData_Upload(ITipLog logInfo)
        {
            _logInfo = logInfo;
        }

        /// <summary>
        /// 开启多线程上传实时数据
        /// </summary>
        public static void RunThreadUploadRTData()
        {
            // Runs for the life of the thread; a ThreadAbortException ends it quietly, and any
            // other exception is logged and also ends the loop.
            try
            {
                BTS.RefreshLanguage(BTS.Language);
                // Local drain buffer, so rows are built and sent outside the queue lock and
                // producers are blocked only for the copy.
                List<CaliGridDate> listInPutData = new List<CaliGridDate>();
                // Per-subtask sequence counters that outlive each pass. A subtask whose rows
                // arrive over several passes keeps counting: two rows in the first pass get seq_id
                // 1 and 2, and the next row gets 3.
                Dictionary<long, short> dicSeqId = new Dictionary<long, short>();
                while (true)
                {
                    //取出CaliGridData数据上传
                    if (_listUploadRTData.Count > 0)
                    {
                        // The count check above is made without the lock; the copy and clear
                        // happen together under it, so a row added meanwhile is either taken now
                        // or left for the next pass.
                        lock (_lockUploadRTData)
                        {
                            listInPutData.AddRange(_listUploadRTData);
                            _listUploadRTData.Clear();
                        }
                    }
                    if (listInPutData.Count > 0)
                    {
                        // Each device's samples go out in a batch of their own, under its task id.
                        // RTData_Upload clears the list it is given once it has built the payload,
                        // or when building it fails. The next pass starts from an empty buffer.
                        foreach (List<CaliGridDate> listDev in listInPutData.GroupBy(p => string.Format("{0}_{1}", p.IP, p.Dev)).Select(p => p.ToList()).ToList())
                            RTData_Upload(listDev, ref dicSeqId);
                        // Clears whatever the per-device calls left behind, so nothing is sent
                        // twice.
                        listInPutData.Clear();
                    }
                    // Rows are gathered for up to one second, which lets several samples from a
                    // device go out in a single request.
                    Thread.Sleep(1000);//线程休眠1000ms
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                // The loop has already ended here; only the error is recorded, and no more rows
                // are uploaded by this thread.
                LogNC.LogErr(string.Format("RunThreadUploadRTData {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 获取token
        /// </summary>
        /// <returns></returns>
        public static bool GetToken_login()
        {
            try
            {
                // Account and password come from the same ini file that stores the token, so a new
                // login uses whatever was last written there.
                NsapLoginType Logintype = new NsapLoginType();
                Logintype.account = ReadIni_GetCaliTaskID("account", "");
                Logintype.password = ReadIni_GetCaliTaskID("password", "");
                Logintype.appKey = "YOUR_APP_KEY";
                string data = JsonConvert.SerializeObject(Logintype);
                // The login URL goes through CaliServer.Url before use, and the final address is
                // logged.
                string url = CaliServer.Url("https://login.example/api/Check/Login");
                LogNC.LogHit(string.Format("ERP登录接口:{0}", url));

                RestClient client = new RestClient(url);
                client.Timeout = -1;
                RestRequest request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/json");
                request.AddParameter("application/json", data, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);

                // An empty or non-JSON body gives null here and leads to the network-error branch,
                // which reports the HTTP status instead of a server message.
                NsaapResponeType strRes = JsonConvert.DeserializeObject<NsaapResponeType>(response.Content);
                string err = string.Empty;
                if (strRes != null)
                {
                    // A code that is not a number makes int.Parse throw; the catch below reports
                    // it and returns false.
                    if (int.Parse(strRes.code) == 200)
                    {
                        LogNC.LogHit(string.Format("ERP"+Resource.Resource.login+Resource.Resource.success+","+ Resource.Resource.ReturnMessage + ":{0}", strRes.message));
                        // The token written here is read back by RTData_Upload and by the resend
                        // loop for their X-Token header, so a successful login changes the header
                        // of every later request.
                        WriteIni_GetCaliTaskID("Token", strRes.token);//保存token
                        WriteIni_GetCaliTaskID("StartTime", DateTime.Now.ToString());
                        return true;
                    }
                    else
                    {
                        err = string.Format("ERP" + Resource.Resource.login + Resource.Resource.failed + "," + Resource.Resource.ReturnMessage + ":{0}", strRes.message);
                        _logInfo.SendTip(Leaver.LIMS, err);
                        return false;
                    }
                }
                else
                {
                    // Reached when the body could not be parsed, so the HTTP status code is the
                    // only detail available.
                    err =string.Format("ERP登录失败,返回码:{0},网络错误",response.StatusCode);
                    _logInfo.SendTip(Leaver.LIMS, err);
                    return false;
                }
            }
            catch (Exception ex)
            {
                _logInfo.SendTip(Leaver.LIMS, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 上传校准实时数据
        /// </summary>
        /// <param name="listOutPutData"></param>
        public static bool RTData_Upload(List<CaliGridDate> listOutPutData, ref Dictionary<long,short> dicSeqId)
        {
            
            try
            {
                // Built once per call and holds the batch-level task_id plus one entry per sample.
                GetRtSampleValueUpload UpRTData_model = new GetRtSampleValueUpload();
                // The task_id for the whole batch comes from the first row's "IP_Dev" key. The
                // upload thread hands over one device's rows at a time, and an empty list throws
                // here.
                string clibrateId = string.Format("{0}_{1}",listOutPutData[0].IP, listOutPutData[0].Dev);
                // If the device key is missing, task_id keeps the model's default value and the
                // batch is still sent.
                if (listOutPutData[0].caliChl.Box.dicCaliTaskID.ContainsKey(clibrateId))
                {
                    UpRTData_model.task_id = listOutPutData[0].caliChl.Box.dicCaliTaskID[clibrateId];
                }

                // One output entry per plain row, or one per stored reading for rows with
                // cali_action 3.
                List<RtSampleValue> listData = new List<RtSampleValue>();
                foreach (CaliGridDate cgd in listOutPutData)
                {
                    // Action 3 means the row holds several readings in listMeterValue and
                    // listshowValue; every other action sends only the single MeterValue and
                    // ShowValue.
                    if (cgd.cali_action !=3)
                    {
                        RtSampleValue values = new RtSampleValue();
                        Guid id = Guid.NewGuid();//新增guid上报
                        values.guid = id.ToString("D");
                        values.cail_count = cgd.cali_count;
                        string key = string.Format("{0}_{1}_{2}", cgd.IP, cgd.Dev, cgd.ChlID);
                        if (cgd.caliChl.Box.dicCaliTaskID.ContainsKey(key))
                        {
                            values.task_sub_id= cgd.caliChl.Box.dicCaliTaskID[key];
                        }
                        // The counter is keyed by task_sub_id. When a channel has no entry in
                        // dicCaliTaskID, task_sub_id keeps its default, so all such rows share one
                        // counter.
                        if(!dicSeqId.ContainsKey(values.task_sub_id))
                        {
                            dicSeqId.Add(values.task_sub_id, 1);
                        }
                        else
                        {
                            dicSeqId[values.task_sub_id]++;
                        }
                        // Because dicSeqId is the caller's dictionary, numbers given out here
                        // carry over into later calls.
                        values.seq_id = dicSeqId[values.task_sub_id];               
                        values.action = cgd.cali_action;
                        values.state = GetCaliType(cgd.byCaliType);
                        values.range = cgd.dRangeVal;
                        values.control_value = CaliType.byCaliTypeDisplayValue(cgd.byCaliType, cgd.SetValue);
                        values.measured_value = CaliType.byCaliTypeDisplayValue(cgd.byCaliType, cgd.MeterValue);
                        values.sampling_value = CaliType.byCaliTypeDisplayValue(cgd.byCaliType, cgd.ShowValue);
                        // A row is sent as failed only when bError is set; the device's error code
                        // is kept only for failed rows.
                        values.conclusion = (byte)(cgd.bError ? 2 : 1);//Pass置为1，Fail置为2
                        if (values.conclusion == 1)
                        {
                            values.err_code = 0;
                        }
                        else
                        {
                            values.err_code = cgd.err_code;
                        }
                        // Sent as milliseconds since the Unix epoch; see ConvertDateTimeToUTC.
                        values.upd_dt = ConvertDateTimeToUTC(cgd.StartTime);
                        values.temperature = (float)cgd.Temperature;
                        values.rh = (float)cgd.Humidity;
                        // Here rtt is set only when the row is not a multi-sample row; otherwise
                        // it is left as the model's default.
                        if (!cgd.IsMoreSampling)
                        {
                            values.rtt = 0;
                        }
                        if (cgd.DicCaliTaskPoint.ContainsKey(values.task_sub_id))
                        {
                            values.cali_point = cgd.DicCaliTaskPoint[values.task_sub_id];
                        }
                        //计算校准百分比
                        double Scal = Math.Round((values.control_value * 100) / cgd.dRangeVal, 2);
                        // Example: control value 2.5 on a 5.0 range gives 2.5*100/5.0 = 50, so 50
                        // is sent as the scale.
                        values.cali_scale = Scal;//校准比例
                        listData.Add(values);
                    }
                    else
                    {
                        // Each reading becomes its own sample with its own guid and seq_id, while
                        // the set value, range, verdict and time are copied from the row.
                        for (int i = 0; i < cgd.listMeterValue.Count(); i++)
                        {
                            RtSampleValue values = new RtSampleValue();
                            Guid id = Guid.NewGuid();
                            values.guid = id.ToString("D");
                            values.cail_count = cgd.cali_count;
                            string key = string.Format("{0}_{1}_{2}", cgd.IP, cgd.Dev, cgd.ChlID);
                            if (cgd.caliChl.Box.dicCaliTaskID.ContainsKey(key))
                            {
                                values.task_sub_id = cgd.caliChl.Box.dicCaliTaskID[key];
                            }
                            if (!dicSeqId.ContainsKey(values.task_sub_id))
                            {
                                dicSeqId.Add(values.task_sub_id, 1);
                            }
                            else
                            {
                                dicSeqId[values.task_sub_id]++;
                            }
                            values.seq_id = dicSeqId[values.task_sub_id];                       
                            values.action = cgd.cali_action;
                            values.state = GetCaliType(cgd.byCaliType);
                            values.range = cgd.dRangeVal;
                            values.control_value = CaliType.byCaliTypeDisplayValue(cgd.byCaliType, cgd.SetValue);
                            values.measured_value = CaliType.byCaliTypeDisplayValue(cgd.byCaliType, cgd.listMeterValue[i]);
                            // Index i is used for listshowValue as well, so that list must be at
                            // least as long as listMeterValue; a shorter list throws, and the
                            // catch drops the whole batch.
                            values.sampling_value = CaliType.byCaliTypeDisplayValue(cgd.byCaliType, cgd.listshowValue[i]);
                            values.conclusion = (byte)(cgd.bError ? 2 : 1);//Pass置为1，Fail置为2
                            if (values.conclusion == 1)
                            {
                                values.err_code = 0;//Pass置为0
                            }
                            else
                            {
                                values.err_code = cgd.err_code;
                            }
                            values.upd_dt = ConvertDateTimeToUTC(cgd.StartTime);
                            values.temperature = (float)cgd.Temperature;
                            values.rh = (float)cgd.Humidity;
                            if (!cgd.IsMoreSampling)
                            {
                                values.rtt = 0;
                            }
                            else
                            {
                                // For multi-sampling rows the readings are numbered from 1, so the
                                // third reading gets rtt 3.
                                values.rtt = (short)(i + 1);
                            }
                            if (cgd.DicCaliTaskPoint.ContainsKey(values.task_sub_id))
                            {
                                values.cali_point = cgd.DicCaliTaskPoint[values.task_sub_id];
                            }

                            //计算校准百分比
                            double Scal = Math.Round((values.control_value * 100) / cgd.dRangeVal, 2);
                            values.cali_scale = Scal;//校准比例
                            listData.Add(values);
                        }
                    }
                }
                // Built before the list is copied and cleared; the JSON below is taken from this
                // model, not from the rows.
                UpRTData_model.data = listData;
                // The rows are dropped from the caller's buffer before sending. A failed send is
                // kept only as the serialized JSON through SaveCaliUpFailedData, not as rows; a
                // copy is kept for the resend after a new login.
                List<CaliGridDate> listRetry = new List<CaliGridDate>(listOutPutData);
                listOutPutData.Clear();//清空列表

                //序列化json
                string data = JsonConvert.SerializeObject(UpRTData_model);

                // The endpoint address goes through CaliServer.Url before use; the same address is
                // used by the resend loop.
                string url = CaliServer.Url("https://calibration.example/calibration/api/Calibration/v4/sample");
                LogNC.LogHit(string.Format("上传实时数据接口:{0}\n上传参数为:{1}", url,data));

                RestClient client = new RestClient(url);
                client.Timeout = -1;
                RestRequest request = new RestRequest(Method.POST);

                //从ini获取token传入
                string token = ReadIni_GetCaliTaskID("Token", "");
                // Whatever token the ini holds is sent, even an empty one; a missing or stale
                // token shows up as the 401 handled below.
                request.AddHeader("X-Token", token);
                request.AddParameter("application/json", data, ParameterType.RequestBody);
                IRestResponse response = client.Execute(request);

                // The reply is parsed before the status check, but on 401 this value is not used.
                GetRtSampleValueRes ResponValue = CaliServer.Reply<GetRtSampleValueRes>(response);//反序列化切片
                // On 401 the method logs in again and calls itself with the rows of this batch.
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // A failed login stores the payload for the resend loop, which reuses the
                    // stored token, so that payload can only go through after a later login writes
                    // a valid one.
                    if (!GetToken_login())
                    {
                        //提示获取token失败
                        string err = string.Format("获取token失败: ERP"+Resource.Resource.login+Resource.Resource.failed);
                        _logInfo.SendTip(Leaver.LIMS, err);
                        SaveCaliUpFailedData(data);
                        return false;
                    }
                    else
                    {
                        // The retry rebuilds the payload from the copied rows, so it carries fresh
                        // guids and draws new seq_id values from the shared counters; the numbers
                        // taken by the rejected attempt are skipped.
                        return RTData_Upload(listRetry, ref dicSeqId);
                    }
                }

                //判断上传是否成功
                if (ResponValue != null)
                {
                    // Success is decided by the success flag in the reply body, not by the HTTP
                    // status alone.
                    if (ResponValue.success)
                    {
                        string err = string.Format("上传实时数据成功:{0}", UpRTData_model.task_id);
                        _logInfo.SendTip(Leaver.SUCCESS, err);
                        // Writing RTDataTime changes the name of the active cache file, so the
                        // file of earlier failures stops being active and the resend loop picks it
                        // up on its next pass.
                        WriteIni_GetCaliTaskID("RTDataTime", DateTime.Now.ToString());
                        return true;
                    }
                    else
                    {
                        string err = string.Format("上传实时数据失败, 返回信息为：{0}", ResponValue.message);
                        _logInfo.SendTip(Leaver.LIMS, err);
                        // The payload is stored exactly as serialized, so a later resend posts the
                        // same guids and seq_id values.
                        SaveCaliUpFailedData(data);
                        return false;
                    }
                }
                else
                {
                    // Reached when the reply could not be read as a result, such as on a timeout
                    // or an error page; the HTTP status is the only detail logged.
                    string err = string.Format("上传实时数据失败,LIMS系统网络错误,返回码:{0}", response.StatusCode);
                    _logInfo.SendTip(Leaver.LIMS, err);
                    SaveCaliUpFailedData(data);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A batch whose payload cannot be built is dropped too, or every later pass would
                // fail on the same rows.
                listOutPutData.Clear();
                string err = string.Format("上传实时数据失败:{0}", ex.ToString());
                _logInfo.SendTip(Leaver.LIMS, err);
                return false;
            }
        }

        /// <summary>
        /// 获取通道校准定点的点数
        /// </summary>
        /// <param name="Box"></param>
        /// <param name="configCali"></param>
        /// <param name="listCaliPointDetail"></param>
        /// <returns></returns>
        public static Int32 GetCaliPoints_CaliAccu(CailBox Box, CaliSystemConfig configCali, ref List<CaliPointDetail> listCaliPointDetail)
        {
            // Counts the calibration points a box needs and adds a CaliPointDetail for each point,
            // whose cali_mode follows the same 1 to 5 numbering as GetCaliType.
            try
            {
                int iPointCount = 0;
                CaliPeriod caliPeriod = new CaliPeriod();
                List<double> listPoints = new List<double>();
                // Main boxes add voltage, differential voltage and per-range current points;
                // auxiliary boxes add only differential voltage; any other box type returns 0 and
                // adds nothing.
                if (Box.boxType == CailEnum.BoxType.MAINBOX)
                {
                    if (configCali.PrecisDefault || configCali.PrecTypeSel.bCV)//电压
                    {
                        // GetAdjustPrec fills listPoints through out, so each call replaces the
                        // list used by the loop that follows.
                        if (caliPeriod.GetAdjustPrec(configCali, Box, 0, BoxCalc.ChlStateAddr4Coe.VOLT, out listPoints, 1))
                        {
                            iPointCount += listPoints.Count;
                        }
                        // Each point's scale is a percentage of the range value. Example: a point
                        // of 2.0 on a range value of 4.0 gives 50.
                        foreach (var item in listPoints)
                        {
                            CaliPointDetail caliPointDetail = new CaliPointDetail();
                            caliPointDetail.cali_mode = 1;
                            caliPointDetail.cali_range = BoxCalc.GetRangeVal2(Box, 0, BoxCalc.ChlStateAddr4Coe.VOLT);
                            double Scal = Math.Round((item * 100) / BoxCalc.GetRangeVal(Box, 0, BoxCalc.ChlStateAddr4Coe.VOLT), 2);
                            caliPointDetail.cali_scale = Scal;
                            listCaliPointDetail.Add(caliPointDetail);
                        }
                    }


                    if (configCali.PrecisDefault || configCali.PrecTypeSel.bDV)//差分电压
                    {
                        if (caliPeriod.GetAdjustPrec(configCali, Box, 0, BoxCalc.ChlStateAddr4Coe.DIVOLT, out listPoints, 1))
                        {
                            iPointCount += listPoints.Count;
                        }
                        foreach (var item in listPoints)
                        {
                            CaliPointDetail caliPointDetail = new CaliPointDetail();
                            caliPointDetail.cali_mode = 2;
                            caliPointDetail.cali_range = BoxCalc.GetRangeVal2(Box, 0, BoxCalc.ChlStateAddr4Coe.DIVOLT);
                            // This percentage is taken against the VOLT range value, while
                            // cali_range above records the DIVOLT range.
                            double Scal = Math.Round((item * 100) / BoxCalc.GetRangeVal(Box, 0, BoxCalc.ChlStateAddr4Coe.VOLT), 2);
                            caliPointDetail.cali_scale = Scal;
                            listCaliPointDetail.Add(caliPointDetail);
                        }
                    }

                    // Current points are collected per range key; only keys whose 1-based number
                    // (key + 1) is in listCaliAccuNeedCaliRange are used, so key 0 is taken when
                    // the list holds 1.
                    foreach (var item in Box.CCRangeHigh)//AllGasEx向点的个数不一样
                    {
                        var key = item.Key;
                        if (configCali.listCaliAccuNeedCaliRange.Contains(key + 1))
                        {
                            if (configCali.PrecisDefault || configCali.PrecTypeSel.bCC)//电流
                            {
                                if (caliPeriod.GetAdjustPrec(configCali, Box, key, BoxCalc.ChlStateAddr4Coe.CUR, out listPoints, 1))
                                {
                                    iPointCount += listPoints.Count;
                                }
                                foreach (var point in listPoints)
                                {
                                    CaliPointDetail caliPointDetail = new CaliPointDetail();
                                    caliPointDetail.cali_mode = 3;
                                    caliPointDetail.cali_range = BoxCalc.GetRangeVal2(Box, key, BoxCalc.ChlStateAddr4Coe.CUR);
                                    double Scal = Math.Round((point * 100) / BoxCalc.GetRangeVal(Box, key, BoxCalc.ChlStateAddr4Coe.CUR), 2);
                                    caliPointDetail.cali_scale = Scal;
                                    listCaliPointDetail.Add(caliPointDetail);
                                }
                            }

                            if (configCali.PrecisDefault || configCali.PrecTypeSel.bDC)//差分电流
                            {
                                if (caliPeriod.GetAdjustPrec(configCali, Box, key, BoxCalc.ChlStateAddr4Coe.DICUR, out listPoints, 1))
                                {
                                    iPointCount += listPoints.Count;
                                }
                                foreach (var point in listPoints)
                                {
                                    CaliPointDetail caliPointDetail = new CaliPointDetail();
                                    caliPointDetail.cali_mode = 4;
                                    caliPointDetail.cali_range = BoxCalc.GetRangeVal2(Box, key, BoxCalc.ChlStateAddr4Coe.DICUR);
                                    double Scal = Math.Round((point * 100) / BoxCalc.GetRangeVal(Box, key, BoxCalc.ChlStateAddr4Coe.CUR), 2);
                                    caliPointDetail.cali_scale = Scal;
                                    listCaliPointDetail.Add(caliPointDetail);
                                }
                            }
                        }
                    }
                }
                else if (Box.boxType == CailEnum.BoxType.AUXBOX)
                {
                    // Channel state 33 is the auxiliary differential voltage, which GetCaliType
                    // also maps to mode 5.
                    if (configCali.PrecisDefault || configCali.PrecTypeSel.bAuxDV)//辅助通道差分电压
                    {
                        if (caliPeriod.GetAdjustPrec(configCali, Box, 0, 33, out listPoints, 1))
                        {
                            iPointCount += listPoints.Count;
                        }
                        foreach (var item in listPoints)
                        {
                            CaliPointDetail caliPointDetail = new CaliPointDetail();
                            caliPointDetail.cali_mode = 5;
                            caliPointDetail.cali_range = BoxCalc.GetRangeVal2(Box, 0, 33);
                            double Scal = Math.Round((item * 100) / BoxCalc.GetRangeVal(Box, 0, 33), 2);
                            caliPointDetail.cali_scale = Scal;
                            listCaliPointDetail.Add(caliPointDetail);
                        }
                    }
                }

                // The count covers only GetAdjustPrec calls that returned true.
                return iPointCount;
            }
            catch (Exception ex)
            {
                LogNC.LogErr(ex.ToString());
                // On an exception the count falls back to 0, though details added before the error
                // stay in the caller's list.
                return 0;
            }
        }

        /// <summary>
        /// 添加到上传列表当中
        /// </summary>
        /// <param name="listOutPutData"></param>
        public static void AddUploadRTData(CaliGridDate listOutPutData)
        {
            try
            {
                // Producer side of the queue; RunThreadUploadRTData drains the list under the same
                // lock.
                lock (_lockUploadRTData)
                {
                    _listUploadRTData.Add(listOutPutData);
                }
            }
            catch (Exception ex)
            {
                LogNC.LogErr(string.Format("AddUploadRTData {0}", ex.ToString()));
            }
        }

        //校准类型转换
        public static byte GetCaliType(byte calitype)
        {
            // Maps a channel state to the server's mode number: voltage 1, differential voltage 2,
            // current 3, differential current 4, auxiliary differential voltage 5.
            switch (calitype)
            {
                case BoxCalc.ChlStateAddr4Coe.VOLT:
                    return 1;
                case BoxCalc.ChlStateAddr4Coe.DIVOLT:
                    return 2;
                case BoxCalc.ChlStateAddr4Coe.CUR:
                    return 3;
                case BoxCalc.ChlStateAddr4Coe.DICUR:
                    return 4;
                case 33://辅助通道差分电压
                    return 5;
                // Any other state is sent as 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 时间格式封装
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static Int64 ConvertDateTimeToUTC(DateTime time)
        {
            // The epoch is shifted into local time before subtracting, so a local time gives
            // milliseconds since the Unix epoch. In a zone eight hours ahead, the epoch becomes
            // 08:00 local, and a local time one second later gives 1000.
            return Convert.ToInt64((time - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalMilliseconds);
        }

        /// <summary>
        /// 写GetCaliTaskID.ini
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="strValue"></param>
        public static void WriteIni_GetCaliTaskID(string strKey, string strValue)
        {
            // Every key is stored in section BTS of GetCaliTaskID.ini in the config folder, the
            // same file the reader below uses.
            IniFile.Write(BTS.ConfigDir() + "\\GetCaliTaskID.ini", "BTS", strKey, strValue);
        }

        /// <summary>
        /// 读GetCaliTaskID.ini
        /// </summary>
        /// <returns></returns>
        public static string ReadIni_GetCaliTaskID(string strKey, string strDefault)
        {
            // Reads from section BTS with a 1024-character buffer, returning strDefault when the
            // key is absent.
            return IniFile.Read(BTS.ConfigDir() + "\\GetCaliTaskID.ini", "BTS", strKey, strDefault, 1024);
        }

        /// <summary>
        /// 保存失败的数据
        /// </summary>
        /// <param name="calidata"></param>
        public static void SaveCaliUpFailedData(string calidata)
        {

            try
            {         
                // Serializes saves from the upload thread and from the resend loop, and guards the
                // shared list against the removals made there.
                lock (_lockSaveFailedData)
                {
                    if (!Directory.Exists(CaliDataDir))
                    {
                        DirectoryInfo tdir = new DirectoryInfo(CaliDataDir);
                        tdir.Create();
                    }
                    // Until RTDataTime has been written once, the earliest date names the file.
                    DateTime lastUploadTime = Convert.ToDateTime(ReadIni_GetCaliTaskID("RTDataTime", DateTime.MinValue.ToString()));
                    // The file is named for the last successful upload time, so all failures
                    // between two successes go into one file; once RTDataTime changes, later saves
                    // start a new file.
                    string filename = CaliDataDir + string.Format("\\CaliRTData{0}.ini", lastUploadTime.ToString("yyyyMMddHHmmss"));
                    // A payload already pending is not added twice, which matters when the resend
                    // loop saves the same string again.
                    if (!_listUpFailedData.Contains(calidata))
                        _listUpFailedData.Add(calidata);
                    // The whole pending list is written, so a new active file also contains
                    // earlier payloads not yet removed by a successful resend.
                    Serializer.SerializeBinary<List<string>>(_listUpFailedData, filename, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 开启线程重传未上传的失败数据
        /// </summary>
        public static void RunThreadUpFailedData()
        {
            try
            {
                BTS.RefreshLanguage(BTS.Language);
                
                while (true)
                {
                    // An error in one pass is logged, and the next pass tries again.
                    try
                    {
                        lock (_lockUploadFailedData)
                        {
                            // Only one thread runs this loop, so the lock mainly keeps its file
                            // pass together.
                            if (Directory.Exists(CaliDataDir))
                            {
                                DirectoryInfo dir = new DirectoryInfo(CaliDataDir);
                                FileInfo[] finfo = dir.GetFiles();
                                foreach (var file in finfo)
                                {
                                    List<string> listRes = new List<string>();
                                    // Read again for each file, so a success during the pass can
                                    // change which file counts as active.
                                    DateTime lastUploadTime = Convert.ToDateTime(ReadIni_GetCaliTaskID("RTDataTime", DateTime.MinValue.ToString()));
                                    string filename = string.Format("CaliRTData{0}.ini", lastUploadTime.ToString("yyyyMMddHHmmss"));
                                    // The active file is skipped because SaveCaliUpFailedData is
                                    // still writing to it.
                                    if (file.Name != filename)
                                    {
                                        //上传数据后删除文件
                                        listRes = Serializer.DeserializeBinary<List<string>>(CaliDataDir + "\\" + file.Name,Encoding.UTF8, "CaliRTData_Upload.RunThreadUpFailedData");
                                        // An unreadable cache file is left for a later pass.
                                        if (listRes == null)
                                            continue;
                                        // Each stored payload is posted as saved, with no new
                                        // login on 401; a rejected token counts as a plain
                                        // failure.
                                        foreach (var data in listRes)
                                        {
                                            //上传
                                            string url = CaliServer.Url("https://calibration.example/calibration/api/Calibration/v4/sample");
                                            LogNC.LogHit(string.Format("上传离线实时数据接口:{0}\n上传参数为:{1}", url,data));
                                            RestClient client = new RestClient(url);
                                            client.Timeout = -1;
                                            RestRequest request = new RestRequest(Method.POST);

                                            //从ini获取token传入
                                            string token = ReadIni_GetCaliTaskID("Token", "");
                                            // The current token from the ini is used, so a login
                                            // made by the upload thread also helps here.
                                            request.AddHeader("X-Token", token);
                                            request.AddParameter("application/json", data, ParameterType.RequestBody);
                                            IRestResponse response = client.Execute(request);

                                            //判断上传是否成功

                                            GetRtSampleValueRes ResponValue = CaliServer.Reply<GetRtSampleValueRes>(response);//反序列化切片
                                            // A reply that cannot be read and a reply with success
                                            // false both end with the payload saved again to the
                                            // active file.
                                            if (ResponValue != null)
                                            {
                                                 if (ResponValue.success)
                                                {
                                                    string err = string.Format("上传离线实时数据成功");
                                                    _logInfo.SendTip(Leaver.SUCCESS, err);
                                                    // Removal takes the save lock because the upload
                                                    // thread may be writing the same list at that
                                                    // moment.
                                                    lock (_lockSaveFailedData)
                                                    {
                                                        _listUpFailedData.Remove(data);
                                                    }
                                                }
                                                else
                                                {
                                                    string err = string.Format("上传离线实时数据失败, 返回信息为：{0}", ResponValue.message);
                                                    _logInfo.SendTip(Leaver.LIMS, err);
                                                    // A payload that fails again is saved again. It goes
                                                    // to the active file, which this loop skips until
                                                    // RTDataTime changes.
                                                    SaveCaliUpFailedData(data);
                                                }
                                            }
                                            else
                                            {
                                                 string err = string.Format("上传离线实时数据失败,LIMS系统网络错误,返回码:{0}", response.StatusCode);
                                                 _logInfo.SendTip(Leaver.LIMS, err);
                                                // The cache file is deleted after its loop, whatever
                                                // the results, since every failed payload has been
                                                // written again to the active file.
                                                SaveCaliUpFailedData(data);
                                             }
                                        }
                                        //重传完成后删除文件
                                        file.Delete();
                                }
                            }
                          }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception stops the pass before the current file is deleted, so that
                        // file and any later ones are tried again on the next pass.
                        LogNC.LogErr(string.Format("RunThreadUpFailedData {0}", ex.ToString()));
                    }
                    // Waits one second before the next scan of the folder.
                    Thread.Sleep(1000);//线程休眠1000ms
                }
            }
            catch (Exception ex)
            {
                // Only errors raised outside the loop's own try end up here, and then the resend
                // thread stops.
                string err = string.Format("上传离线实时数据失败:{0}", ex.ToString());
                _logInfo.SendTip(Leaver.LIMS, err);
            }
        }

    }
}
