/*
 * Backs a settings page with two editable grids: one lists the channel right-click menu entries,
 * each with a show checkbox and a hotkey, and the other lists channel status colours with fore and
 * back brushes and a show flag. Init copies the shared system settings into fresh row lists. Grid
 * edits change only those rows until SaveToSystemSetting writes them back into the passed
 * SysConfigParam. The load-default commands instead overwrite RuntimeData.SysConfig.sysSet at once
 * and then rebuild the rows from it. Hotkeys are captured from key events on the selected cell,
 * and a combination that another row already has is rejected.
 */
using Common;
using static Common.ChlColor;
using Common.Log;
using Infrastructure.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WpfCommon.Models.Config;
using WpfControl.Global;
using WpfControl.Utils;
using Common.Resource;
using static Common.SysConfigParam;
using WpfCommon.Helpers;
using WpfCommon;

namespace JalraVel.ViewModels
{
    public class ChannelConfigModel : ConfigModelBase,INotifyPropertyChanged
    {

        #region 右键菜单双击编辑
        /// <summary>
        /// Current cell of the menu grid; EditHotkeyCmd reads both its column and its row item to
        /// decide whether a key press should edit a hotkey.
        /// </summary>
        private DataGridCellInfo selectedChannelMenu;

        List<DataGridChannelMenuModel> channelMenuModelList = new List<DataGridChannelMenuModel>();

        /// <summary>
        /// Equals on a List compares references, so only assigning a new list raises change events.
        /// EditHotkeyCmd is announced too because its getter builds a new command on each read.
        /// </summary>
        public List<DataGridChannelMenuModel> ChannelMenuModelList { get => channelMenuModelList; set { if (Equals(ChannelMenuModelList, value)) return; channelMenuModelList = value; OnPropertyChanged(nameof(EditHotkeyCmd)); OnPropertyChanged(nameof(ChannelMenuModelList)); } }
        /// <summary>
        /// EditHotkeyCmd is also announced here, so the binding picks up a command instance built
        /// after the selection change.
        /// </summary>
        public DataGridCellInfo SelectedChannelMenu { get => selectedChannelMenu; set { if (selectedChannelMenu == value) return; selectedChannelMenu = value; OnPropertyChanged(nameof(EditHotkeyCmd)); OnPropertyChanged(nameof(SelectedChannelMenu)); } }
        #endregion

        private List<DataGridChannelColorModel> channelColorSetting = new List<DataGridChannelColorModel>();
        private DataGridChannelColorModel selectedChannelColor;

        public event PropertyChangedEventHandler PropertyChanged;

        public List<DataGridChannelColorModel> ChannelColorSetting { get => channelColorSetting; set { if (Equals(ChannelColorSetting, value)) return; channelColorSetting = value; OnPropertyChanged(nameof(ChannelColorSetting)); } }

        public DataGridChannelColorModel SelectedChannelColor { get => selectedChannelColor; set { if (Equals(selectedChannelColor, value)) return; selectedChannelColor = value; OnPropertyChanged(nameof(SelectedChannelColor)); } }

