/*
 * Loads and saves the curve layouts for curve comparison and for data analysis, each as a JSON
 * list of CurveParam in its own file under the current user's config directory. Each getter starts
 * from a built-in default list and replaces it only with a non-null list parsed from disk. Each
 * saver serializes the list currently held in RuntimeData rather than taking an argument. All four
 * public methods take the same lock, so loads and saves of either file never overlap inside this
 * class, and only the comparison save notifies SysconfigInit to refresh.
 */
using Common;
using System;
using System.Collections.Generic;
using System.IO;
using WpfCommon.Helpers;

namespace WpfCommon
{
    public static class CurveListConfig
    {
        /// <summary>
        /// The file names are fixed. If either is renamed, existing saved layouts are no longer
        /// found and loads fall back to the defaults.
        /// </summary>
        private static readonly string ComapreCurveListFileName = "ComapreCurveList.json";
        private static readonly string DACurveListFileName = "DACurveList.json";

        /// <summary>
        /// One public lock guards both files, so outside code that takes it also blocks reads and
        /// saves of both lists.
        /// </summary>
        public static readonly object _readWriteSync = new object();

        /// <summary>
        /// Builds a new list on every call, so callers may change it freely. It holds five charts,
        /// each with a single YLeft line coloured by GetDefaultYColor(YLeft): LineVoltage and
        /// LineCurrent against StepTime, LineCurrent against AccuCapcity, then AuxTemp and Humidity
        /// against TotalTimevalue.
        /// </summary>
        private static List<CurveParam> GetDefaultCompareCurveList()
        {
            return new List<CurveParam>()
            {
                new CurveParam()
                {
                    XType = Common.Nda.Curve.AxisType.StepTime,
                    ListYLine = new List<CurveLineParam>()
                    {
                        new CurveLineParam()
                        {
                            AxisType = Common.Nda.Curve.AxisType.LineVoltage,
                            YAxisType =  Common.Nda.Curve.YAxisType.YLeft,
                            Color= SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft)
                        }
                    }
                },
                  new CurveParam()
                {
                    XType = Common.Nda.Curve.AxisType.StepTime,
                    ListYLine = new List<CurveLineParam>()
                    {
                        new CurveLineParam()
                        {
                            AxisType = Common.Nda.Curve.AxisType.LineCurrent,
                            YAxisType =  Common.Nda.Curve.YAxisType.YLeft,
                              Color= SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft)
                        }
                    }
                },
                      new CurveParam()
                {
                    XType = Common.Nda.Curve.AxisType.AccuCapcity,
                    ListYLine = new List<CurveLineParam>()
                    {
                        new CurveLineParam()
                        {
                            AxisType = Common.Nda.Curve.AxisType.LineCurrent,
                            YAxisType =  Common.Nda.Curve.YAxisType.YLeft,
                              Color= SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft)
                        }
                    }
                },
                    new CurveParam()
                {
                    XType = Common.Nda.Curve.AxisType.TotalTimevalue,
                    ListYLine = new List<CurveLineParam>()
                    {
                        new CurveLineParam()
                        {
                            AxisType = Common.Nda.Curve.AxisType.AuxTemp,
                            YAxisType =  Common.Nda.Curve.YAxisType.YLeft,
                              Color= SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft)
                        }
                    }
                },
                                   new CurveParam()
                {
                    XType = Common.Nda.Curve.AxisType.TotalTimevalue,
                    ListYLine = new List<CurveLineParam>()
                    {
                        new CurveLineParam()
                        {
                            AxisType = Common.Nda.Curve.AxisType.Humidity,
                            YAxisType =  Common.Nda.Curve.YAxisType.YLeft,
                              Color= SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft)
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Builds five charts, and every line takes its colour from GetDefaultYColor for the same
        /// axis it is placed on, so each axis keeps its own colour.
        /// </summary>
        private static List<CurveParam> GetDefaultDACurveList()
        {
            List<CurveParam> plist = new List<CurveParam>();
            // The first chart sets no XType, so it keeps whatever the CurveParam constructor
            // assigns. Every Add call below relies on that constructor creating ListYLine.
            CurveParam param = new CurveParam();
            CurveLineParam lineParam = new CurveLineParam();
            // The first chart carries four lines on four different Y axes: LineCurrent on YLeft,
            // LineVoltage on YRight, AuxTemp on YRight1of1 and Humidity on YRight2of1.
            lineParam.AxisType = Common.Nda.Curve.AxisType.LineCurrent;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YLeft;
            param.ListYLine.Add(lineParam);
            // lineParam is replaced with a new object before each Add. Reusing one instance would
            // put the same object in the list several times, so every entry would show the last
            // settings.
            lineParam = new CurveLineParam();
            lineParam.AxisType = Common.Nda.Curve.AxisType.LineVoltage;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YRight);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YRight;
            param.ListYLine.Add(lineParam);
            lineParam = new CurveLineParam();
            lineParam.AxisType = Common.Nda.Curve.AxisType.AuxTemp;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YRight1of1);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YRight1of1;
            param.ListYLine.Add(lineParam);
            lineParam = new CurveLineParam();
            lineParam.AxisType = Common.Nda.Curve.AxisType.Humidity;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YRight2of1);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YRight2of1;
            param.ListYLine.Add(lineParam);
            plist.Add(param);


            // The second chart plots LineVoltage against AccuCapcity on the left axis.
            param = new CurveParam();
            param.XType = Common.Nda.Curve.AxisType.AccuCapcity;
            lineParam = new CurveLineParam();
            lineParam.AxisType = Common.Nda.Curve.AxisType.LineVoltage;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YLeft;
            param.ListYLine.Add(lineParam);
            plist.Add(param);

            // The third chart plots DispSetCurrent, DispSetVoltage and DispSetSIMpedance against
            // TotalTimevalue, spread over YLeft, YRight and YRight1of1.
            param = new CurveParam();
            param.XType = Common.Nda.Curve.AxisType.TotalTimevalue;
            lineParam = new CurveLineParam();
            lineParam.AxisType = Common.Nda.Curve.AxisType.DispSetCurrent;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YLeft;
            param.ListYLine.Add(lineParam);
            lineParam = new CurveLineParam();
            lineParam.AxisType = Common.Nda.Curve.AxisType.DispSetVoltage;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YRight);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YRight;
            param.ListYLine.Add(lineParam);
            lineParam = new CurveLineParam();
            lineParam.AxisType = Common.Nda.Curve.AxisType.DispSetSIMpedance;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YRight1of1);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YRight1of1;
            param.ListYLine.Add(lineParam);
            plist.Add(param);

            // The fourth chart uses LineCurrent as its X axis, with Power on the left axis.
            param = new CurveParam();
            param.XType = Common.Nda.Curve.AxisType.LineCurrent;
            lineParam = new CurveLineParam();
            lineParam.AxisType = Common.Nda.Curve.AxisType.Power;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YLeft;
            param.ListYLine.Add(lineParam);
            plist.Add(param);

            // The fifth chart plots AccuCapcity against TotalTimevalue.
            param = new CurveParam();
            param.XType = Common.Nda.Curve.AxisType.TotalTimevalue;
            lineParam = new CurveLineParam();
            lineParam.AxisType = Common.Nda.Curve.AxisType.AccuCapcity;
            lineParam.Color = SysconfigInit.GetDefaultYColor(Common.Nda.Curve.YAxisType.YLeft);
            lineParam.YAxisType = Common.Nda.Curve.YAxisType.YLeft;
            param.ListYLine.Add(lineParam);
            plist.Add(param);

            return plist;
        }

        /// <summary>
        /// 获取曲线比较中设置的参数
        /// </summary>
        public static List<CurveParam> GetCurveCompareParamFromIni()
        {
            // The default list is built before taking the lock. It is returned unchanged when the
            // file is absent, holds JSON null, or cannot be read or parsed. Errors are logged, not
            // thrown.
            List<CurveParam> curveList = GetDefaultCompareCurveList();
            lock (_readWriteSync)
            {
                try
                {
                    // The path is resolved from BTS.CurrUserConfigDir() on every call rather than
                    // cached.
                    string filePath = Path.Combine(BTS.CurrUserConfigDir(), ComapreCurveListFileName);
                    if (File.Exists(filePath))
                    {
                        string str = FileHelper.GetFileAllText(filePath);
                        var list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CurveParam>>(str);
                        // A file containing only null deserializes to null. This check keeps the
                        // default list rather than handing null to callers.
                        if (list != null)
                        {
                            curveList = list;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Common.LogFile.LogErr(ex.ToString());
                }
            }
            return curveList;
        }

        /// <summary>
        /// 保存曲线比较中设置的参数
        /// </summary>
        public static void SaveCurveCompareParamToIni()
        {
            // Saves RuntimeData.CompareCurveList, so callers must update that field first. A null
            // field is written as null, which the getter then replaces with the default list.
            lock (_readWriteSync)
            {
                try
                {
                    string str = Newtonsoft.Json.JsonConvert.SerializeObject(RuntimeData.CompareCurveList);
                    FileHelper.WriteFileAllText(Path.Combine(BTS.CurrUserConfigDir(), ComapreCurveListFileName), str);
                    // Runs only after the write succeeds. If serialization or writing throws, the
                    // exception is logged and no refresh notice is sent.
                    SysconfigInit.NoticeRefreshConfigCompareCurveList();
                }
                catch (Exception ex)
                {
                    Common.LogFile.LogErr(ex.ToString());
                }
            }
        }


        /// <summary>
        /// 获取数据分析中设置的曲线参数
        /// </summary>
        public static List<CurveParam> GetCurveDAParamFromIni()
        {
            // Follows the same load rules as the comparison getter, but reads DACurveList.json and
            // falls back to the data-analysis defaults.
            List<CurveParam> curveList = GetDefaultDACurveList();
            lock (_readWriteSync)
            {
                try
                {
                    string filePath = Path.Combine(BTS.CurrUserConfigDir(), DACurveListFileName);
                    if (File.Exists(filePath))
                    {
                        string str = FileHelper.GetFileAllText(filePath);
                        var list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CurveParam>>(str);
                        if (list != null)
                        {
                            curveList = list;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Common.LogFile.LogErr(ex.ToString());
                }
            }
            return curveList;
        }

        /// <summary>
        /// 保存数据分析中设置的曲线参数
        /// </summary>
        public static void SaveCurveDAParamToIni()
        {
            // Writes RuntimeData.DACurveList under the shared lock. Unlike the comparison save, it
            // sends no refresh notice afterwards, and failures are only logged.
            lock (_readWriteSync)
            {
                try
                {
                    string str = Newtonsoft.Json.JsonConvert.SerializeObject(RuntimeData.DACurveList);
                    FileHelper.WriteFileAllText(Path.Combine(BTS.CurrUserConfigDir(), DACurveListFileName), str);
                }
                catch (Exception ex)
                {
                    Common.LogFile.LogErr(ex.ToString());
                }
            }
        }
    }
}
