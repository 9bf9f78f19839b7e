/*
 * A WPF view model for the platform configuration window that holds seven section objects, each of
 * which reads from and writes back to the shared system configuration. Saving snapshots the
 * current system unit and has every section write into RuntimeData.SysConfig. It then persists
 * through SysconfigInit, raises the config-changed and unit-changed events, and closes the window
 * with an OK result. The section setters notify both the replaced property and SaveConfigCmd. The
 * init, save and check helpers visit the sections in the same fixed order.
 */
using Common;
using System;
using System.ComponentModel;
using System.Windows.Input;
using JalraVel.Views;
using System.Windows;
using WpfCommon;
using Infrastructure.Core;

namespace JalraVel.ViewModels
{
    /// <summary>
    /// Implements INotifyPropertyChanged so bindings refresh when a whole section object is
    /// replaced; edits made inside a section are not raised by this class.
    /// </summary>
    public class WinConfigPlatformViewModel: INotifyPropertyChanged
    {
        /// <summary>
        /// Keeps the event's backing delegate out of serialization, so subscribers are not
        /// serialized along with the view model.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public ChannelConfigModel ChannelConfigModel
        {
            get
            {
                return _channelConfigModel; 
            }

            set
            {
                // The static object.Equals returns early when the same instance, or one equal
                // under the type's Equals, is assigned, so no notifications fire.
                if (Equals(_channelConfigModel, value))
                {
                    return; 
                }

                _channelConfigModel = value; 
                // Raising SaveConfigCmd makes bindings read the getter again and receive a freshly
                // built RelayCommand.
                RaisePropertyChanged(nameof(SaveConfigCmd));
                RaisePropertyChanged(nameof(ChannelConfigModel));
            }
        }
        /// <summary>
        /// Each section starts as a default instance, so the getters never return null unless a
        /// setter assigns null.
        /// </summary>
        private ChannelConfigModel _channelConfigModel = new ChannelConfigModel();

        public BaseConfigModel BaseConfigModel
        {
            get
            {
                return _baseConfigModel; 
            }

            set
            {
                if (Equals(_baseConfigModel, value))
                {
                    return; 
                }

                _baseConfigModel = value; 
                RaisePropertyChanged(nameof(SaveConfigCmd));
                RaisePropertyChanged(nameof(BaseConfigModel));
            }
        }
        private BaseConfigModel _baseConfigModel = new BaseConfigModel();

        public DataGettingConfigModel DataGettingConfigModel
        {
            get
            {
                return _dataGettingConfigModel; 
            }

            set
            {
                if (Equals(_dataGettingConfigModel, value))
                {
                    return; 
                }

                _dataGettingConfigModel = value; 
                RaisePropertyChanged(nameof(SaveConfigCmd));
                RaisePropertyChanged(nameof(DataGettingConfigModel));
            }
        }
        private DataGettingConfigModel _dataGettingConfigModel = new DataGettingConfigModel();

        public DisplayConfigModel DisplayConfigModel
        {
            get
            {
                return _displayConfigModel; 
            }

            set
            {
                if (Equals(_displayConfigModel, value))
                {
                    return; 
                }

                _displayConfigModel = value; 
                RaisePropertyChanged(nameof(SaveConfigCmd));
                RaisePropertyChanged(nameof(DisplayConfigModel));
            }
        }
        private DisplayConfigModel _displayConfigModel = new DisplayConfigModel();

        public StepConfigModel StepConfigModel
        {
            get
            {
                return _stepConfigModel; 
            }

            set
            {
                if (Equals(_stepConfigModel, value))
                {
                    return; 
                }

                _stepConfigModel = value; 
                RaisePropertyChanged(nameof(SaveConfigCmd));
                RaisePropertyChanged(nameof(StepConfigModel));
            }
        }
        private StepConfigModel _stepConfigModel = new StepConfigModel();

        public SysUnitConfigModel SysUnitConfigModel
        {
            get
            {
                return _sysUnitConfigModel; 
            }

            set
            {
                if (Equals(_sysUnitConfigModel, value))
                {
                    return; 
                }

                _sysUnitConfigModel = value; 
                RaisePropertyChanged(nameof(SaveConfigCmd));
                RaisePropertyChanged(nameof(SysUnitConfigModel));
            }
        }
        private SysUnitConfigModel _sysUnitConfigModel = new SysUnitConfigModel();

