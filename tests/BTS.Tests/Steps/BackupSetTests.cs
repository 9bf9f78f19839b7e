/*
 * Shows a hand-built BackupParam in BackupSet and applies it, then shows and applies the saved
 * result again, requiring identical JSON. The first save must also create the backup directory.
 * The finally block writes the old dir1 back to BTS.ini and deletes the directory, so a failed
 * assert leaves neither behind.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Newtonsoft.Json;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    public class BackupSetTests
    {
        /// <summary>
        /// 备份设置显示(Set)再保存(OnApply), 保存的设置再显示并保存一次不变; 备份目录成为最近使用目录 dir1
        /// </summary>
        [DisplayFact]
        public void SavedBackupSettingsReadBackUnchanged()
        {
            SysConfigParam sysConfig = new SysConfigParam();
            sysConfig.Init();
            string dir = Path.Combine(Path.GetTempPath(), "BackupSetTests");
            // Read before the window runs, so the user's value can be restored afterwards.
            string oldDir1 = IniFile.ReadDocuments("BTS.ini", "Backup", "dir1", "");

            BackupParam param = new BackupParam();
            param.BackupDir = dir;
            param.FileNameTypee = BackupParam.FileNameType.Custom;
            param.CustomFileName = "cell";
            param.SelectCustomFileNameType = new List<SystemSet.CustomFileNameType> { SystemSet.CustomFileNameType.Barcode };
            param.FileTypee = BackupParam.FileType.Csv;
            // OnTime and Free are combined flags; completion backup is left out on purpose.
            param.BackupTypee = BackupParam.BackupType.OnTime | BackupParam.BackupType.Free;
            param.OnTimeInterval = 90;
            param.FixedTime = 7;
            param.CreateDirByDate = true;
            param.AddTimeWhenRepeat = true;

            BackupParam saved;
            // The window is disposed before the checks; only the BackupParam taken from it is used
            // afterwards.
            using (BackupSet wnd = new BackupSet(sysConfig))
            {
                wnd.Set(param);
                Assert.True(wnd.OnApply());
                saved = wnd.BackupParam;
            }
            try
            {
                Assert.True(Directory.Exists(dir));
                Assert.Equal(dir, IniFile.ReadDocuments("BTS.ini", "Backup", "dir1", ""));
                Assert.Equal(BackupParam.FileNameType.Custom, saved.FileNameTypee);
                Assert.Equal(BackupParam.FileType.Csv, saved.FileTypee);
                // 完成时备份没有勾选: 读回后保存时不加上
                Assert.Equal(BackupParam.BackupType.OnTime | BackupParam.BackupType.Free, saved.BackupTypee);
                Assert.Equal(90, saved.OnTimeInterval);
                // 重名加时间的选项读回后保存不变
                Assert.True(saved.AddTimeWhenRepeat);
                // 定点备份没有勾选: 钟点保持原来的
                Assert.Equal(7u, saved.FixedTime);

                using (BackupSet wnd = new BackupSet(sysConfig))
                {
                    wnd.Set(saved);
                    Assert.True(wnd.OnApply());
                    // Comparing serialised JSON covers every property at once, not only the ones
                    // asserted above.
                    Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(wnd.BackupParam));
                }
            }
            finally
            {
                IniFile.WriteDocuments("BTS.ini", "Backup", "dir1", oldDir1);
                // The recursive delete also removes anything OnApply created inside the directory.
                Directory.Delete(dir, true);
            }
        }
    }
}
