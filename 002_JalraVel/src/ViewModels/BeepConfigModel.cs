/*
 * Backs an alarm-sound settings form with two tables built from the system config. One table maps
 * alarm levels to sound files. The other lists each device log code with its description, fire
 * rating, beep level and an enabled checkbox. Init clears and rebuilds both tables from sysConfig
 * and DevLog's log dictionary. The play and remove commands act on level rows. SaveToSystemSetting
 * turns the tables back into the level-to-file dictionary and a list of muted codes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Resource;
using Infrastructure.Core;
using WpfCommon;
using WpfCommon.Models.Config;
using WpfControl.Utils;
using Convert = System.Convert;

namespace JalraVel.ViewModels
{
    public class BeepConfigModel : ConfigModelBase
    {
        public BeepConfigModel()
        {
            this.Init(RuntimeData.SysConfig);
        }

        private bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
            }
        }


        private BeepWarningType _warningType;
        public BeepWarningType WarningType
        {
            get { return _warningType; }
            set
            {
                _warningType = value;
            }
        }

        /// <summary>
        /// The same collection instance is handed to every detail row, so adding or removing a
        /// level here shows up in all detail rows at once.
        /// </summary>
        public ObservableCollection<DataGridBeepLevelModel> BeepLevelList { get; set; } =
            new ObservableCollection<DataGridBeepLevelModel>();

        public List<DataGridBeepDetailModel> BeepDetailList { get; set; } =
            new List<DataGridBeepDetailModel>();

        /// <summary>
        /// Each read builds a new command. The checks run in order: beeping disabled shows a
        /// message and stops, a null row is ignored, then the file path is checked before playing.
        /// </summary>
        public ICommand PlayCmd
        {
            get
            {
                return new RelayCommand<DataGridBeepLevelModel>(
                    model =>
                    {
                        if (!IsEnabled)
                        {
                            MessageBoxEx.Show(Resource.BeepNotOpen, Resource.tip);
                            return;
                        }
                        if (model==null)
                        {
                            return;
                        }
                        // CheckPath shows its own message on failure, so no extra feedback is
                        // needed here.
                        if (CheckPath(model.BeepFile))
                        {
                            common.CommonAlarmVoice.Instance.SetAlarm(true, model.BeepFile);
                        }
                    });
            }
        }

        public ICommand RemoveCmd
        {
            get
            {
                return new RelayCommand<DataGridBeepLevelModel>(
                    model =>
                    {
                        if (model!=null)
                        {
                            // This only edits the in-memory table. sysConfig.dicgradePath changes
                            // only when SaveToSystemSetting runs.
                            BeepLevelList.Remove(model);
                        }
                    });
            }
        }
        /// <summary>
        /// Returns true only for a non-blank path that names an existing file. On either failure it
        /// shows a message box before returning false.
        /// </summary>
        private bool CheckPath(string strpath)
        {
            if (string.IsNullOrWhiteSpace(strpath))
            {
                MessageBoxEx.Show(Resource.PathNotEmpty, Resource.tip);
                return false;
            }

            if (!File.Exists(strpath))
            {
                MessageBoxEx.Show(Resource.pathNotExist, Resource.tip);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Rebuilds the level and detail rows; the window calls this each time it is shown.
        /// </summary>
        public override void Init(SysConfigParam sysConfig)
        {
            // Clearing first keeps repeated Init calls from piling up duplicate rows.
            BeepLevelList.Clear();
            BeepDetailList.Clear();
            this.IsEnabled = sysConfig.IsBeep;
            var alarmType = sysConfig.AlarmType;
            // Numbers 0 to 3 map to the four warning types, and any other number falls back to
            // StopWithCurrentUnExecute. Saving writes (int)WarningType back rather than reversing
            // this table.
            switch (alarmType)
            {
                case 0:
                    this.WarningType = BeepWarningType.StopWithCurrentUnExecute;
                    break;
                case 1:
                    this.WarningType = BeepWarningType.StopWithAllUnExecute;
                    break;
                case 2:
                    this.WarningType = BeepWarningType.StopWithAllExecute;
                    break;
                case 3:
                    this.WarningType = BeepWarningType.NoStop;
                    break;
                default:
                    this.WarningType = BeepWarningType.StopWithCurrentUnExecute;
                    break;
            }


            // One level row is added per dictionary entry, in the dictionary's enumeration order.
            foreach (var kv in sysConfig.dicgradePath)
            {
                var model = new DataGridBeepLevelModel();
                model.BeepLevel = kv.Key;
                model.BeepFile = kv.Value;
                BeepLevelList.Add(model);
            }

            foreach (var kv in DevLog.GetInstance().DicLogs)
            {
                var detail = new DataGridBeepDetailModel();
                detail.BeepLevelList = this.BeepLevelList;
                // Codes are shown as three uppercase hex digits: log code 26 becomes "01A", and
                // Convert.ToInt32("01A", 16) turns it back into 26 further down.
                detail.Code = kv.Value.LogCode.ToString("X3");
                if (sysConfig.Language==SysConfigParam.Language_Tpye.Chinese)
                {
                    detail.Description = $"{kv.Value.PrtCh}";
                }
                else if (sysConfig.Language==SysConfigParam.Language_Tpye.ChineseTraditional)
                {
                    detail.Description = $"{kv.Value.PrtChTW}";

                }
                else
                {
                    detail.Description = $"{kv.Value.PrtEn}";
                }
                // Log codes with no entry in dicLogGrade_voice show beep level 0.
                detail.BeepLevel = sysConfig.dicLogGrade_voice.ContainsKey(kv.Value.LogCode) ? sysConfig.dicLogGrade_voice[kv.Value.LogCode] : 0;
                detail.FireLevel = kv.Value.FireRating;
                // ListPrtCode holds muted codes, so a code in it loads unchecked and every other
                // code loads checked.
                if (sysConfig.ListPrtCode.Contains(Convert.ToInt32(detail.Code, 16)))
                {
                    detail.IsChecked = false;
                }
                else
                {
                    detail.IsChecked = true;
                }
                this.BeepDetailList.Add(detail);
            }
        }


        /// <summary>
        /// Writes the three settings in order inside one try block. Failures are logged, not
        /// rethrown.
        /// </summary>
        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            try
            {
                sysConfig.IsBeep = IsEnabled;
                sysConfig.AlarmType = (int)WarningType;
                // ToDictionary throws if two rows share a BeepLevel. The catch then logs it, with
                // IsBeep and AlarmType already saved but dicgradePath and ListPrtCode unchanged.
                sysConfig.dicgradePath = BeepLevelList.ToDictionary(item => item.BeepLevel, item => item.BeepFile);

                //禁止发声
                List<int> Deny = new List<int>();
                // The muted list is rebuilt from scratch: each unchecked row's hex code is parsed
                // back to an integer, and checked rows are left out.
                foreach (DataGridBeepDetailModel item in this.BeepDetailList)
                {
                    if (!item.IsChecked)
                    Deny.Add(Convert.ToInt32(item.Code, 16));
                }
                sysConfig.ListPrtCode = Deny;
            }
            catch (Exception ex)
            {
                LogFile.LogErr("UpdateSysConfig()异常:" + ex.ToString());
            }

        }
    }
}
