/*
 * Backs a channel display settings panel. It loads the current choices from RuntimeData.SysConfig
 * into bindable properties and check-box collections, and its commands write each user change
 * straight back into SysConfig. After each write it raises ChannelDisplaySettingChanged with a
 * ChlDisplaySettingType that says what changed. InitParamList must run before the list commands,
 * because it records the panel's display type, and that type picks the Large or Small lists those
 * commands edit; Middle shares every list with Large. The two item model classes each hold one
 * check box: a channel view type or an aux parameter name, plus its checked state.
 */
using Common;
using Infrastructure.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using WpfCommon;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// View model for the settings panel; its state lives in SysConfig, and the properties here
    /// mirror it for binding.
    /// </summary>
    public class UcChlDisplaySettingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after the matching SysConfig value has been written; the argument tells
        /// subscribers which part of the channel display to refresh.
        /// </summary>
        internal event Action<ChlDisplaySettingType> ChannelDisplaySettingChanged;

        /// <summary>
        /// Display type of the panel last passed to InitParamList. Every list command branches on
        /// it, and Small also makes the idle command do nothing.
        /// </summary>
        private DisplayItemType _displayItemType;

        /// <summary>
        /// True only after InitParamList saw Middle or Large, the only types for which the idle
        /// list is built.
        /// </summary>
        private bool _showIdleSetting;//显示静置设置

        public bool ShowIdleSetting {
            get { return _showIdleSetting; }
            set {
                if (_showIdleSetting == value) {
                    return;
                }
                _showIdleSetting = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(ShowIdleSetting)));
            }
        }

        //宽度调节滑块值
        int _widthScaling;
        /// <summary>
        /// Besides its own change, the setter announces WidthSliderChangedCmd, so a binding on that
        /// property reads the getter again and receives a new RelayCommand.
        /// </summary>
        public int WidthScaling {
            get { return _widthScaling; }
            set {
                if (_widthScaling == value) {
                    return;
                }
                _widthScaling = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(WidthSliderChangedCmd)));
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(WidthScaling)));
            }
        }

        //菜单字号调节滑块
        int _fontSize;
        /// <summary>
        /// Whole points; like WidthScaling, the setter also announces its command property,
        /// FontSizeSliderChangedCmd.
        /// </summary>
        public int FontSize {
            get { return _fontSize; }
            set {
                if (_fontSize == value) {
                    return;
                }
                _fontSize = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(FontSizeSliderChangedCmd)));
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(FontSize)));
            }
        }

        //包含停止与保护
        bool _includeStopAndProtect;
        /// <summary>
        /// Each of the three check-box flags also announces CheckBoxCmd, and each is written to
        /// SysConfig only when CheckBoxCmd runs with its parameter string.
        /// </summary>
        public bool IncludeStopAndProtect {
            get { return _includeStopAndProtect; }
            set {
                if (_includeStopAndProtect == value) {
                    return;
                }
                _includeStopAndProtect = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(CheckBoxCmd)));
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(IncludeStopAndProtect)));
            }
        }

        //隐藏辅助数据
        bool _hideAuxInfo;
        public bool HideAuxInfo {
            get { return _hideAuxInfo; }
            set {
                if (_hideAuxInfo == value) {
                    return;
                }
                _hideAuxInfo = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(CheckBoxCmd)));
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(HideAuxInfo)));
            }
        }

        //显示DBC备注
        bool _showDBCNote;
        /// <summary>
        /// InitParamList reads AuxDBCShowCommentInLarge from SysConfig directly when building aux
        /// names, not this property.
        /// </summary>
        public bool ShowDBCNote {
            get { return _showDBCNote; }
            set {
                if (_showDBCNote == value) {
                    return;
                }
                _showDBCNote = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(CheckBoxCmd)));
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(ShowDBCNote)));
            }
        }

        ObservableCollection<DisplayCheckBoxItemModel> _mainChannelDisplays;
        /// <summary>
        /// Collections do not override Equals, so this compares references; every newly built
        /// collection from InitParamList therefore raises the change and refreshes the binding.
        /// </summary>
        public ObservableCollection<DisplayCheckBoxItemModel> MainChannelDisplays {
            get { return _mainChannelDisplays; }
            set {
                if (object.Equals(MainChannelDisplays, value)) {
                    return;
                }
                _mainChannelDisplays = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(MainChannelDisplays)));
            }
        }

        ObservableCollection<DisplayCheckBoxItemModel> _mainChannelDisplaysForIdle;
        /// <summary>
        /// Filled only for Middle and Large; a Small call leaves whatever an earlier call set.
        /// </summary>
        public ObservableCollection<DisplayCheckBoxItemModel> MainChannelDisplaysForIdle {
            get { return _mainChannelDisplaysForIdle; }
            set {
                if (object.Equals(MainChannelDisplaysForIdle, value)) {
                    return;
                }
                _mainChannelDisplaysForIdle = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(MainChannelDisplaysForIdle)));
            }
        }

        ObservableCollection<ChannelTipCheckBoxItemModel> _mainChannelTipInfo;
        public ObservableCollection<ChannelTipCheckBoxItemModel> MainChannelTipInfo {
            get { return _mainChannelTipInfo; }
            set {
                if (object.Equals(MainChannelTipInfo, value)) {
                    return;
                }
                _mainChannelTipInfo = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(MainChannelTipInfo)));
            }
        }

        ObservableCollection<AuxChannelCheckBoxItemModel> _auxChannelDisplays;
        /// <summary>
        /// IsChecked here means visible: an item starts checked unless its name is in the matching
        /// hide list.
        /// </summary>
        public ObservableCollection<AuxChannelCheckBoxItemModel> AuxChannelDisplays {
            get { return _auxChannelDisplays; }
            set {
                if (object.Equals(AuxChannelDisplays, value)) {
                    return;
                }
                _auxChannelDisplays = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(AuxChannelDisplays)));
            }
        }

        Visibility _auxHideVisibility;
        /// <summary>
        /// Reset to Visible on every InitParamList call and set to Hidden only for Small.
        /// </summary>
        public Visibility AuxHideVisibility {
            get { return _auxHideVisibility; }
            set {
                if (_auxHideVisibility == value) {
                    return;
                }
                _auxHideVisibility = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(AuxHideVisibility)));
            }
        }

        /// <summary>
        /// Seeds the slider and flag values from SysConfig. Nothing has subscribed yet, so the
        /// setters' notifications reach no one. The collections stay null until InitParamList runs.
        /// </summary>
        public UcChlDisplaySettingViewModel()
        {
            WidthScaling = RuntimeData.SysConfig.BatterySize;
            // CellFont.Size is a float and the cast truncates it, so 10.5 shows as 10.
            FontSize = (int)RuntimeData.SysConfig.CellFont.Size;
            HideAuxInfo = RuntimeData.SysConfig.HideAuxDefaultInLarge;
            IncludeStopAndProtect = RuntimeData.SysConfig.ShowFreeWhenPrt;
            ShowDBCNote = RuntimeData.SysConfig.AuxDBCShowCommentInLarge;
        }

        /// <summary>
        /// Rebuilds every list from SysConfig for the given panel and saves its display type. Call
        /// it before any list command, because those commands branch on that saved type.
        /// </summary>
        public void InitParamList(UcChannelPanelViewModel ChlPanel)
        {
            AuxHideVisibility = Visibility.Visible;
            // Read again here, so a width changed in SysConfig since construction shows on the
            // slider.
            WidthScaling = RuntimeData.SysConfig.BatterySize;
            _displayItemType = ChlPanel.ChlDisplayType;
            switch (_displayItemType) {
                case DisplayItemType.Middle:
                case DisplayItemType.Large:
                    ShowIdleSetting = true;
                    // Works on a copy of AllView so that removing 其他 leaves the shared collection
                    // intact; List.Remove drops only the first 其他, if there is one.
                    var allView = new ChlViewDisplay.ChlViewDisplayType[ChlViewDisplay.AllView.Count];
                    ChlViewDisplay.AllView.CopyTo(allView);
                    var mainChlDisp = allView.ToList();
                    mainChlDisp.Remove(ChlViewDisplay.ChlViewDisplayType.其他);
                    // A view type starts checked when ListLargeChlViewDisplay already holds it;
                    // Middle uses the same list as Large.
                    MainChannelDisplays = new ObservableCollection<DisplayCheckBoxItemModel>((from item in mainChlDisp
                                                                                              select new DisplayCheckBoxItemModel(item, RuntimeData.SysConfig.ListLargeChlViewDisplay.Contains(item)))
                                                                                              .ToList());

                    // Idle choices come from FinishAllView as a whole, checked against
                    // ListBigFinishViewDisplay.
                    MainChannelDisplaysForIdle = new ObservableCollection<DisplayCheckBoxItemModel>((from item in ChlViewDisplay.FinishAllView
                                                                                                     select new DisplayCheckBoxItemModel(item, RuntimeData.SysConfig.ListBigFinishViewDisplay.Contains(item)))
                                                                                              .ToList());
                    // Both the Large and Small branches check tip choices against
                    // ListSuspendedType, so one tip setting covers all display types.
                    MainChannelTipInfo = new ObservableCollection<ChannelTipCheckBoxItemModel>((from item in SuspendedTip.CollegeType
                                                                                                select new ChannelTipCheckBoxItemModel(item, RuntimeData.SysConfig.ListSuspendedType.Contains(item)))
                                                                                                .ToList());
                    // Aux names come from one sample channel: the one LookForCurrNodeMouseInChl
                    // returns. If that is null while a current node exists, the code uses the
                    // first entry of LookForCurrNodeAllChl; a null or empty result leaves it null.
                    var currNodeChlList = ChlPanel.LookForCurrNodeMouseInChl();
                    if (currNodeChlList == null && RuntimeData.CurrNode != null) {
                        var currNodeAllChlList = ChlPanel.LookForCurrNodeAllChl();
                        if (currNodeAllChlList != null && currNodeAllChlList.Count > 0) {
                            currNodeChlList = currNodeAllChlList[0];
                        }
                    }
                    // With no channel found, the null-conditional call and ?? yield an empty
                    // sequence, so AuxChannelDisplays becomes an empty collection rather than
                    // null.
                    var auxList = currNodeChlList?.GetAuxDataList(RuntimeData.SysConfig.sysSet.StartModee, RuntimeData.SysConfig.AuxDBCShowCommentInLarge) ?? Enumerable.Empty<string>();
                    // The stored list holds hidden names, so the check state is its negation: a
                    // name found in ListHideLargeAuxParam starts unchecked.
                    AuxChannelDisplays = new ObservableCollection<AuxChannelCheckBoxItemModel>(
                        (from item in auxList
                         select new AuxChannelCheckBoxItemModel(item, !RuntimeData.SysConfig.ListHideLargeAuxParam.Contains(item)))
                         .ToList());
                    break;
                case DisplayItemType.Small:
                    ShowIdleSetting = false;
                    AuxHideVisibility = Visibility.Hidden;
                    // Small uses the CollegeSmallView and ListSmallChlViewDisplay pair in place of
                    // the Large ones.
                    MainChannelDisplays = new ObservableCollection<DisplayCheckBoxItemModel>(
                        (from item in ChlViewDisplay.CollegeSmallView
                         select new DisplayCheckBoxItemModel(item, RuntimeData.SysConfig.ListSmallChlViewDisplay.Contains(item)))
                         .ToList());
                    MainChannelTipInfo = new ObservableCollection<ChannelTipCheckBoxItemModel>((from item in SuspendedTip.CollegeType
                                                                                                select new ChannelTipCheckBoxItemModel(item, RuntimeData.SysConfig.ListSuspendedType.Contains(item)))
                                                                                                .ToList());
                    // Small never asks for the channel under the mouse; it takes the first channel
                    // of the current node, if there is one.
                    Channel currNodeChlList2 = null;
                    if (currNodeChlList2 == null && RuntimeData.CurrNode != null) {
                        var currNodeAllChlList = ChlPanel.LookForCurrNodeAllChl();
                        if (currNodeAllChlList != null && currNodeAllChlList.Count > 0) {
                            currNodeChlList2 = currNodeAllChlList[0];
                        }
                    }
                    var auxList2 = currNodeChlList2?.GetAuxDataList(RuntimeData.SysConfig.sysSet.StartModee, RuntimeData.SysConfig.AuxDBCShowCommentInLarge) ?? Enumerable.Empty<string>();
                    // Same inverted check state, tested against ListHideSmallAuxParam.
                    AuxChannelDisplays = new ObservableCollection<AuxChannelCheckBoxItemModel>(
                        (from item in auxList2
                         select new AuxChannelCheckBoxItemModel(item, !RuntimeData.SysConfig.ListHideSmallAuxParam.Contains(item)))
                         .ToList());
                    break;
                default:
                    // Other display types only clear ShowIdleSetting; the collections keep their
                    // earlier contents and AuxHideVisibility stays Visible.
                    ShowIdleSetting = false;
                    break;
            }
        }

        /// <summary>
        /// Each get returns a new RelayCommand. Its action clamps the slider value into 50..400, so
        /// 450 becomes 400 and 30 becomes 50, and the clamping assignment raises WidthScaling so
        /// the slider moves to the stored value.
        /// </summary>
        public ICommand WidthSliderChangedCmd
        {
            get {
                return new RelayCommand(
                    () => {
                        if (WidthScaling > 400)
                            WidthScaling = 400;
                        if (WidthScaling < 50)
                            WidthScaling = 50;
                        // Written only after clamping, so this command never stores a width
                        // outside 50..400.
                        RuntimeData.SysConfig.BatterySize = WidthScaling;
                        ChannelDisplaySettingChanged?.Invoke(ChlDisplaySettingType.ChlWidth);
                    });
            }
        }

        /// <summary>
        /// Clamps to 6..30 points, so 40 becomes 30 and 4 becomes 6. It then rebuilds CellFont from
        /// the main window's font family and the clamped size.
        /// </summary>
        public ICommand FontSizeSliderChangedCmd
        {
            get {
                return new RelayCommand(
                    () => {
                        if (FontSize > 30)
                            FontSize = 30;
                        if (FontSize < 6)
                            FontSize = 6;
                        // First() takes the first entry of the language-keyed FamilyNames
                        // dictionary and throws if that dictionary is empty.
                        var strFontName = RuntimeData.MainWin.FontFamily.FamilyNames.First().Value;
                        // This System.Drawing.Font constructor takes the size in points.
                        RuntimeData.SysConfig.CellFont = new System.Drawing.Font(strFontName, FontSize);
                        var fontFamily = new System.Windows.Media.FontFamily(RuntimeData.SysConfig.CellFont.Name);
                        // Row height is LineSpacing times the point size plus one, truncated:
                        // LineSpacing 1.2 at size 12 gives (int)15.4 = 15. It must follow the
                        // CellFont assignment because it reads the new font.
                        RuntimeData.SysConfig.CellValueHeight = (int)(fontFamily.LineSpacing * RuntimeData.SysConfig.CellFont.Size + 1);
                        ChannelDisplaySettingChanged?.Invoke(ChlDisplaySettingType.ChlFontSize);

                    });
            }
        }

        /// <summary>
        /// Dispatches on the CommandParameter string; any other string changes nothing and raises
        /// no event. It copies the bound property as it stands, so that property must already hold
        /// the check box's new state when the command runs.
        /// </summary>
        public ICommand CheckBoxCmd
        {
            get {
                return new RelayCommand<string>(
                    param => {
                        if (param == "StopOrPrt") {
                            RuntimeData.SysConfig.ShowFreeWhenPrt = IncludeStopAndProtect;
                            ChannelDisplaySettingChanged?.Invoke(ChlDisplaySettingType.MainDisplayParam);
                        } else if (param == "HideAux") {
                            RuntimeData.SysConfig.HideAuxDefaultInLarge = HideAuxInfo;
                            ChannelDisplaySettingChanged?.Invoke(ChlDisplaySettingType.AuxDisplay);
                        } else if (param == "ShowDBCNote") {
                            RuntimeData.SysConfig.AuxDBCShowCommentInLarge = ShowDBCNote;
                            ChannelDisplaySettingChanged?.Invoke(ChlDisplaySettingType.DBCDisplay);
                        }
                    });
            }
        }

        /// <summary>
        /// Adds or removes one view type in the list for the saved display type, and ignores 无. The
        /// Contains check keeps this command from adding duplicates. The event fires for every
        /// other item, even when the display type matched no case and no list changed.
        /// </summary>
        public ICommand MainChannelCheckBoxCmd
        {
            get {
                return new RelayCommand<DisplayCheckBoxItemModel>(
                    model => {
                        if (model.ChlType == ChlViewDisplay.ChlViewDisplayType.无) {
                            return;
                        }
                        var curSysConfig = RuntimeData.SysConfig;
                        if (model.IsChecked) {
                            switch (_displayItemType) {
                                case DisplayItemType.Middle:
                                case DisplayItemType.Large:
                                    if (!curSysConfig.ListLargeChlViewDisplay.Contains(model.ChlType)) {
                                        curSysConfig.ListLargeChlViewDisplay.Add(model.ChlType);
                                    }
                                    break;
                                case DisplayItemType.Small:
                                    if (!curSysConfig.ListSmallChlViewDisplay.Contains(model.ChlType)) {
                                        curSysConfig.ListSmallChlViewDisplay.Add(model.ChlType);
                                    }
                                    break;
                            }

                        } else {
                            // List.Remove on a type that is not in the list does nothing, so
                            // unchecking an absent type leaves the list as it was.
                            switch (_displayItemType) {
                                case DisplayItemType.Middle:
                                case DisplayItemType.Large:
                                    curSysConfig.ListLargeChlViewDisplay.Remove(model.ChlType);
                                    break;
                                case DisplayItemType.Small:
                                    curSysConfig.ListSmallChlViewDisplay.Remove(model.ChlType);
                                    break;
                            }
                        }
                        ChannelDisplaySettingChanged?.Invoke(ChlDisplaySettingType.MainDisplayParam);
                    });
            }
        }

        /// <summary>
        /// Edits only ListBigFinishViewDisplay, the idle view list. Small panels return at once,
        /// since InitParamList does not build that list for them, and 无 is ignored.
        /// </summary>
        public ICommand MainChannelIdleCheckBoxCmd
        {
            get {
                return new RelayCommand<DisplayCheckBoxItemModel>(
                    model => {
                        if (_displayItemType == DisplayItemType.Small)
                            return;
                        if (model.ChlType == ChlViewDisplay.ChlViewDisplayType.无) {
                            return;
                        }
                        var curSysConfig = RuntimeData.SysConfig;
                        if (model.IsChecked) {
                            if (!curSysConfig.ListBigFinishViewDisplay.Contains(model.ChlType)) {
                                curSysConfig.ListBigFinishViewDisplay.Add(model.ChlType);
                            }
                        } else {
                            curSysConfig.ListBigFinishViewDisplay.Remove(model.ChlType);
                        }
                        ChannelDisplaySettingChanged?.Invoke(ChlDisplaySettingType.MainDisplayParam);

                    });
            }
        }

        /// <summary>
        /// Tip choices go to the single ListSuspendedType whatever the display type; 无 is ignored,
        /// and the event reports ChlTip.
        /// </summary>
        public ICommand MainChannelTipCheckBoxCmd
        {
            get {
                return new RelayCommand<ChannelTipCheckBoxItemModel>(
                    model => {
                        if (model.ChlType == SuspendedTip.SuspendedTipType.无) {
                            return;
                        }
                        var curSysConfig = RuntimeData.SysConfig;
                        if (model.IsChecked) {
                            if (!curSysConfig.ListSuspendedType.Contains(model.ChlType)) {
                                curSysConfig.ListSuspendedType.Add(model.ChlType);
                            }
                        } else {
                            curSysConfig.ListSuspendedType.Remove(model.ChlType);
                        }
                        ChannelDisplaySettingChanged?.Invoke(ChlDisplaySettingType.ChlTip);
                    });
            }
        }

        /// <summary>
        /// Inverse of the main-view commands: checking removes the name from the hide list and
        /// unchecking adds it, so the hide list holds only unchecked names. Blank or whitespace
        /// names are skipped with no event.
        /// </summary>
        public ICommand AuxChannelCheckBoxCmd
        {
            get {
                return new RelayCommand<AuxChannelCheckBoxItemModel>(
                    model => {
                        if (string.IsNullOrWhiteSpace(model.Content))
                            return;
                        var curSysConfig = RuntimeData.SysConfig;
                        if (model.IsChecked) {
                            switch (_displayItemType) {
                                case DisplayItemType.Middle:
                                case DisplayItemType.Large:
                                    if (curSysConfig.ListHideLargeAuxParam.Contains(model.Content)) {
                                        curSysConfig.ListHideLargeAuxParam.Remove(model.Content);
                                    }
                                    break;
                                case DisplayItemType.Small:
                                    if (curSysConfig.ListHideSmallAuxParam.Contains(model.Content)) {
                                        curSysConfig.ListHideSmallAuxParam.Remove(model.Content);
                                    }
                                    break;
                            }
                        } else {
                            switch (_displayItemType) {
                                case DisplayItemType.Middle:
                                case DisplayItemType.Large:
                                    if (!curSysConfig.ListHideLargeAuxParam.Contains(model.Content)) {
                                        curSysConfig.ListHideLargeAuxParam.Add(model.Content);
                                    }
                                    break;
                                case DisplayItemType.Small:
                                    if (!curSysConfig.ListHideSmallAuxParam.Contains(model.Content)) {
                                        curSysConfig.ListHideSmallAuxParam.Add(model.Content);
                                    }

                                    break;
                            }
                        }
                        // Raised even when the saved display type matched neither case and no list
                        // changed.
                        ChannelDisplaySettingChanged?.Invoke(ChlDisplaySettingType.AuxDisplayParam);
                    });
            }
        }

        #region INotifyPropertyChanged实现
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the handler to a local first, so a handler removed on another thread between the
        /// check and the call cannot lead to a call on null.
        /// </summary>
        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, eventArgs);
        }
        #endregion
    }

    /// <summary>
    /// One check box for a channel view type; the list commands read ChlType and IsChecked from it.
    /// </summary>
    public class DisplayCheckBoxItemModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Sets values through the properties, but with no subscribers yet this raises nothing.
        /// </summary>
        public DisplayCheckBoxItemModel(ChlViewDisplay.ChlViewDisplayType type, bool isChecked)
        {
            ChlType = type;
            IsChecked = isChecked;
        }

        ChlViewDisplay.ChlViewDisplayType _chlType;
        public ChlViewDisplay.ChlViewDisplayType ChlType {
            get { return _chlType; }
            set {
                if (_chlType == value) {
                    return;
                }
                _chlType = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(ChlType)));
            }
        }

        bool _isChecked;
        public bool IsChecked {
            get { return _isChecked; }
            set {
                if (_isChecked == value) {
                    return;
                }
                _isChecked = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(IsChecked)));
            }
        }

        /// <summary>
        /// Display text comes from ChlViewDisplay.Text, not from the enum member name.
        /// </summary>
        public override string ToString()
        {
            return ChlViewDisplay.Text(ChlType);
        }

        #region INotifyPropertyChanged实现
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, eventArgs);
            }
        }
        #endregion
    }


    /// <summary>
    /// One check box for an aux parameter, identified by its display name; IsChecked means the
    /// parameter is shown.
    /// </summary>
    public class AuxChannelCheckBoxItemModel : INotifyPropertyChanged
    {
        public AuxChannelCheckBoxItemModel(string str, bool isChecked)
        {
            Content = str;
            IsChecked = isChecked;
        }

        string _content;
        public string Content {
            get { return _content; }
            set {
                // Ordinal comparison, so names that differ only in case count as different and
                // raise a change.
                if (string.Equals(_content, value, StringComparison.Ordinal)) {
                    return;
                }
                _content = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(Content)));
            }
        }

        bool _isChecked;
        public bool IsChecked {
            get { return _isChecked; }
            set {
                if (_isChecked == value) {
                    return;
                }
                _isChecked = value;
                RaisePropertyChanged(new PropertyChangedEventArgs(nameof(IsChecked)));
            }
        }

        /// <summary>
        /// Returns the raw name, which the hide lists also use as their key.
        /// </summary>
        public override string ToString()
        {
            return Content;
        }

        #region INotifyPropertyChanged实现
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, eventArgs);
            }
        }
        #endregion
    }

}
