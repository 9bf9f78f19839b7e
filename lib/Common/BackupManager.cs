/*
 * Keeps the list of automatic backup tasks in memory and persists it as JSON. Tasks() loads the
 * list lazily on first use, and every public method touches it only under _lock, so loading and
 * changes are serialized. A test's task is added by AddTask, possibly before its test number is
 * known (0), then stamped by SetTestID and looked up by GetParam. The list is written to disk only
 * when SaveBackupSet is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 各通道测试的自动备份任务: 启动测试时加入, 得到测试号后补上, 保存在配置目录的 BackupSet.json
    /// </summary>
    public static class BackupManager
    {
        private static readonly object _lock = new object();
        private static List<BackupParam> _listTask;

        private static string DefaultPath()
        {
            return Path.Combine(BTS.ConfigDir(), "BackupSet.json");
        }

        private static List<BackupParam> Tasks()
        {
            if (_listTask == null)
            {
                // Assigned before the read so that a failed or missing file leaves an empty list,
                // and the file is not tried again.
                _listTask = new List<BackupParam>();
                try
                {
                    if (File.Exists(DefaultPath()))
                    {
                        // A file holding JSON null deserializes to null, so ?? falls back to an
                        // empty list.
                        _listTask = JsonConvert.DeserializeObject<List<BackupParam>>(File.ReadAllText(DefaultPath())) ?? new List<BackupParam>();
                    }
                }
                catch (Exception ex)
                {
                    LogFile.LogErr(ex.ToString());
                }
            }
            return _listTask;
        }

        private static bool IsChl(BackupParam p, string svrIP, Enum devType, int devID, int unitID, int chlID)
        {
            // Both device types are compared as byte values, so two different enum types match
            // when their numbers agree; Convert.ToByte throws OverflowException for values outside
            // 0 to 255.
            return p.SvrIP == svrIP && (byte)p.DeviceType == Convert.ToByte(devType) && p.DevID == devID && p.UnitID == unitID && p.ChlID == chlID;
        }

        /// <summary>
        /// 通道测试的备份任务加入(替换同一通道同一测试的任务); bIndependent 为独立备份任务
        /// </summary>
        public static void AddTask(BackupParam param, Channel chl, uint testID, bool bIndependent = false)
        {
            // The JSON round trip builds a separate object, so the fields set below do not change
            // the caller's param.
            BackupParam task = JsonConvert.DeserializeObject<BackupParam>(JsonConvert.SerializeObject(param));
            task.SvrIP = chl.SvrIP;
            task.DeviceType = chl.DevType;
            task.DevID = chl.DevID;
            task.UnitID = chl.UnitID;
            task.ChlID = chl.ChlID;
            task.TestID = testID;
            task.Independent = bIndependent;
            lock (_lock)
            {
                // Removing before adding keeps one task per channel, test number and independence
                // flag. For example, two AddTask calls for the same channel with testID 0 leave
                // only the second task, while an independent and a non-independent task can
                // coexist.
                Tasks().RemoveAll(p => IsChl(p, task.SvrIP, task.DeviceType, task.DevID, task.UnitID, task.ChlID) && p.TestID == testID && p.Independent == bIndependent);
                Tasks().Add(task);
            }
        }

        /// <summary>
        /// 启动时还没有测试号(0)的任务得到测试号
        /// </summary>
        public static void SetTestID(string svrIP, Enum devType, int devID, int unitID, int chlID, uint testID)
        {
            lock (_lock)
            {
                // Stamps every matching task still at 0, independent ones included; a later call
                // with another number finds none at 0 and changes nothing.
                foreach (BackupParam p in Tasks().Where(p => IsChl(p, svrIP, devType, devID, unitID, chlID) && p.TestID == 0))
                {
                    p.TestID = testID;
                }
            }
        }

        /// <summary>
        /// 通道测试的备份任务(非独立的), 没有时为 null
        /// </summary>
        public static BackupParam GetParam(string svrIP, Enum devType, int devID, int unitID, int chlID, uint testID)
        {
            lock (_lock)
            {
                // Returns the stored object itself, so changes to it show up in what SaveBackupSet
                // writes.
                return Tasks().FirstOrDefault(p => IsChl(p, svrIP, devType, devID, unitID, chlID) && p.TestID == testID && !p.Independent);
            }
        }

        /// <summary>
        /// 全部备份任务的副本
        /// </summary>
        public static List<BackupParam> GetTasks()
        {
            lock (_lock)
            {
                // ToList copies the list so callers can iterate outside the lock; the BackupParam
                // objects are still shared.
                return Tasks().ToList();
            }
        }

        /// <summary>
        /// 保存备份任务; path 为空时存到配置目录的 BackupSet.json
        /// </summary>
        public static void SaveBackupSet(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                path = DefaultPath();
            }
            lock (_lock)
            {
                // Errors from creating the folder or writing the file are not caught and reach the
                // caller, unlike load errors in Tasks().
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonConvert.SerializeObject(Tasks(), Formatting.Indented));
            }
        }
    }
}
