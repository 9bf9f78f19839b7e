/*
 * Reads the backup tasks of finished tests from BackupSetHis.json, so a historical start can find
 * its backup settings. Unlike BackupManager, it keeps no cache and no lock: every call reads and
 * parses the file again, and nothing here writes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 已结束测试的备份任务, 保存在配置目录的 BackupSetHis.json; 历史启动时按原测试找其备份参数
    /// </summary>
    public static class BackupManagerHis
    {
        /// <summary>
        /// 已结束的备份任务
        /// </summary>
        public static List<BackupParam> GetTasks()
        {
            string path = Path.Combine(BTS.ConfigDir(), "BackupSetHis.json");
            try
            {
                // A missing file, a JSON null, or a read or parse error all give an empty list,
                // never null.
                return File.Exists(path) ? JsonConvert.DeserializeObject<List<BackupParam>>(File.ReadAllText(path)) ?? new List<BackupParam>() : new List<BackupParam>();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return new List<BackupParam>();
            }
        }

        /// <summary>
        /// 通道历史测试的备份任务(非独立的), 没有时为 null
        /// </summary>
        public static BackupParam GetParam(string svrIP, Enum devType, int devID, int unitID, int chlID, uint testID)
        {
            try
            {
                // Matches the same way as BackupManager.IsChl plus a non-independent check; the
                // catch turns an error such as a device type too large for Convert.ToByte into
                // null.
                return GetTasks().FirstOrDefault(p => p.SvrIP == svrIP && (byte)p.DeviceType == Convert.ToByte(devType) && p.DevID == devID
                    && p.UnitID == unitID && p.ChlID == chlID && p.TestID == testID && !p.Independent);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }
    }
}
