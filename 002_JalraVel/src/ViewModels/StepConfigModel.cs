/*
 * Backs the step configuration page. Init copies a SysConfigParam's system settings and the global
 * print settings into bindable properties, and SaveToSystemSetting writes them back in the same
 * shape. The step type grid is a list of rows built from the normal step type set, or the full set
 * in professional start mode. Each row first gets theme colors from application resources, then
 * any custom name and colors stored in the settings. A skin change reapplies theme colors to the
 * current rows. Current ranges are read through Unit.GetCurrRange and written back through the
 * private GetCurrRange conversion.
 */
using System.Collections.Generic;
using System.Linq;
using WpfCommon;
using WpfCommon.Models.Config;
using WpfControl.Global;
using Common;
using static Common.SystemSet;
using System.Windows.Input;
using PropertyChanged;
using System.Windows.Media;
using Infrastructure.Core;

namespace JalraVel.ViewModels
{
    /// <summary>
    /// 配置界面-工步配置，绑定数据模型
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class StepConfigModel : ConfigModelBase
    {
        /// <summary>
        /// The constructor replaces this with the instance SysGlobalPrt.Load returns. Init reads
        /// its ZeroRecord, and SaveToSystemSetting writes ZeroRecord and PrtWhenPanErr to it and
        /// saves it on its own, apart from the SysConfigParam passed in.
        /// </summary>
        private SysGlobalPrt _globalPrt = new SysGlobalPrt();                //全局打印设置


        /// <summary>
        /// Rows of the step type grid. Equals on two lists compares references, so assigning a new
        /// list replaces the field, while assigning the same instance returns early. Every rebuild
        /// in this class assigns a fresh list, and the skin change handler edits the rows in place.
        /// </summary>
        private List<DataGridStepColorModel> stepTypeSource = new List<DataGridStepColorModel>();       //工步类型颜色集合数据
        public List<DataGridStepColorModel> StepTypeSource
        {
            get { return stepTypeSource; }
            set
            {
                if (Equals(StepTypeSource, value))
                {
                    return;
                }
                stepTypeSource = value;
            }
        }

        private DataGridChannelColorModel selectedStepColor = null;     //选中颜色设置
        public DataGridChannelColorModel SelectedStepColor
        {
            get { return selectedStepColor; }
            set
            {
                if (Equals(selectedStepColor, value))
                    return;
                selectedStepColor = value;
            }
        }

        /// <summary>
        /// 电压量程
        /// </summary>
        private int rangeVolt;
        /// <summary>
        /// Copied to and from VoltRange as is, with no unit conversion, unlike RangeCurr and
        /// CurrRange1 to 4.
        /// </summary>
        public int RangeVolt
        {
            get { return rangeVolt; }
            set
            {
                if (rangeVolt == value) return;
                rangeVolt = value;
            }
        }

        /// <summary>
        /// 辅助电压量程
        /// </summary>
        private int rangeAuxVolt;
        public int RangeAuxVolt
        {
            get { return rangeAuxVolt; }
            set
            {
                if (rangeAuxVolt == value) return;
                rangeAuxVolt = value;
            }
        }

        /// <summary>
        /// 电流量程
        /// </summary>
        private double rangeCurr;
        /// <summary>
        /// Holds the value Unit.GetCurrRange returns. On save, GetCurrRange turns it back into the
        /// stored integer, and a result of 0 leaves sysSet.CurrRange as it was.
        /// </summary>
        public double RangeCurr
        {
            get { return rangeCurr; }
            set
            {
                if (rangeCurr == value) return;
                rangeCurr = value;
            }
        }

        /// <summary>
        /// 辅助温度量程
        /// </summary>
        private int rangeAuxTemp;
        public int RangeAuxTemp
        {
            get { return rangeAuxTemp; }
            set
            {
                if (rangeAuxTemp == value) return;
                rangeAuxTemp = value;
            }
        }

        /// <summary>
        /// 电流量程保护1
        /// </summary>
        private double currRange1;
        /// <summary>
        /// CurrRange1 to CurrRange4 mirror ListCurrRange[0] to [3]. Init sets only those that have
        /// a list entry, so the others keep their earlier values.
        /// </summary>
        public double CurrRange1
        {
            get { return currRange1; }
            set
            {
                if (currRange1 == value) return;
                currRange1 = value;
            }
        }

        /// <summary>
        /// 电流量程保护2
        /// </summary>
        private double currRange2;
        public double CurrRange2
        {
            get { return currRange2; }
            set
            {
                if (currRange2 == value) return;
                currRange2 = value;
            }
        }

        /// <summary>
        /// 电流量程保护3
        /// </summary>
        private double currRange3;
        public double CurrRange3
        {
            get { return currRange3; }
            set
            {
                if (currRange3 == value) return;
                currRange3 = value;
            }
        }

        /// <summary>
        /// 电流量程保护4
        /// </summary>
        private double currRange4;
        public double CurrRange4
        {
            get { return currRange4; }
            set
            {
                if (currRange4 == value) return;
                currRange4 = value;
            }
        }

        /// <summary>
        /// 打印量程
        /// </summary>
        private double prtRange;
        public double PrtRange
        {
            get { return prtRange; }
            set
            {
                if (prtRange == value) return;
                prtRange = value;
            }
        }

        /// <summary>
        /// 默认记录时间
        /// </summary>
        private string defaultRecordTime;
        /// <summary>
        /// The static string.Equals compares ordinally and accepts null on either side, so a
        /// missing setting stays null without an exception.
        /// </summary>
        public string DefaultRecordTime
        {
            get { return defaultRecordTime; }
            set
            {
                if (string.Equals(defaultRecordTime, value)) return;
                defaultRecordTime = value;
            }
        }

        /// <summary>
        /// 最小记录间隔时间
        /// </summary>
        private string minRecordTime;
        public string MinRecordTime
        {
            get { return minRecordTime; }
            set
            {
                if (string.Equals(minRecordTime, value)) return;
                minRecordTime = value;
            }
        }

        /// <summary>
        /// 容量计算选项
        /// </summary>
        private bool isNominalSpecificCap;
        public bool IsNominalSpecificCap
        {
            get { return isNominalSpecificCap; }
            set
            {
                if (isNominalSpecificCap == value) return;
                isNominalSpecificCap = value;
            }
        }

        /// <summary>
        /// 是否显示单步电流量程
        /// </summary>
        private bool isShowSingleStepCurrRange;
        /// <summary>
        /// True when singleStepRange is in ListSysHideItem. Saving adds it back only when true, so
        /// this flag and the three below round-trip as membership in that list.
        /// </summary>
        public bool IsShowSingleStepCurrRange
        {
            get { return isShowSingleStepCurrRange; }
            set
            {
                if (isShowSingleStepCurrRange == value)
                    return;
                isShowSingleStepCurrRange = value;
            }
        }

        /// <summary>
        /// 是否显示辅助界面
        /// </summary>
        private bool isShowAux;
        public bool IsShowAux
        {
            get { return isShowAux; }
            set
            {
                if (isShowAux == value)
                    return;
                isShowAux = value;
            }
        }

        /// <summary>
        /// 是否显示控温界面
        /// </summary>
        private bool isShowTempBox;
        public bool IsShowTempBox
        {
            get { return isShowTempBox; }
            set
            {
                if (isShowTempBox == value)
                    return;
                isShowTempBox = value;
            }
        }

        /// <summary>
        /// 是否显示其他界面
        /// </summary>
        private bool isShowOther;
        public bool IsShowOther
        {
            get { return isShowOther; }
            set
            {
                if (isShowOther == value)
                    return;
                isShowOther = value;
            }
        }

        /// <summary>
        /// 0电压电流是否记录
        /// </summary>
        private bool isZeroRecord = false;
        /// <summary>
        /// Stored inverted in the print settings. A loaded ZeroRecord of 0 gives true and any other
        /// value gives false; true saves as 0 and false as 1.
        /// </summary>
        public bool IsZeroRecord
        {
            get { return isZeroRecord; }
            set
            {
                if (isZeroRecord == value)
                    return;
                isZeroRecord = value;
            }
        }

        private List<DataGridStepEditorViewModel> stepEditorViewSource = new List<DataGridStepEditorViewModel>();   //工步列表显示数据
        /// <summary>
        /// Uses the same reference check as StepTypeSource, so only a new list instance replaces
        /// it.
        /// </summary>
        public List<DataGridStepEditorViewModel> StepEditorViewSource
        {
            get { return stepEditorViewSource; }
            set
            {
                if (Equals(StepEditorViewSource, value))
                {
                    return;
                }
                stepEditorViewSource = value;
            }
        }

        private StepDisplayType stepDisplayMode;             //工步显示模式
        public StepDisplayType StepDisplayMode
        {
            get { return stepDisplayMode; }
            set
            {
                if (stepDisplayMode == value)
                    return;
                stepDisplayMode = value;
            }
        }

        //加载默认工步
        public ICommand LoadDefStepCmd
        {
            // Each read of this property builds a new RelayCommand around the same action.
            get
            {
                return new RelayCommand(() =>
                {
                    StepType.type[] steptypes = StepType.NormalStepTypeColleges;
                    // Professional start mode lists all step types, and any other mode lists the
                    // normal set. Init, InitStepColor(SystemSet) and RefreshDisplay make the same
                    // choice, so every rebuild uses one step set per mode.
                    if (RuntimeData.SysConfig.sysSet.StartModee81 == Common.SystemSet.StartMode81.Professional)
                    {
                        steptypes = StepType.AllStepTypeColleges;
                    }
                    else
                    {
                        steptypes = StepType.NormalStepTypeColleges;
                    }

                    List<DataGridStepColorModel> list = new List<DataGridStepColorModel>();
                    foreach (StepType.type step in steptypes)
                    {
                        var model = new DataGridStepColorModel();
                        model.StepType = step;
                        // Resets the grid to defaults: checked state follows
                        // DefaulStepTypeColleges, the custom name is cleared and only theme colors
                        // are applied, with no stored colors. Nothing reaches the settings until
                        // SaveToSystemSetting, which then stores these theme colors and drops
                        // every custom name.
                        model.IsChecked = StepType.DefaulStepTypeColleges.Contains(step);
                        model.CustomName = null;
                        InitStepColor(model);
                        list.Add(model);
                    }

                    StepTypeSource = list;
                }, null);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public StepConfigModel()
        {
            // Must run before Init, which reads ZeroRecord from this object. The instance from the
            // field initializer is discarded.
            _globalPrt = SysGlobalPrt.Load();
            Init(RuntimeData.SysConfig);
            RuntimeData.SkinChangedEvent += new System.Action(() =>
            {
                // Reads StepTypeSource when the event fires, so it covers whichever list is
                // current. Each row is reset to the new skin's theme colors and a transparent
                // background, which replaces stored colors shown in the rows; a save after this
                // stores the theme colors.
                foreach (DataGridStepColorModel item in StepTypeSource)
                {
                    this.InitStepColor(item);
                }
            });
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sysConfig"></param>
        public override void Init(SysConfigParam sysConfig)
        {
            // Loads every field from the given settings, except the step set choice, which reads
            // RuntimeData.SysConfig. Rows get the stored custom names and colors, and theme colors
            // where none is stored, so a save without changes writes them back.
            SystemSet sysSet = sysConfig.sysSet;
            RangeVolt = sysSet.VoltRange;
            RangeAuxVolt = sysSet.AuxVoltRange;
            RangeAuxTemp = sysSet.AuxTempRange;
            RangeCurr = Unit.GetCurrRange(sysSet.CurrRange);
            // Each guard checks the list length. With two entries, for example, CurrRange1 and
            // CurrRange2 are set and CurrRange3 and CurrRange4 are untouched; entries past the
            // fourth are ignored.
            if (sysSet.ListCurrRange.Count > 0)
                CurrRange1 = Unit.GetCurrRange(sysSet.ListCurrRange[0]);
            if (sysSet.ListCurrRange.Count > 1)
                CurrRange2 = Unit.GetCurrRange(sysSet.ListCurrRange[1]);
            if (sysSet.ListCurrRange.Count > 2)
                CurrRange3 = Unit.GetCurrRange(sysSet.ListCurrRange[2]);
            if (sysSet.ListCurrRange.Count > 3)
                CurrRange4 = Unit.GetCurrRange(sysSet.ListCurrRange[3]);
            PrtRange = sysSet.PrtRange;
            IsNominalSpecificCap = sysSet.IsNominalSpecificCap;
            DefaultRecordTime = sysSet.DefaultRecordTime;
            MinRecordTime = sysSet.MinRecordTime;

            StepType.type[] steptypes = StepType.NormalStepTypeColleges;
            if (RuntimeData.SysConfig.sysSet.StartModee81 == Common.SystemSet.StartMode81.Professional)
            {
                steptypes = StepType.AllStepTypeColleges;
            }
            else
            {
                steptypes = StepType.NormalStepTypeColleges;
            }

            List<DataGridStepColorModel> list = new List<DataGridStepColorModel>();
            foreach (StepType.type step in steptypes)
            {
                var model = new DataGridStepColorModel();
                model.StepType = step;
                // Checked state comes from the passed settings. InitStepColor sets theme colors
                // first, so InitStoredStepColor overrides only the colors that are stored;
                // reversing the two calls would let the theme colors overwrite stored ones.
                model.IsChecked = sysSet.ListStepType.Contains(step);
                InitStepColor(model);
                InitStoredStepColor(model, sysSet);
                list.Add(model);
            }
            StepTypeSource = list;

            IsShowSingleStepCurrRange = sysSet.ListSysHideItem.Contains(SysHideItem.HideType.singleStepRange);
            IsShowAux = sysSet.ListSysHideItem.Contains(SysHideItem.HideType.Aux);
            IsShowTempBox = sysSet.ListSysHideItem.Contains(SysHideItem.HideType.TempBox);
            IsShowOther = sysSet.ListSysHideItem.Contains(SysHideItem.HideType.Other);
            IsZeroRecord = _globalPrt.ZeroRecord == 0 ? true : false;
            StepDisplayMode = sysSet.StepDisplayMode;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sysConfig"></param>
        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            SystemSet sysSet = sysConfig.sysSet;
            sysSet.VoltRange = RangeVolt;
            sysSet.AuxVoltRange = RangeAuxVolt;
            sysSet.AuxTempRange = RangeAuxTemp;
            // Example: RangeCurr 0.0005 gives 0, so CurrRange keeps its loaded value; RangeCurr 5
            // gives -5, which is written.
            int range = GetCurrRange(RangeCurr);
            if (range != 0)
                sysSet.CurrRange = range;
            // Rebuilt in order 1 to 4 so that index 0 to 3 match what Init reads back; a range
            // below 0.001 is stored as 0.
            sysSet.ListCurrRange.Clear();
            // After a save the list always has exactly four entries, whatever length it had
            // before.
            sysSet.ListCurrRange.Add((float)GetCurrRange(CurrRange1));
            sysSet.ListCurrRange.Add((float)GetCurrRange(CurrRange2));
            sysSet.ListCurrRange.Add((float)GetCurrRange(CurrRange3));
            sysSet.ListCurrRange.Add((float)GetCurrRange(CurrRange4));
            sysSet.PrtRange = PrtRange;
            sysSet.IsNominalSpecificCap = IsNominalSpecificCap;
            sysSet.DefaultRecordTime = DefaultRecordTime;
            sysSet.MinRecordTime = MinRecordTime;

            // All four collections are cleared and rebuilt only from the grid rows. Checked state,
            // names and colors for step types that have no row in the current grid are therefore
            // dropped from the settings.
            sysSet.ListStepType.Clear();
            sysSet.DicStepStepTypeCustom.Clear();
            sysSet.DicStepColor.Clear();
            sysSet.DicStepBlackColor.Clear();
            foreach (DataGridStepColorModel item in StepTypeSource)
            {
                if (item.IsChecked)
                {
                    sysSet.ListStepType.Add(item.StepType);
                }
                // Null or empty names are not stored, so clearing a row's name removes its entry.
                if (!string.IsNullOrEmpty(item.CustomName))
                {
                    sysSet.DicStepStepTypeCustom.Add(item.StepType, item.CustomName);
                }
                // Colors are written for every row, including rows that still show theme colors.
                // Each brush is turned into its color and converted to the form the dictionaries
                // hold, which InitStoredStepColor converts back on load.
                sysSet.DicStepColor[item.StepType] = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(item.ForeColorBrush.ToColor());
                sysSet.DicStepBlackColor[item.StepType] = WpfCommon.Helpers.ColorConverterUtil.GetWfColor(item.BackColorBrush.ToColor());
            }

            // Cleared first, so a flag that is now false loses its entry.
            sysSet.ListSysHideItem.Clear();
            if (IsShowSingleStepCurrRange)
                sysSet.ListSysHideItem.Add(SysHideItem.HideType.singleStepRange);
            if (IsShowAux)
                sysSet.ListSysHideItem.Add(SysHideItem.HideType.Aux);
            if (IsShowTempBox)
                sysSet.ListSysHideItem.Add(SysHideItem.HideType.TempBox);
            if (IsShowOther)
                sysSet.ListSysHideItem.Add(SysHideItem.HideType.Other);
            // PrtWhenPanErr is set to 0 on every save, whatever value was loaded, and the print
            // settings are saved at this point rather than with sysConfig.
            _globalPrt.ZeroRecord = (byte)(IsZeroRecord ? 0 : 1);         //0为记录
            _globalPrt.PrtWhenPanErr = (byte)0;         //0为不记录
            _globalPrt.Save();  

            sysSet.StepDisplayMode = StepDisplayMode;
        }

        /// <summary>
        /// Like Init and RefreshDisplay, this applies stored custom names and colors, but falls
        /// back to black text on white when a step has no stored color. The step set still comes
        /// from RuntimeData.SysConfig, not from the argument.
        /// </summary>
        public void InitStepColor(SystemSet sysSetting)
        {
            StepType.type[] steptypes = StepType.NormalStepTypeColleges;
            if (RuntimeData.SysConfig.sysSet.StartModee81 == Common.SystemSet.StartMode81.Professional)
            {
                steptypes = StepType.AllStepTypeColleges;
            }
            else
            {
                steptypes = StepType.NormalStepTypeColleges;
            }
            List<DataGridStepColorModel> list = new List<DataGridStepColorModel>();
            foreach (StepType.type step in steptypes)
            {
                var model = new DataGridStepColorModel();
                model.StepType = step;
                // Reads checked state, names and colors from the argument, even though the step
                // set comes from the runtime settings.
                model.IsChecked = sysSetting.ListStepType.Contains(step);
                if (sysSetting.DicStepStepTypeCustom.ContainsKey(step))
                {
                    model.CustomName = sysSetting.DicStepStepTypeCustom[step];
                }
                // Each row gets new brushes and InitStepColor(model) is not called, so theme
                // colors and the transparent background never apply in this method.
                model.ForeColorBrush = new SolidColorBrush(Colors.Black);
                if (sysSetting.DicStepColor.ContainsKey(step))
                {
                    model.ForeColorBrush = WpfCommon.Helpers.ColorConverterUtil.GetWpfColor(sysSetting.DicStepColor[step]).ToBrush();
                }
                model.BackColorBrush = new SolidColorBrush(Colors.White);
                if (sysSetting.DicStepBlackColor.ContainsKey(step))
                {
                    model.BackColorBrush = WpfCommon.Helpers.ColorConverterUtil.GetWpfColor(sysSetting.DicStepBlackColor[step]).ToBrush();
                }

                list.Add(model);
            }
            StepTypeSource = list;
        }
        /// <summary>
        /// 刷新界面显示
        /// </summary>
        public void RefreshDisplay()
        {
            // Rebuilds the rows from the current runtime settings. Checked state follows
            // ListStepType, and the stored custom names and colors are kept as Init loads them.
            SystemSet sysSetting = RuntimeData.SysConfig.sysSet;
            StepType.type[] steptypes = StepType.NormalStepTypeColleges;
            if (RuntimeData.SysConfig.sysSet.StartModee81 == Common.SystemSet.StartMode81.Professional)
            {
                steptypes = StepType.AllStepTypeColleges;
            }
            else
            {
                steptypes = StepType.NormalStepTypeColleges;
            }

            // Unlike Init, this leaves the ranges, record times, hide flags and print settings
            // untouched and rebuilds only the step type rows.
            List<DataGridStepColorModel> list = new List<DataGridStepColorModel>();
            foreach (StepType.type step in steptypes)
            {
                var model = new DataGridStepColorModel();
                model.StepType = step;
                model.IsChecked = sysSetting.ListStepType.Contains(step);
                // Same order as in Init: theme colors first, then the stored name and colors on
                // top.
                InitStepColor(model);
                InitStoredStepColor(model, sysSetting);
                list.Add(model);
            }
            StepTypeSource = list;
        }

        /// <summary>
        /// Background is always transparent. The first matching branch wins, so charge and
        /// discharge are tested before the single-type checks, and anything unmatched uses
        /// MainForeground.
        /// </summary>
        /// <summary>
        /// Gives the row its stored custom name, and its stored colors over the theme colors where
        /// they are stored, so that a save writes them back.
        /// </summary>
        private void InitStoredStepColor(DataGridStepColorModel model, SystemSet sysSetting)
        {
            // Sets CustomName to null when none is stored, overwriting any name the row already
            // had.
            model.CustomName = sysSetting.DicStepStepTypeCustom.ContainsKey(model.StepType) ? sysSetting.DicStepStepTypeCustom[model.StepType] : null;
            // Where no color is stored, the brush set earlier stays. Init and RefreshDisplay call
            // InitStepColor(model) first, so that brush is the theme brush.
            if (sysSetting.DicStepColor.ContainsKey(model.StepType))
            {
                model.ForeColorBrush = WpfCommon.Helpers.ColorConverterUtil.GetWpfColor(sysSetting.DicStepColor[model.StepType]).ToBrush();
            }
            if (sysSetting.DicStepBlackColor.ContainsKey(model.StepType))
            {
                model.BackColorBrush = WpfCommon.Helpers.ColorConverterUtil.GetWpfColor(sysSetting.DicStepBlackColor[model.StepType]).ToBrush();
            }
        }

        private void InitStepColor(DataGridStepColorModel model)
        {
            model.BackColorBrush = new SolidColorBrush(Colors.Transparent);
            if (StepType.IsCharge(model.StepType))
            {
                // Each resource is looked up in Application.Current.Resources at call time, so the
                // brush follows the current skin. The explicit cast throws if a resource is not a
                // SolidColorBrush.
                model.ForeColorBrush = (SolidColorBrush)System.Windows.Application.Current.Resources["ChargeBrush"];
                return;
            }
            if (StepType.IsDisCharge(model.StepType))
            {
                model.ForeColorBrush = (SolidColorBrush)System.Windows.Application.Current.Resources["DischargeBrush"];
                return;
            }
            if (model.StepType == StepType.type.Rest)
            {
                model.ForeColorBrush = (SolidColorBrush)System.Windows.Application.Current.Resources["RestBrush"];
                return;
            }
            if (model.StepType == StepType.type.Pause)
            {
                model.ForeColorBrush = (SolidColorBrush)System.Windows.Application.Current.Resources["PauseBrush"];
                return;
            }
            // Cycle and END get the same brush as the fallback below.
            if (model.StepType == StepType.type.Cycle || model.StepType == StepType.type.END)
            {
                model.ForeColorBrush = (SolidColorBrush)System.Windows.Application.Current.Resources["MainForeground"];
                return;
            }
            model.ForeColorBrush = (SolidColorBrush)System.Windows.Application.Current.Resources["MainForeground"];
        }

        /// <summary>
        /// Turns a displayed range into the stored integer by its size. Below 0.001 gives 0. 1000
        /// or more is truncated and stays positive (2000.7 gives 2000). Below 1 is multiplied by
        /// 1e9, truncated and negated. From 1 to below 1000 it is truncated and negated (5.8 gives
        /// -5).
        /// </summary>
        private int GetCurrRange(double dRange)
        {
            // This also catches zero and negative input. A 0 result leaves CurrRange unchanged in
            // SaveToSystemSetting, but it is written as 0 into ListCurrRange.
            if (dRange < 0.001)
            {
                //未修改
                return 0;
            }
            if (dRange >= 1000)
            {
                //mA
                return (int)dRange;
            }
            // Example: 0.5 gives -500000000. Since the value is below 1, the product stays below
            // 1e9 and fits in an int.
            if (dRange < 1)
            {
                //uA
                return -(int)(dRange * 1000000000);
            }

            //A
            return -(int)dRange;
        }
    }
}