        /// <summary>
        /// Unlike the other six sections, this one takes part in init and save but is not checked
        /// by SaveApply.
        /// </summary>
        public UcDAToolConfigViewModel DAToolConfig
        {
            get
            {
                return _DAToolConfig; 
            }

            set
            {
                if (Equals(_DAToolConfig, value))
                {
                    return; 
                }

                _DAToolConfig = value; 
                RaisePropertyChanged(nameof(SaveConfigCmd));
                RaisePropertyChanged(nameof(DAToolConfig));
            }
        }
        private UcDAToolConfigViewModel _DAToolConfig = new UcDAToolConfigViewModel();

        public ICommand SaveConfigCmd
        {
            get
            {
                // A new RelayCommand is built on every read, with null as its second argument; a
                // binding keeps the instance it got until PropertyChanged is raised for this name.
                return new RelayCommand(SaveConfig, null);
            }
        }

        public ICommand ImportConfigCmd
        {
            get
            {
                return new RelayCommand(ImportConfig, null);
            }
        }

        public ICommand ExportConfigCmd
        {
            get
            {
                return new RelayCommand(ExportConfig, null);
            }
        }
        private void SaveConfig()
        {
            try
            {
                // The unit is cloned before any section writes, so SysUnitChangedEvent handlers
                // receive the unit as it was before this save.
                var oldSystemUnit = RuntimeData.SysConfig.SysUnit.Clone();

                SaveNewestSystemConfig(RuntimeData.SysConfig);

                // This runs only after all sections have written into the shared object; if any
                // section throws, persisting and both events are skipped.
                SysconfigInit.SaveConfig();

                // Both events fire only after the configuration has been persisted, and the
                // null-conditional calls do nothing when there are no subscribers.
                RuntimeData.SysConfigChangedEvent?.Invoke();
                RuntimeData.SysUnitChangedEvent?.Invoke(oldSystemUnit);

                // Result is set before Close, so code that reads it after the window closes sees
                // OK.
                WinConfigPlatform.Instance.Result = MessageBoxResult.OK;
                WinConfigPlatform.Instance.Close();
            }
            catch (Exception ex)
            {
                // Logs the full exception text; the window stays open and Result is not set to OK.
                LogFile.LogErr(ex.ToString());
            }
        }
        private void ImportConfig()
        { }
        private void ExportConfig()
        { }

        /// <summary>
        /// Every section writes into the same sysConfig object in a fixed order: Base first,
        /// DAToolConfig last.
        /// </summary>
        private void SaveNewestSystemConfig(SysConfigParam sysConfig)
        {
            BaseConfigModel.SaveToSystemSetting(sysConfig);

            ChannelConfigModel.SaveToSystemSetting(sysConfig);

            DataGettingConfigModel.SaveToSystemSetting(sysConfig);

            DisplayConfigModel.SaveToSystemSetting(sysConfig);

            StepConfigModel.SaveToSystemSetting(sysConfig);

            SysUnitConfigModel.SaveToSystemSetting(sysConfig);

            DAToolConfig.SaveToSystemSetting(sysConfig);
        }

        /// <summary>
        /// Fills each section from sysConfig in the same order that SaveNewestSystemConfig writes
        /// them back.
        /// </summary>
        private void InitSystemConfigView(SysConfigParam sysConfig)
        {
            BaseConfigModel.Init(sysConfig);

            ChannelConfigModel.Init(sysConfig);

            DataGettingConfigModel.Init(sysConfig);

            DisplayConfigModel.Init(sysConfig);

            StepConfigModel.Init(sysConfig);

            SysUnitConfigModel.Init(sysConfig);

            DAToolConfig.Init(sysConfig);
        }

        /// <summary>
        /// Checks six sections in order and stops at the first that returns false, so the SaveApply
        /// of any later section is not called; it returns true only when all six pass.
        /// </summary>
        private bool SaveApply()
        {
            if (!BaseConfigModel.SaveApply())
            {
                return false;
            }

            if (!ChannelConfigModel.SaveApply())
            {
                return false;
            }

            if (!DataGettingConfigModel.SaveApply())
            {
                return false;
            }

            if (!DisplayConfigModel.SaveApply())
            {
                return false;
            }

            if (!StepConfigModel.SaveApply())
            {
                return false;
            }

            if (!SysUnitConfigModel.SaveApply())
            {
                return false;
            }

            return true;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional invoke makes raising a no-op when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