        /// <summary>
        /// Calls Def_chlColor on the live system settings and then rebuilds the colour rows from
        /// them, which discards any unsaved brush edits in the grid.
        /// </summary>
        public ICommand LoadDefChannelColorCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    RuntimeData.SysConfig.sysSet.Def_chlColor();
                    InitChannelColorSetting(RuntimeData.SysConfig.sysSet);
                });
            }
        }

        /// <summary>
        /// Restores a row's foreground brush from the stored setting, undoing a colour edit that
        /// has not been saved.
        /// </summary>
        public ICommand CancelForeColorChangedCmd
        {
            get
            {
                return new RelayCommand<DataGridChannelColorModel>((model) =>
                {
                    // A StatusType without an entry in DicChlColor falls back to the default colour.
                    var dicChlColor = RuntimeData.SysConfig.sysSet.ChlColorInfo.DicChlColor;
                    var foreColor = dicChlColor.ContainsKey(model.StatusType) ? dicChlColor[model.StatusType].ForeColor : ChlColorItem.DefalutForeColor;
                    var brush = new SolidColorBrush(foreColor.GetWpfColor());
                    model.ForeColorBrush = brush;
                });
            }
        }

        /// <summary>
        /// Works like CancelForeColorChangedCmd for the background: the stored value is read from
        /// BlackColor, and a missing status falls back to DefaultBlackColor.
        /// </summary>
        public ICommand CancelBackColorChangedCmd
        {
            get
            {
                return new RelayCommand<DataGridChannelColorModel>((model) =>
                {
                    var dicChlColor = RuntimeData.SysConfig.sysSet.ChlColorInfo.DicChlColor;
                    var backColor = dicChlColor.ContainsKey(model.StatusType) ? dicChlColor[model.StatusType].BlackColor : ChlColorItem.DefaultBlackColor;
                    var brush = new SolidColorBrush(backColor.GetWpfColor());
                    model.BackColorBrush = brush;
                });
            }
        }

        /// <summary>
        /// Takes the raw KeyEventArgs as its parameter and records the pressed combination as the
        /// selected row's hotkey. It handles only presses on the third displayed column
        /// (DisplayIndex 2) whose row item is a DataGridChannelMenuModel.
        /// </summary>
        public ICommand EditHotkeyCmd
        {
            get
            {
                return new RelayCommand<object>((param) =>
                {
                    var e = (KeyEventArgs)param;
                    if (SelectedChannelMenu.Column == null)
                    {
                        return;
                    }
                    if(SelectedChannelMenu.Column.DisplayIndex != 2)
                    {
                        return;
                    }
                    var selectedMenu = SelectedChannelMenu.Item as DataGridChannelMenuModel;
                    if(selectedMenu == null)
                    {
                        return;
                    }

                    // While Alt is held, WPF reports Key.System and puts the real key in
                    // SystemKey, so Alt+F resolves to F here and is paired with the Alt modifier
                    // below.
                    var downKey = e.Key == Key.System ? e.SystemKey : e.Key;
                    // A lone modifier press is skipped, so nothing is recorded until a
                    // non-modifier key arrives; for example, Ctrl followed by S gives Ctrl+S.
                    if (downKey == Key.LeftCtrl || downKey == Key.RightCtrl || downKey == Key.LeftShift ||
                        downKey == Key.RightShift || downKey == Key.LeftAlt || downKey == Key.RightAlt)//忽略下列按键
                    {
                        return;
                    }
                    if (downKey == Key.Home || downKey == Key.End || downKey == Key.Prior ||
                        downKey == Key.Next || downKey == Key.Up || downKey == Key.Down ||
                        downKey == Key.Left || downKey == Key.Right || downKey == Key.A ||
                        downKey == Key.Escape || downKey == Key.Tab || downKey == Key.Capital ||
                        downKey == Key.Snapshot || downKey == Key.Scroll || downKey == Key.Pause)//忽略下列按键
                    {
                        return;
                    }

                    // Delete or Backspace clears the hotkey by assigning an empty HotkeyModel, not
                    // null.
                    if (downKey == Key.Delete || downKey == Key.Back)//快捷键刪除
                    {
                        selectedMenu.Hotkey = new HotkeyModel();
                        return;
                    }

                    // Looks for any row whose hotkey has the same modifier set and the same key.
                    // Modifiers are compared as a whole, so Ctrl+S and Ctrl+Shift+S count as
                    // different.
                    var hotkeyIsExist = ChannelMenuModelList.Where(item => item.Hotkey != null && item.Hotkey.ModifierKeys == e.KeyboardDevice.Modifiers && item.Hotkey.Key == downKey).FirstOrDefault() != null;

                    // On a clash the warning is shown, and the selected row's hotkey is cleared
                    // rather than kept at its old value.
                    if (hotkeyIsExist)
                    {
                        MessageBoxEx.ShowWarning(string.Format(Common.Resource.Resource1.exist, Common.Resource.Resource.shortCutKey),Common.Resource.Resource.warning);
                        selectedMenu.Hotkey = new HotkeyModel();
                        return;
                    }

                    // Modifiers come from the keyboard state at the time of the event, not from
                    // the key itself.
                    selectedMenu.Hotkey = new HotkeyModel(e.KeyboardDevice.Modifiers, downKey);
                });

            }
        }

        /// <summary>
        /// Resets the right-menu settings directly in RuntimeData.SysConfig.sysSet. Sixteen
        /// Ctrl+letter hotkeys replace the whole shortcut dictionary, so any menu type not listed
        /// loses its hotkey, and the visible list becomes a copy of DefaultCollegeRigthMenuType.
        /// </summary>
        public ICommand LoadDefChannelMenuCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    var defshortCut = new Dictionary<RightMenuType, ShortCutKey>();
                    defshortCut[RightMenuType.SaveData] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.S);
                    defshortCut[RightMenuType.PrintData] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.P);
                    defshortCut[RightMenuType.Exit] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.Q);
                    defshortCut[RightMenuType.Calculator] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.T);
                    defshortCut[RightMenuType.IrControlPanel] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.O);
                    defshortCut[RightMenuType.StopCurrentStepCmd] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.J);
                    defshortCut[RightMenuType.StopCurrentTestCmd] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.K);
                    defshortCut[RightMenuType.BadChannelTestCmd] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.W);
                    defshortCut[RightMenuType.TestChannelCmd] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.R);
                    defshortCut[RightMenuType.StopChannelCmd] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.M);
                    defshortCut[RightMenuType.DispatchToSlave] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.I);
                    defshortCut[RightMenuType.ChlRigthManagerModifyRange]= new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.L);
                    defshortCut[RightMenuType.PauseSelectedChl] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.Y);
                    defshortCut[RightMenuType.PauseNotSelectedChl] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.X);
                    defshortCut[RightMenuType.PauseAllChl] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.U);
                    defshortCut[RightMenuType.TestComment] = new ShortCutKey(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.D);

                    RuntimeData.SysConfig.sysSet.DicRightMenuShortKey = defshortCut;
                    // A new list is built here, so the later Clear and Add calls in
                    // SaveToSystemSetting do not alter DefaultCollegeRigthMenuType itself.
                    RuntimeData.SysConfig.sysSet.ListDisplayRightMenu = new List<RightMenuType>(DefaultCollegeRigthMenuType);

                    InitChannelMenu(RuntimeData.SysConfig.sysSet);
                });
            }
        }

        /// <summary>
        /// Loads from the shared RuntimeData.SysConfig, so a new instance reflects the settings
        /// stored at the time it is created.
        /// </summary>
        public ChannelConfigModel()
        {
            Init(RuntimeData.SysConfig);
        }

        public override void Init(SysConfigParam sysConfig)
        {
            var sysSet = sysConfig.sysSet;
            InitChannelMenu(sysSet);
            InitChannelColorSetting(sysSet);

        }

        /// <summary>
        /// Writes the rows back into sysConfig.sysSet. The visible menu list is rebuilt from the
        /// checked rows in grid order. Hotkeys are written only for rows whose Hotkey is not null,
        /// so dictionary entries for other menu types stay as they were.
        /// </summary>
        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            var sysSet = sysConfig.sysSet;

            // Clearing first keeps unchecked rows out of the list and avoids duplicates when
            // saving more than once.
            sysSet.ListDisplayRightMenu.Clear();

            foreach(var item in ChannelMenuModelList)
            {
                if (item.IsChecked)
                {
                    sysSet.ListDisplayRightMenu.Add(item.MenuType);
                }
                if(item.Hotkey !=null)
                {
                    // A row cleared with Delete still holds a non-null empty HotkeyModel, so
                    // whatever GetShortCutKey returns for it replaces the old entry.
                    sysSet.DicRightMenuShortKey[item.MenuType] = item.Hotkey.GetShortCutKey();
                }
            }

            foreach (var item in ChannelColorSetting)
            {
                // The status type is recovered from the display text, so ChannelStatus must stay
                // the text that ChlColor.Text produced in InitChannelColorSetting.
                var statusType = Common.ChlColor.TextToType(item.ChannelStatus);
                // Each row replaces the whole dictionary entry, converting the WPF brushes back to
                // WinForms colours; IsChecked becomes the entry's show flag.
                sysSet.ChlColorInfo.DicChlColor[statusType] = new Common.ChlColor.ChlColorItem(statusType,
                    item.ForeColorBrush.ToColor().GetWfColor(),
                    item.BackColorBrush.ToColor().GetWfColor(),
                    item.IsChecked
                    );
            }
        }

        /// <summary>
        /// Builds one row per top-level menu type: University start mode uses
        /// AllCollegeRigthMenuType, and any other mode uses NormalCollegeRigthMenuType. None,
        /// separators and any type that appears in a CollegeSubRightMenuType value are skipped.
        /// IsChecked reflects whether the type is in ListDisplayRightMenu.
        /// </summary>
        private void InitChannelMenu(SystemSet systemSet)
        {
            var list = new List<DataGridChannelMenuModel>();
            List<RightMenuType> menuType = new List<RightMenuType>();
            if (systemSet.StartModee81 == SystemSet.StartMode81.University)
            {
                menuType = AllCollegeRigthMenuType.ToList();
            }
            else
            {
                menuType =NormalCollegeRigthMenuType.ToList(); 
            }
            foreach (var item in menuType)
            {
                if (item == RightMenuType.None)//None 不显示
                    continue;
                if (item == RightMenuType.Separator)//分割线不显示
                    continue;
                if (CollegeSubRightMenuType.Values.Any(bitems => bitems.Contains(item)))//子菜单不显示
                    continue;
                // A type with no entry in DicRightMenuShortKey passes a null ShortCutKey to
                // GetHotkeyModel.
                ShortCutKey shortCut = null;
                if (systemSet.DicRightMenuShortKey.ContainsKey(item))
                {
                    shortCut = systemSet.DicRightMenuShortKey[item];
                }
                list.Add(new DataGridChannelMenuModel { MenuType = item, IsChecked = systemSet.ListDisplayRightMenu.Contains(item), Hotkey = shortCut.GetHotkeyModel() });
            }
            ChannelMenuModelList = list;
        }

        /// <summary>
        /// Builds one row per ChlColor.DefaultType, in that order. A status with no stored entry
        /// gets the default fore and back colours. IsChecked is true only when an entry exists and
        /// its Show flag is set.
        /// </summary>
        private void InitChannelColorSetting(SystemSet systemSet)
        {
            var channelColor = new List<DataGridChannelColorModel>();
            foreach (ChlColor.type item in ChlColor.DefaultType)
            {
                var model = new DataGridChannelColorModel();
                if (systemSet.ChlColorInfo.DicChlColor.ContainsKey(item) && systemSet.ChlColorInfo.DicChlColor[item].Show)
                {
                    model.IsChecked = true;
                }
                model.StatusType = item;
                model.ChannelStatus = ChlColor.Text(item);
                if (systemSet.ChlColorInfo.DicChlColor.ContainsKey(item))
                {
                    var foreColor = systemSet.ChlColorInfo.DicChlColor[item].ForeColor;
                    var blackCoor = systemSet.ChlColorInfo.DicChlColor[item].BlackColor;
                    // Empty colours are replaced one by one, so an entry that has only a back
                    // colour keeps it and gets the default fore colour.
                    if (foreColor.IsEmpty)
                    {
                        foreColor = ChlColorItem.DefalutForeColor;
                    }
                    if (blackCoor.IsEmpty)
                    {
                        blackCoor = ChlColorItem.DefaultBlackColor;
                    }
                    model.ForeColorBrush = new SolidColorBrush(foreColor.GetWpfColor());
                    model.BackColorBrush = new SolidColorBrush(blackCoor.GetWpfColor());
                }
                else
                {
                    model.ForeColorBrush = new SolidColorBrush(ChlColorItem.DefalutForeColor.GetWpfColor());
                    model.BackColorBrush = new SolidColorBrush(ChlColorItem.DefaultBlackColor.GetWpfColor());
                }
                channelColor.Add(model);
            }
            ChannelColorSetting = channelColor;
        }

        /// <summary>
        /// Rebuilds only the menu rows from the live settings; colour rows and any unsaved colour
        /// edits are left alone.
        /// </summary>
        public void RefreshDisplay()
        {
            InitChannelMenu(RuntimeData.SysConfig.sysSet);
        }

        /// <summary>
        /// Raises PropertyChanged on the caller's thread; if there is no subscriber, nothing
        /// happens.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
