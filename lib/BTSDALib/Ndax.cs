/*
 * Opens data files for viewing and removes what they leave behind. An .ndax is unzipped to its own
 * temporary folder, and that folder's path is stored against the returned file object, so
 * CloseFile can later close the file and delete exactly that folder. A plain .ndc opens in place
 * and has no folder to remove. Callers must pass each opened file back to CloseFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BTSDALib.Commons;
using Common;
using Common.Nda;
using Common.Ndc;

namespace BTSDALib
{
    /// <summary>
    /// 打开数据文件: .ndax 为 zip(data.ndc 及其工步/日志/辅助文件, TestInfo.xml, Step.xml), 解到程序目录 NdaData\tmp 下的
    /// 临时目录(每次打开一个)后按 NDC 打开, 关闭时删除; .ndc 直接打开
    /// </summary>
    public class Ndax
    {
        /// <summary>
        /// Keyed by the opened file object and locked on every access, since files may be opened
        /// and closed from different threads.
        /// </summary>
        static readonly Dictionary<IBTSFile, string> _dicTmpDir = new Dictionary<IBTSFile, string>();

        public static IBTSFile OpenFile(string path, Action<int> progress, ref string msg)
        {
            string dir = null;
            try
            {
                string mainPath = path;
                // The extension test ignores case, so .NDAX is unzipped too; any other extension
                // is opened directly as NDC.
                if (Path.GetExtension(path).ToLower() == ".ndax")
                {
                    dir = Path.Combine(BTS.ExePath(), "NdaData", "tmp", Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(dir);
                    ZipHelper.UnZip(path, dir);
                    // Progress is 50 after unzipping and 100 once the file is open; a plain .ndc
                    // reports only 100.
                    progress?.Invoke(50);
                    mainPath = Path.Combine(dir, "data.ndc");
                }
                var ndc = new NdcFile();
                ndc.FilePathMain = mainPath;
                // Registered before opening so that the failure path below can find and delete the
                // folder through CloseFile.
                if (dir != null)
                {
                    lock (_dicTmpDir)
                    {
                        _dicTmpDir[ndc] = dir;
                    }
                }
                if (!ndc.OpenFile(true))
                {
                    msg = $"{path}";
                    CloseFile(path, ndc);
                    return null;
                }
                progress?.Invoke(100);
                return ndc;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogFile.LogErr($"打开文件{path}失败 {ex}");
                if (dir != null && Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
                return null;
            }
        }

        public static void CloseFile(string path, IBTSFile file)
        {
            (file as NdcFile)?.CloseFile();
            string dir = null;
            lock (_dicTmpDir)
            {
                if (file != null && _dicTmpDir.TryGetValue(file, out dir))
                {
                    // Removed so that a second CloseFile on the same object finds nothing and
                    // deletes nothing.
                    _dicTmpDir.Remove(file);
                }
            }
            try
            {
                if (dir != null && Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"删除临时目录{dir}失败 {ex.Message}");
            }
        }
    }
}
