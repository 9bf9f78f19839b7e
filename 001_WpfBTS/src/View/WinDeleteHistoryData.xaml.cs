/*
 * Lets the user pick a date range and, on a background thread, deletes finished test records that
 * fall inside it from the MySQL server on the local machine. For each record it also removes the
 * linked rows and data files. It then drops data tables that nothing references any more and
 * removes empty dated folders and archives. btnOk_Click starts RunDelThread, which walks each
 * history table and calls DeleteSingleHisData for every row, then runs DeleteDfTable and
 * DelEmptyNdcDirAnd7z. OnEndDeleteThread then restores the controls on the UI thread. Progress
 * flows through Process and ProcessText, which raise PropertyChanged for the bindings, since the
 * window is its own DataContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.Resource;
using Common.Version;
using WpfCommon;
using CommonMySql = Common.MySql;

namespace WpfBTS.View
{
    /// <summary>
    /// 删除历史数据窗口
    /// </summary>
    public partial class WinDeleteHistoryData : WpfControl.Controls.WindowPopup, INotifyPropertyChanged
    {
        /// <summary>
        /// Worker for the current delete run. btnOk_Click checks IsAlive so that only one run
        /// exists at a time, and btnCancel_Click aborts it.
        /// </summary>
        private Thread thread;
        public Network.IClient Client;

        private DateTime _startTime;
        private DateTime _endTime;
        private double _process;
        private string _processText;

        /// <summary>
        /// Every query, version check and table drop in this window goes to this loopback address,
        /// so only the server on the same machine is touched.
        /// </summary>
        private const string _svrIP = "127.0.0.1";

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Lower bound of the range. Only its date part is used, as 00:00:00, both in the history
        /// query and in the folder and archive filtering.
        /// </summary>
        public DateTime StartTime
        {
            get => _startTime;
            set
            {
                if (_startTime == value) return;
                _startTime = value;
                this.RaisePropertyChanged(global::BTS.PropertyChangedArgsCache.StartTime);
            }
        }
        /// <summary>
        /// Upper bound of the range. Only its date part is used, as 23:59:59, in the history query
        /// and in the folder and archive filtering.
        /// </summary>
        public DateTime EndTime
        {
            get => _endTime;
            set
            {
                if (_endTime == value) return;
                _endTime = value;
                this.RaisePropertyChanged(global::BTS.PropertyChangedArgsCache.EndTime);
            }
        }
        /// <summary>
        /// Percentage from 0 to 100 for the progress bar. It is written by the worker thread while
        /// records are deleted.
        /// </summary>
        public double Process
        {
            get => _process;
            set
            {
                if (_process == value) return;
                _process = value;
                this.RaisePropertyChanged(global::BTS.PropertyChangedArgsCache.Process);
            }
        }
        /// <summary>
        /// Progress caption, built as "deleting...finish:N%" from Resource strings and the current
        /// Process value.
        /// </summary>
        public string ProcessText
        {
            get => _processText;
            set
            {
                if (_processText == value) return;
                _processText = value;
                this.RaisePropertyChanged(global::BTS.PropertyChangedArgsCache.ProcessText);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WinDeleteHistoryData(Network.IClient client)
        {
            this.InitializeComponent();

            this.Client = client;
            // The default range runs from ten years before now to six years before now.
            this.StartTime = System.DateTime.Now.AddYears(-10);
            this.EndTime = System.DateTime.Now.AddYears(-6);
            // Binding the window to itself lets the XAML bind directly to StartTime, EndTime,
            // Process and ProcessText.
            this.DataContext = this;
        }

        #region "窗口事件函数"
        /// <summary>
        /// 是删除按钮的点击事件
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a client, the click does nothing.
                if (null == Client) return;

                // An end later than the current moment is moved back by one day. Through EndTime's
                // change notification, the bound date picker shows the new value.
                if(this.EndTime > DateTime.Now)
                {
                    this.EndTime = this.EndTime.AddDays(-1);
                }

                // A second click while a run is alive returns here, before any UI change or
                // logging.
                if (null != thread && thread.IsAlive) return;
                thread = new Thread(this.RunDelThread);
                // As a background thread, it does not keep the process alive once the
                // application's foreground threads end.
                thread.IsBackground = true;
                thread.Start();

                // Puts the window into its running state. OnEndDeleteThread reverses each of these
                // settings, and the cancel button now reads as stop.
                this.processBar.Visibility = Visibility.Visible;
                this.ProcessTextBlock.Visibility = Visibility.Visible;
                this.tipTextBlock.Visibility = Visibility.Hidden;
                this.timePickerStart.IsEnabled = false;
                this.timePickerEnd.IsEnabled = false;
                this.btnOk.IsEnabled = false;
                this.btnCancel.Content = Resource.stop;

                // Records the requested range in the action log with an empty channel list.
                Common.LogAction.WriteLine(Common.LogAction.LogType.deleteHistoryFromTo, "", this.StartTime.ToString(), new List<Channel>(), this.EndTime.ToString());
            }
            catch (System.Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// 取消按钮的点击事件
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // While a run is alive, cancel acts as stop by aborting the worker. The abort
                // raises ThreadAbortException in RunDelThread, whose finally still calls
                // OnEndDeleteThread. When no run is alive, cancel closes the window.
                if (null != thread && thread.IsAlive)
                {
                    thread.Abort();
                }
                else
                {
                    this.Close();
                }
            }
            catch (System.Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
            finally
            {
            }
        }

        #endregion

        #region "私有函数"

        private void RunDelThread()
        {
            try
            {
                // Runs once at the start of the worker thread with the configured language, before
                // any Resource text is formatted.
                Common.BTS.RefreshLanguage(WpfCommon.RuntimeData.SysConfig.Language, null, true);

                this.Process = 0;
                this.ProcessText = string.Format("{0}...{1}:{2}%", Resource.deleting, Resource.finish, this.Process);

                // Servers at or above ver062200000 split history across h_test plus each suffix
                // from GetAllTableName. Older servers keep it in the single table h_test.
                ServerVersion svrVer = CommonMySql.GetSvrVersion(_svrIP, false);
                List<string> lstStrAllTableName = new List<string>();
                if (svrVer >= ServerVersion.ver062200000)
                {
                    List<string> lstAllTableName = CommonMySql.GetAllTableName(_svrIP);
                    foreach (var itAllTableName in lstAllTableName)
                    {
                        lstStrAllTableName.Add("h_test" + itAllTableName);
                    }
                }
                else
                {
                    lstStrAllTableName.Add("h_test");
                }
                for (int index = 0; index < lstStrAllTableName.Count; index++)
                {
                    // 从h_test表中删除数据
                    string strSql = "select * from " + lstStrAllTableName[index] + " where end_time is not null and start_time > '" + this.StartTime.ToString("yyyy-MM-dd 00:00:00") +
                        "' and end_time < '" + this.EndTime.ToString("yyyy-MM-dd 23:59:59") + "'";
                    // Picks finished tests (end_time not null) that start after midnight of
                    // StartTime's date and end before 23:59:59 of EndTime's date.
                    DataView dv = Common.MySqlHelper.Execute(_svrIP, strSql);
                    // The server version is read again for each table and passed on, because
                    // DeleteSingleHisData picks table names and extra deletes by it.
                    ServerVersion ver = CommonMySql.GetSvrVersion(_svrIP, false);
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // h_test中取出设备类型等信息
                        Channel chl = new Channel();
                        // dev_uid, unit_id, chl_id and test_id form the key used in every WHERE
                        // clause of DeleteSingleHisData. Remark keeps the start time.
                        chl.DevUid = Sql.ParseUInt32(dv, i, "dev_uid");
                        chl.UnitID = Sql.ParseByte(dv, i, "unit_id");
                        chl.ChlID = Sql.ParseInt32(dv, i, "chl_id");
                        chl.TestID = Sql.ParseUInt32(dv, i, "test_id");
                        chl.Remark = Sql.ParseStr(dv, i, "start_time"); ;

                        // 删除数据
                        string strErrCode = string.Empty;
                        // A refused or failed record is only logged, and the loop goes on to the
                        // next row.
                        if (!DeleteSingleHisData(ver, _svrIP, chl, ref strErrCode))
                        {
                            LogFile.LogErr(strErrCode);
                        }

                        // Each table gets an equal share of 100, and rows fill that share with
                        // integer division. For example, with 2 tables, index 1 and row 50 of 100:
                        // 50*99/100 = 49, 49/2 = 24, plus 1*100/2 = 50, gives 74.
                        Process = (((i * 99) / dv.Count) / lstStrAllTableName.Count) + ((index * 100) / lstStrAllTableName.Count);
                        ProcessText = string.Format("{0}...{1}:{2}%", Resource.deleting, Resource.finish, this.Process);
                        // Pauses 100 ms after every record.
                        Thread.Sleep(100);
                    }
                }

                // Runs only after every table has been walked, so the reference checks see the
                // rows deleted above.
                this.DeleteDfTable();

                // Whole-day bounds for matching the dates in folder and archive names.
                DateTime dtFrom = new DateTime(this.StartTime.Year, this.StartTime.Month, this.StartTime.Day, 0, 0, 0);
                DateTime dtTo = new DateTime(this.EndTime.Year, this.EndTime.Month, this.EndTime.Day, 23, 59, 59);
                this.DelEmptyNdcDirAnd7z(dtFrom, dtTo);

                // Reached only when no exception escaped. Otherwise Process keeps its last value.
                this.Process = 100;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
            }
            finally
            {
                // Restores the controls whether the run finished, threw or was aborted.
                this.OnEndDeleteThread();
            }
        }

        /// <summary>
        /// 删除单个测试
        /// </summary>
        private bool DeleteSingleHisData(ServerVersion ver, string strSvrIP, Channel chl, ref string strErrCode)
        {
            // Returns true only after every delete below has run. It returns false with strErrCode
            // set when the test is still in the test table, was moved, has no history row or
            // throws. It returns false with no text when the split-table suffix cannot be found.
            Common.Ndc.NdcFile ndcFile = null;
            try
            {
                // strSql is the four-part key filter. strSql2 leaves out unit_id and is used only
                // for the Plus device tables.
                string strSql = " dev_uid = " + chl.DevUid + " and unit_id = " + chl.UnitID + " and chl_id = " + chl.ChlID + " and test_id = " + chl.TestID;
                string strSql2 = " dev_uid = " + chl.DevUid + " and chl_id = " + chl.ChlID + " and test_id = " + chl.TestID;
                string strSql3 = "select * from test where " + strSql + " order by test_id desc limit 1";
                // A matching row in the test table means the test is still current, so deletion is
                // refused.
                DataView dv = Common.MySqlHelper.Execute(strSvrIP, strSql3);
                if (dv.Count > 0)
                {
                    strErrCode = string.Format(Resource1.delCurrTestFailed, chl.ToString(true, false, true));
                    return false;
                }

                // A row in h_bts_step_move with this key refuses deletion. The message names the
                // move target taken from its first row.
                strSql3 = "select * from h_bts_step_move where " + strSql;
                dv = Common.MySqlHelper.Execute(strSvrIP, strSql3);
                if (dv.Count > 0)
                {
                    Channel chlFromTo = new Channel();
                    chlFromTo.DevUid = Sql.ParseUInt32(dv, 0, "move_dev_uid");
                    chlFromTo.UnitID = Sql.ParseByte(dv, 0, "move_unit_id");
                    chlFromTo.ChlID = Sql.ParseInt32(dv, 0, "move_chl_id");
                    chlFromTo.TestID = Sql.ParseUInt32(dv, 0, "move_test_id");
                    chlFromTo.Remark = Sql.ParseStr(dv, 0, "move_time");
                    strErrCode = string.Format(Resource2.delMoveTestFailed, chl.ToString(true, false, true), chlFromTo.ToString(true, false, true));
                    return false;
                }

                // Logged before anything is deleted, so every attempt that gets past the checks is
                // recorded.
                LogFile.LogHit(string.Format("删除历史数据{0}", chl.ToString(true, false, true)));

                string strTestIndex = string.Empty;
                // On split-table servers, this suffix is appended to h_test, h_bts612_chlmap,
                // h_bts613_step, bts_dfdata_finish and the cap_step and h_log_mid tables. On older
                // servers it stays empty, so the base names are used.
                if (ver >= ServerVersion.ver062200000)
                {
                    strTestIndex = CommonMySql.LookForTableName(strSvrIP, chl.DevType, (int)chl.DevID, (int)chl.UnitID, chl.ChlID, chl.TestID);
                    if (string.IsNullOrWhiteSpace(strTestIndex))
                    {
                        return false;
                    }
                }

                // The ndc_path column of the history row locates the data files deleted next.
                strSql3 = "select * from h_test" + strTestIndex + " where " + strSql;
                dv = MySqlHelper.Execute(strSvrIP, strSql3);
                if (dv.Count <= 0)
                {
                    strErrCode = string.Format(Resource1.selectFromHTestFailed, chl.ToString(true, false, true));
                    return false;
                }
                ndcFile = new Common.Ndc.NdcFile();
                ndcFile.FilePathMain = Sql.ParseStr(dv, 0, "ndc_path");

                // The files are deleted before any database row. File.Delete does not throw for an
                // absent file, but any other IO failure jumps to the catch and leaves every row in
                // place.
                if (File.Exists(ndcFile.FullFilePathMain))
                {
                    ndcFile.OpenFile(true, false);
                    ndcFile.CloseFile();

                    File.Delete(ndcFile.FullFilePathLog);
                    LogFile.LogDebug(string.Format("删除文件{0}", ndcFile.FullFilePathLog));
                    File.Delete(ndcFile.FullFilePathMain);
                    LogFile.LogDebug(string.Format("删除文件{0}", ndcFile.FullFilePathMain));

                    if (File.Exists(ndcFile.FullFilePathAuxIndex))
                    {
                        File.Delete(ndcFile.FullFilePathAuxIndex);
                        LogFile.LogDebug(string.Format("删除文件{0}", ndcFile.FullFilePathAuxIndex));
                    }
                    foreach (var it in ndcFile.DicFullPathAux)
                    {
                        File.Delete(it.Value);
                        LogFile.LogDebug(string.Format("删除文件{0}", it.Value));
                    }
                }
                // The .7z archive sits next to the main file with the same base name. It is
                // checked even when the main file is absent.
                string strFilePath = Path.GetDirectoryName(ndcFile.FullFilePathMain) + @"\" + Path.GetFileNameWithoutExtension(ndcFile.FullFilePathMain) + ".7z";
                if (File.Exists(strFilePath))
                {
                    File.Delete(strFilePath);
                    LogFile.LogDebug(string.Format("删除文件{0}", strFilePath));
                }

                // These per-test tables are cleared only on servers older than ver062200000.
                if (ver < ServerVersion.ver062200000)
                {
                    strSql3 = "delete from h_version where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from h_version_xwj where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from remark where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from barcode_history where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    // h_comb_zwj_map is matched on dev_type, dev_id_real, unit_id_real,
                    // chl_id_real and test_id rather than on the usual key.
                    strSql3 = "delete from h_comb_zwj_map where dev_type = " + ((byte)chl.DevType) + " and dev_id_real = " + chl.DevID + " and unit_id_real = " + chl.UnitID + " and chl_id_real = " + chl.ChlID + " and test_id = " + chl.TestID;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from test_note where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                }

                strSql3 = "delete from bts_step_modify where " + strSql;
                MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                // Removes the move rows in which this test is the target, matched on the move_
                // columns.
                strSql3 = "delete from h_bts_step_move where move_dev_uid = " + chl.DevUid + " and move_unit_id = " + chl.UnitID + " and move_chl_id = " + chl.ChlID + " and move_test_id = " + chl.TestID;
                MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                strSql3 = "delete from h_bts612_chlmap" + strTestIndex + " where dev_uid = " + chl.DevUid + " and unit_id = " + chl.UnitID + " and chl_map_id = " + chl.ChlID + " and test_id = " + chl.TestID;
                MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);

                // The step table is cleared only for 4SNormal device types.
                if (chl.DevType.Is4SNormal())
                {
                    strSql3 = "delete from h_bts613_step" + strTestIndex + " where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                }

                strSql3 = "delete from h_multichl where " + strSql;
                MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);

                strSql3 = "delete from bts_dfdata_finish" + strTestIndex + " where " + strSql;
                MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                // The capacity and log tables depend on the device type: Plus types use the 85
                // tables with the filter that leaves out unit_id, types at or above DCIR use the
                // 83 tables, and all others use the base tables. IsPlus is checked first, so a
                // Plus type at or above DCIR still takes the 85 branch.
                if (chl.DevType.IsPlus())
                {
                    strSql3 = "delete from cap_step85" + strTestIndex + " where " + strSql2;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from cap_plat85 where " + strSql2;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from h_log_mid85" + strTestIndex + " where " + strSql2;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                }
                else if (chl.DevType >= DevType.DCIR)
                {
                    strSql3 = "delete from cap_step83" + strTestIndex + " where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from cap_plat83 where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from h_log_mid83" + strTestIndex + " where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                }
                else
                {
                    strSql3 = "delete from cap_step" + strTestIndex + " where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from cap_plat where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                    strSql3 = "delete from h_log_mid" + strTestIndex + " where " + strSql;
                    MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);
                }

                // The history row goes last. If an earlier step throws, the row stays, and a later
                // run over the same range selects the record again.
                strSql3 = "delete from h_test" + strTestIndex + " where " + strSql;
                MySqlHelper.ExecuteNonQuery(strSvrIP, strSql3);

                return true;
            }
            catch (System.Exception ex)
            {
                // The exception message goes into strErrCode, and the method falls through to
                // return false.
                strErrCode = string.Format(Resource2.delTestFailed, chl.ToString(true, false, true), ex.Message);
            }
            finally
            {
                if (null != ndcFile)
                {
                    // Closes the NDC file on every exit path once it has been created, including
                    // after the close above.
                    ndcFile.CloseFile();
                }
            }
            return false;
        }

        private void DeleteDfTable()
        {
            try
            {
                // Lists the tables in schema bts63 whose names match 'data_%'. Each one goes to
                // DeleteSingleDfTable, which decides whether to drop it.
                string strSql = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = 'bts63' AND TABLE_NAME LIKE 'data_%'";
                DataView dv = MySqlHelper.Execute(_svrIP, strSql);
                for (int i = 0; i < dv.Count; i++)
                {
                    string strTableName = Sql.ParseStr(dv, i, "TABLE_NAME");
                    this.DeleteSingleDfTable(strTableName);
                }
            }
            catch (System.Exception ex)
            {
                // A failure in the listing query is only logged, and the run continues with the
                // folder cleanup.
                LogFile.LogErr(ex.ToString());
            }
            finally
            {
            }
        }

        private void DeleteSingleDfTable(string strMainTable)
        {
            try
            {
                // strTableValue escapes backslashes and single quotes for use inside quoted
                // literals. strTableIdent doubles backticks for use as an identifier. A null name
                // becomes empty in both.
                string strTableValue = (strMainTable ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");
                string strTableIdent = (strMainTable ?? string.Empty).Replace("`", "``");
                string strSql;
                List<string> lstStrAllTableName = new List<string>();
                // Builds the same list of history tables as RunDelThread, for the reference checks
                // below.
                if (CommonMySql.GetSvrVersion(_svrIP) >= ServerVersion.ver062200000)
                {
                    List<string> lstAllTableName = CommonMySql.GetAllTableName(_svrIP);
                    foreach (var itAllTableName in lstAllTableName)
                    {
                        lstStrAllTableName.Add("h_test" + itAllTableName);
                    }
                }
                else
                {
                    lstStrAllTableName.Add("h_test");
                }
                for (int index = 0; index < lstStrAllTableName.Count; index++)
                {
                    // 检查 h_test 表中主数据表是否还有数据
                    strSql = "SELECT * FROM " + lstStrAllTableName[index] + " where main_first_table='" + strTableValue + "' limit 0,1";
                    // Any one of the four checks below that finds a row returns without dropping,
                    // so a table is dropped only when no history table passes any check.
                    if (MySqlHelper.Execute(_svrIP, strSql).Count > 0)
                    {
                        LogFile.LogHit(string.Format("主数据表{0}还有数据在h_test表，不能删除", strMainTable));
                        return;
                    }

                    // 检查 h_test 表中辅助数据表是否还有数据
                    strSql = "SELECT * FROM " + lstStrAllTableName[index] + " where main_second_table='" + strTableValue + "' limit 0,1";
                    if (MySqlHelper.Execute(_svrIP, strSql).Count > 0)
                    {
                        LogFile.LogHit(string.Format("辅助数据表{0}还有数据在h_test表，不能删除", strMainTable));
                        return;
                    }

                    // 检查device表的数据表是否为最后一个
                    strSql = "SELECT * FROM device where main_first_table='" + strTableValue + "' limit 0,1";
                    // This check does not depend on the history table, so it repeats with the same
                    // result for each table in the list.
                    if (MySqlHelper.Execute(_svrIP, strSql).Count > 0)
                    {
                        LogFile.LogHit(string.Format("数据表{0}为该设备最后一张表，不能删除", strMainTable));
                        return;
                    }

                    // 检查是否有迁移导致仍有数据存储在该表中
                    strSql = "SELECT m.first_test_index FROM h_bts_step_move AS m," + lstStrAllTableName[index] + " AS t " +
                        " WHERE t.main_first_table = '" + strTableValue + "' AND m.test_id = t.test_id AND m.dev_uid = t.dev_uid AND m.unit_id = t.unit_id AND m.chl_id = t.chl_id " +
                        " group by first_test_index;";
                    // Joins the move records to tests in this table. Any match keeps the table.
                    if (MySqlHelper.Execute(_svrIP, strSql).Count > 0)
                    {
                        LogFile.LogHit(string.Format("数据表{0}中有测试被迁移，并且迁移后的测试未完成，不能删除", strMainTable));
                        return;
                    }
                }

                // The data table is dropped first, then its aux_ twin. If the first drop throws,
                // the second is not tried.
                strSql = "drop table `" + strTableIdent + "`";
                MySqlHelper.ExecuteNonQuery(_svrIP, strSql);
                LogFile.LogHit(string.Format("删除表{0}", strMainTable));
                strSql = "drop table `aux_" + strTableIdent + "`";
                MySqlHelper.ExecuteNonQuery(_svrIP, strSql);
                LogFile.LogHit(string.Format("删除表{0}aux_", strMainTable));
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            finally
            {
            }
        }

        private void DelEmptyNdcDirAnd7z(DateTime dtFrom, DateTime dtTo)
        {
            // The NDC root is the NdcFile folder one level above the BtsServer service's install
            // path. If that path cannot be found, nothing is done.
            string strServicePath = Common.BTS.GetWindowsServiceInstallPath(@"BtsServer");
            if (string.IsNullOrWhiteSpace(strServicePath))
            {
                return;
            }

            string strNdcFilePath = strServicePath + @"\..\NdcFile";
            DirectoryInfo dr = new DirectoryInfo(strNdcFilePath);
            if (!dr.Exists)
            {
                LogFile.LogErr(string.Format("NDC目录{0}不存在", strNdcFilePath));
                return;
            }

            // Only the direct subfolders and the top-level .7z files are examined.
            foreach (var itSubDr in dr.GetDirectories())
            {
                DeleteSingleNdcDir(itSubDr, dtFrom, dtTo);
            }

            foreach (var itSubFile in dr.GetFiles("*.7z"))
            {
                Delete7zFile(itSubFile, dtFrom, dtTo);
            }
        }

        private void DeleteSingleNdcDir(DirectoryInfo dr, DateTime dtFrom, DateTime dtTo)
        {
            try
            {
                // The first eight characters are read as yyyyMMdd. A name that cannot be read
                // gives DateTime.MaxValue, which is later than dtTo, so such folders are skipped
                // as out of range.
                DateTime dtSince = GetNdcDirCreateDate(dr.Name);
                if (dtSince < dtFrom || dtSince > dtTo)
                {
                    LogFile.LogHit(string.Format("文件夹{0}不在删除时间范围内", dr.FullName));
                    return;
                }

                // This is true when dtSince is today's date or any later date.
                if (dtSince >= System.DateTime.Now.Date)
                {
                    LogFile.LogHit(string.Format("文件夹{0}为当天文件夹，不能删除", dr.FullName));
                    return;
                }

                // The marker must occur after position 0, which any name starting with the eight
                // date digits satisfies. A matching folder is deleted with everything in it. Any
                // other folder is deleted only when it is empty.
                if (dr.Name.IndexOf("NoTestInfoData") > 0)
                {
                    Directory.Delete(dr.FullName, true);
                    LogFile.LogHit(string.Format("删除文件夹:{0}", dr.FullName));
                }
                else
                {
                    if (dr.GetFiles().Count() == 0 && dr.GetDirectories().Count() == 0)
                    {
                        Directory.Delete(dr.FullName);
                        LogFile.LogHit(string.Format("删除文件夹:{0}", dr.FullName));
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void Delete7zFile(FileInfo file, DateTime dtFrom, DateTime dtTo)
        {
            try
            {
                // The name must start with yyyyMMdd. A short name or bad digits throw, the error
                // is logged and the file is kept. Unlike folders, there is no MaxValue fallback.
                int nYear = int.Parse(file.Name.Substring(0, 4));
                int nMonth = int.Parse(file.Name.Substring(4, 2));
                int nDay = int.Parse(file.Name.Substring(6, 2));

                DateTime dtSince = new DateTime(nYear, nMonth, nDay);
                if (dtSince < dtFrom || dtSince > dtTo)
                {
                    LogFile.LogHit(string.Format("压缩文件{0}不在删除时间范围内", file.FullName));
                    return;
                }

                // Today's archives, and any with later dates, are kept even when they fall inside
                // the range.
                if (dtSince >= System.DateTime.Now.Date)
                {
                    LogFile.LogHit(string.Format("压缩文件{0}为当天文件夹，不能删除", file.FullName));
                    return;
                }

                LogFile.LogHit(string.Format("删除压缩文件:{0}", file.FullName));
                File.Delete(file.FullName);
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private DateTime GetNdcDirCreateDate(string strName)
        {
            // Any failure (a short name, non-digits or an impossible date) returns MaxValue, which
            // callers treat as out of range.
            DateTime dtSince = DateTime.MaxValue;
            try
            {
                string strYear = strName.Substring(0, 4);
                string strMonth = strName.Substring(4, 2);
                string strDay = strName.Substring(6, 2);
                int nYear = int.Parse(strYear);
                int nMonth = int.Parse(strMonth);
                int nDay = int.Parse(strDay);

                return new DateTime(nYear, nMonth, nDay);
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return dtSince;
            }
            finally
            {
            }
        }

        private void OnEndDeleteThread()
        {
            try
            {
                // Invoke runs the update on the UI thread that owns the controls and blocks the
                // worker until it finishes.
                Application.Current.Dispatcher.Invoke(
                    new Action(() =>
                    {
                        this.processBar.Visibility = Visibility.Hidden;
                        this.ProcessTextBlock.Visibility = Visibility.Hidden;
                        this.tipTextBlock.Visibility = Visibility.Visible;
                        this.timePickerStart.IsEnabled = true;
                        this.timePickerEnd.IsEnabled = true;
                        this.btnOk.IsEnabled = true;
                        this.btnCancel.Content = Resource.promptCancel;
                    }));
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
            finally
            {
            }
        }

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copying the handler first means an unsubscribe between the null check and the call
            // cannot cause a null call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (null != handler)
            {
                handler(this, eventArgs);
            }
        }

        #endregion
    }
}
