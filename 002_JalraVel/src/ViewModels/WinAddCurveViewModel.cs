/*
 * Backs a window that edits a list of custom curve definitions: the user picks one curve, an X
 * quantity and lines on up to four Y axes, and these choices are written back into that curve's
 * CurveParam. Choosing an X entry rebuilds the four Y lists from the YAxis table and selects the
 * first entry of each list. Every Y selection goes through AddYLine, which keeps
 * CurveAxisParamList holding the lines plotted on each axis. UpdateDataToSelectCurve copies the X
 * type, background, ordered Y lines, Q0, voltage interval and battery model name into
 * SelectAdvCurve, and NoUpDataFlag suppresses it while OnCurveSelectChanged loads a stored curve
 * back into the lists. InitXAxis has to run before a curve is selected, because loading matches
 * against XAxisList and the Y lists that it produces.
 */
using Common;
using Common.Nda;
using static Common.Nda.Curve;
using Infrastructure.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using JalraVel.Models;
using WpfCommon;

namespace JalraVel.ViewModels
{
    public class WinAddCurveViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 数据文件
        /// </summary>
        private IBTSFile _file = null;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes the property name from a lambda such as x =&gt; x.LabelName, so the compiler
        /// checks the name. A body that is not a plain member access raises nothing.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<WinAddCurveViewModel, T>> property)
        {
            var member = property.Body as MemberExpression;
            if (member == null)
                return;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(member.Member.Name));
        }

        /// <summary>
        /// 操作模式，新建自定义曲线，更新系统配置曲线
        /// </summary>
        public WinStartType StartType
        {
            get { return _startType; }
            set
            {
                if (_startType == value)
                    return;
                _startType = value;

                // Raising change notifications for command properties makes bound controls read
                // those getters again, and each getter returns a new RelayCommand.
                this.RaisePropertyChanged(x => x.SelectBackColorCmd);
                this.RaisePropertyChanged(x => x.CurverRenameCmd);
                this.RaisePropertyChanged(x => x.StartType);
            }
        }
        private WinStartType _startType;

        /// <summary>
        /// 是否暂停将设置更新到选中曲线
        /// </summary>
        public bool NoUpDataFlag = false;

        /// <summary>
        /// 是否绘制自定义变量
        /// </summary>
        public bool AuxCurve
        {
            get { return _auxCurve; }
            set
            {
                if (_auxCurve == value)
                    return;
                _auxCurve = value;

                this.RaisePropertyChanged(x => x.AuxCurve);
            }
        }
        /// <summary>
        /// Defaults to true, so SetYAxis adds auxiliary-channel roots for Time and Index X axes
        /// unless this is cleared before InitXAxis runs.
        /// </summary>
        private bool _auxCurve = true;

        /// <summary>
        /// 自定义曲线集合
        /// </summary>
        public ObservableCollection<ExportCustomCurveModel> CurveSetList
        {
            get { return _curveSetList; }
            set
            {
                if (object.Equals(CurveSetList, value))
                    return;
                _curveSetList = value;

                // Announcing the three list commands with the list makes bound controls fetch
                // fresh command instances that act on the new collection.
                this.RaisePropertyChanged(x => x.CurverDeleteCmd);
                this.RaisePropertyChanged(x => x.CurverRenameCmd);
                this.RaisePropertyChanged(x => x.CurverAddCmd);

                this.RaisePropertyChanged(x => x.CurveSetList);
            }
        }
        private ObservableCollection<ExportCustomCurveModel> _curveSetList;

        /// <summary>
        /// 选择的自定义曲线
        /// </summary>
        public ExportCustomCurveModel SelectAdvCurve
        {
            get { return _selectAdvCurve; }
            set
            {
                if (object.Equals(_selectAdvCurve, value))
                    return;
                _selectAdvCurve = value;

                // OnCurveSelectChanged runs before the change notification, so listeners of
                // SelectAdvCurve see the X and Y lists already loaded from the new curve.
                OnCurveSelectChanged();
                this.RaisePropertyChanged(x => x.SelectAdvCurve);
            }
        }
        private ExportCustomCurveModel _selectAdvCurve;

        /// <summary>
        /// X轴集合
        /// </summary>
        public ObservableCollection<CurveAxisModel> XAxisList
        {
            get { return _xAxisList; }
            set
            {
                if (object.Equals(XAxisList, value))
                    return;
                _xAxisList = value;
                this.RaisePropertyChanged(x => x.XAxisList);
            }
        }
        private ObservableCollection<CurveAxisModel> _xAxisList;

        /// <summary>
        /// Y1轴集合
        /// </summary>
        public ObservableCollection<CurveAxisModel> Y1AxisList
        {
            get { return _y1AxisList; }
            set
            {
                if (object.Equals(Y1AxisList, value))
                    return;
                _y1AxisList = value;
                this.RaisePropertyChanged(x => x.Y1AxisList);
            }
        }
        private ObservableCollection<CurveAxisModel> _y1AxisList;

        /// <summary>
        /// Y2轴集合
        /// </summary>
        public ObservableCollection<CurveAxisModel> Y2AxisList
        {
            get { return _y2AxisList; }
            set
            {
                if (object.Equals(Y2AxisList, value))
                    return;
                _y2AxisList = value;
                this.RaisePropertyChanged(x => x.Y2AxisList);
            }
        }
        private ObservableCollection<CurveAxisModel> _y2AxisList;

        /// <summary>
        /// Y3轴集合
        /// </summary>
        public ObservableCollection<CurveAxisModel> Y3AxisList
        {
            get { return _y3AxisList; }
            set
            {
                if (object.Equals(Y3AxisList, value))
                    return;
                _y3AxisList = value;
                this.RaisePropertyChanged(x => x.Y3AxisList);
            }
        }
        private ObservableCollection<CurveAxisModel> _y3AxisList;

        /// <summary>
        /// Y4轴集合
        /// </summary>
        public ObservableCollection<CurveAxisModel> Y4AxisList
        {
            get { return _y4AxisList; }
            set
            {
                if (object.Equals(Y4AxisList, value))
                    return;
                _y4AxisList = value;
                this.RaisePropertyChanged(x => x.Y4AxisList);
            }
        }
        private ObservableCollection<CurveAxisModel> _y4AxisList;

        /// <summary>
        /// 选择的X轴
        /// </summary>
        public CurveAxisModel SelectXAxis
        {
            get { return _selectXAxis; }
            set
            {
                if (object.Equals(_selectXAxis, value))
                    return;
                _selectXAxis = value;

                // SetYAxis rebuilds the four Y lists for the new X type. UpdateDataToSelectCurve
                // then stores the result, unless NoUpDataFlag is set.
                OnXSelectChanged();
                this.RaisePropertyChanged(x => x.SelectXAxis);
            }
        }
        private CurveAxisModel _selectXAxis;

        /// <summary>
        /// 选择的Y1轴
        /// </summary>
        public CurveAxisModel SelectY1Axis
        {
            get { return _selectY1Axis; }
            set
            {
                if (object.Equals(_selectY1Axis, value))
                    return;
                _selectY1Axis = value;

                // Each Y selection goes straight to AddYLine for its own axis. The Y2 to Y4
                // setters do the same with YRight, YRight1of1 and YRight2of1.
                OnY1SelectChanged();
                this.RaisePropertyChanged(x => x.SelectY1Axis);
            }
        }
        private CurveAxisModel _selectY1Axis;

        /// <summary>
        /// 选择的Y2轴
        /// </summary>
        public CurveAxisModel SelectY2Axis
        {
            get { return _selectY2Axis; }
            set
            {
                if (object.Equals(_selectY2Axis, value))
                    return;
                _selectY2Axis = value;

                OnY2SelectChanged();
                this.RaisePropertyChanged(x => x.SelectY2Axis);
            }
        }
        private CurveAxisModel _selectY2Axis;

        /// <summary>
        /// 选择的Y3轴
        /// </summary>
        public CurveAxisModel SelectY3Axis
        {
            get { return _selectY3Axis; }
            set
            {
                if (object.Equals(_selectY3Axis, value))
                    return;
                _selectY3Axis = value;

                OnY3SelectChanged();
                this.RaisePropertyChanged(x => x.SelectY3Axis);
            }
        }
        private CurveAxisModel _selectY3Axis;

        /// <summary>
        /// 选择的Y4轴
        /// </summary>
        public CurveAxisModel SelectY4Axis
        {
            get { return _selectY4Axis; }
            set
            {
                if (object.Equals(_selectY4Axis, value))
                    return;
                _selectY4Axis = value;

                OnY4SelectChanged();
                this.RaisePropertyChanged(x => x.SelectY4Axis);
            }
        }
        private CurveAxisModel _selectY4Axis;

        /// <summary>
        /// 添加的坐标轴集合
        /// </summary>
        public ObservableCollection<CurveAxisParamModel> CurveAxisParamList
        {
            get { return _curveAxisParamList; }
            set
            {
                if (object.Equals(CurveAxisParamList, value))
                    return;
                _curveAxisParamList = value;
                this.RaisePropertyChanged(x => x.CurveAxisParamList);
            }
        }
        /// <summary>
        /// Created once here and subscribed in the constructor. The DQDV, DVDQ and battery-model
        /// flags follow this instance's contents through CurveAxisParamList_CollectionChanged.
        /// </summary>
        private ObservableCollection<CurveAxisParamModel> _curveAxisParamList = new ObservableCollection<CurveAxisParamModel>();

        /// <summary>
        /// 是否包含容量增量曲线
        /// </summary>
        public bool SelectDQDV
        {
            get { return _selectDQDV; }
            set
            {
                if (_selectDQDV == value)
                    return;
                _selectDQDV = value;

                this.RaisePropertyChanged(x => x.SelectDQDV);
            }
        }
        private bool _selectDQDV = false;

        /// <summary>
        /// 是否包含电压增量曲线
        /// </summary>
        public bool SelectDVDQ
        {
            get { return _selectDVDQ; }
            set
            {
                if (_selectDVDQ == value)
                    return;
                _selectDVDQ = value;

                this.RaisePropertyChanged(x => x.SelectDVDQ);
            }
        }
        private bool _selectDVDQ = false;

        /// <summary>
        /// 设定的Q0容量
        /// </summary>
        public string Q0
        {
            get { return _q0; }
            set
            {
                // Compared as raw text, so "1" and "1.0" count as different values, even though
                // UpdateDataToSelectCurve parses both to 1.
                if (string.Equals(_q0, value, StringComparison.Ordinal))
                    return;
                _q0 = value;

                this.RaisePropertyChanged(x => x.Q0);
            }
        }
        private string _q0;

        /// <summary>
        /// 设定的增量电压间隔
        /// </summary>
        public string DQDVVolInterval
        {
            get { return _dqdvVolInterval; }
            set
            {
                if (string.Equals(_dqdvVolInterval, value, StringComparison.Ordinal))
                    return;
                _dqdvVolInterval = value;

                this.RaisePropertyChanged(x => x.DQDVVolInterval);
            }
        }
        private string _dqdvVolInterval;

        /// <summary>
        /// 背景颜色
        /// </summary>
        public System.Drawing.Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                // System.Drawing.Color equality also compares the name and known-color state, so
                // Color.White and FromArgb(255, 255, 255, 255) count as different values and raise
                // a change.
                if (_backgroundColor == value)
                    return;
                _backgroundColor = value;

                // This setter does not call UpdateDataToSelectCurve, so a new color reaches the
                // selected curve only at the next write-back triggered by an axis change.
                this.RaisePropertyChanged(x => x.SelectBackColorCmd);
                this.RaisePropertyChanged(x => x.BackgroundColor);
            }
        }
        private System.Drawing.Color _backgroundColor = System.Drawing.Color.White;

        /// <summary>
        /// 标签名称
        /// </summary>
        public string LabelName
        {
            get { return _labelName; }
            set
            {
                if (string.Equals(_labelName, value, StringComparison.Ordinal))
                    return;
                _labelName = value;
                // CurverAddCmd is re-announced because its lambda reads LabelName when it runs.
                this.RaisePropertyChanged(x => x.CurverAddCmd);
                this.RaisePropertyChanged(x => x.LabelName);
            }
        }
        private string _labelName;

        /// <summary>
        /// X显示类别
        /// </summary>
        public AxisType[] XAxis
        {
            get { return _xAxis; }
            set
            {
                if (object.Equals(XAxis, value))
                    return;
                _xAxis = value;
                this.RaisePropertyChanged(x => x.XAxis);
            }
        }
        /// <summary>
        /// Starting set of X quantities. InitXAxis turns each one into an entry in the "X" radio
        /// group.
        /// </summary>
        private AxisType[] _xAxis = Common.Nda.Curve.XAxis;

        /// <summary>
        /// Y显示类别
        /// </summary>
        public Dictionary<AxisType, AxisType[]> YAxis
        {
            get { return _yAxis; }
            set
            {
                if (object.Equals(YAxis, value))
                    return;
                _yAxis = value;
                this.RaisePropertyChanged(x => x.YAxis);
            }
        }
        /// <summary>
        /// Maps each X quantity to the Y quantities allowed with it. SetYAxis does nothing for an X
        /// type that has no key in this dictionary.
        /// </summary>
        private Dictionary<AxisType, AxisType[]> _yAxis = Common.Nda.Curve.YAxis;

        //   线段显示
        public bool IsLineChart
        {
            get { return _isLineChart; }
            set
            {
                if (_isLineChart == value)
                    return;
                _isLineChart = value;

                this.RaisePropertyChanged(x => x.IsLineChart);
            }
        }
        private bool _isLineChart;

        /// <summary>
        /// 电池模型名字
        /// </summary>
        public string BatteryModel
        {
            get { return _batteryModel; }
            set
            {
                if (string.Equals(_batteryModel, value, StringComparison.Ordinal))
                    return;
                _batteryModel = value;

                this.RaisePropertyChanged(x => x.BatteryModel);
            }
        }
        private string _batteryModel;

        /// <summary>
        /// 是否显示电池模型控件（展开）
        /// </summary>
        public bool IsShowBatteryModel
        {
            get { return _isShowBatteryModel; }
            set
            {
                if (_isShowBatteryModel == value)
                    return;
                _isShowBatteryModel = value;
                this.RaisePropertyChanged(x => x.IsShowBatteryModel);
            }
        }
        private bool _isShowBatteryModel;

        /// <summary>
        /// 是否显示模拟曲线
        /// </summary>
        public bool IsShowPredictionCurve
        {
            get { return _isShowPredictionCurve; }
            set
            {
                if (_isShowPredictionCurve == value)
                    return;
                _isShowPredictionCurve = value;

                this.RaisePropertyChanged(x => x.IsShowPredictionCurve);
            }
        }
        private bool _isShowPredictionCurve;


        /// <summary>
        /// file supplies the auxiliary channels that SetYAxis offers; when it is null, only VAux
        /// and TAux roots without channels appear. The subscription ties the derived flags to the
        /// collection created by the field initializer.
        /// </summary>
        public WinAddCurveViewModel(IBTSFile file = null, WinStartType startType = WinStartType.New)
        {
            _file = file;
            StartType = startType;
            CurveAxisParamList.CollectionChanged += CurveAxisParamList_CollectionChanged;
        }

        private void CurveAxisParamList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Recomputes three flags from scratch on every change. SelectDQDV is true when any
            // line is IncreaCapVol or DiffCap, SelectDVDQ when any line is DiffVol, and
            // IsShowBatteryModel when any line is ChargeCapCalc. For example, removing the only
            // DiffVol line turns SelectDVDQ false.
            if (CurveAxisParamList == null)
            {
                SelectDQDV = false;
                SelectDVDQ = false;
                IsShowBatteryModel = false;
                return;
            }

            //容量增量曲线
            SelectDQDV = CurveAxisParamList.Count(item =>
                item.YCurveAxis.CurveLineParam.AxisType == AxisType.IncreaCapVol
                || item.YCurveAxis.CurveLineParam.AxisType == AxisType.DiffCap) > 0;

            //电压增量曲线
            SelectDVDQ = CurveAxisParamList.Count(item =>
                item.YCurveAxis.CurveLineParam.AxisType == AxisType.DiffVol) > 0;

            //电池模型
            IsShowBatteryModel = CurveAxisParamList.Count(item =>
                item.YCurveAxis.CurveLineParam.AxisType == AxisType.ChargeCapCalc) > 0;
        }

        /// <summary>
        /// 初始化X轴
        /// </summary>
        public void InitXAxis()
        {
            // Rebuilds XAxisList from scratch, so earlier X entry objects are dropped. Every entry
            // uses AuxDataType Normal and is not a sub entry.
            XAxisList = new ObservableCollection<CurveAxisModel>();
            var axisTypes = XAxis;
            if (StartType == WinStartType.Father)
                axisTypes = XAxis;

            foreach (AxisType type in axisTypes)
            {
                XAxisList.Add(new CurveAxisModel(new CurveLineParam() { AxisType = type, AuxDataType = AuxDataType.type.Normal }, false)
                    { GroupName = "X" });
            }
            // The first X entry is checked and selected, and OnXSelectChanged builds the Y lists
            // from it. The explicit SetYAxis then builds them once more for the same X type, which
            // again places each axis's first quantity as a line.
            if (XAxisList.Count > 0)
            {
                XAxisList[0].IsChecked = true;
                SelectXAxis = XAxisList[0];
                SetYAxis();
            }
        }

        private void OnXSelectChanged()
        {
            SetYAxis();
            UpdateDataToSelectCurve();
        }

        private void OnCurveSelectChanged()
        {
            // Set before anything is loaded, so the property changes below do not write a
            // half-loaded state back into the curve through UpdateDataToSelectCurve.
            NoUpDataFlag = true;
            if (SelectAdvCurve == null)
                return;

            //背景颜色
            BackgroundColor = SelectAdvCurve.CurveParam.BackColor;

            // X轴类型
            var xAxis = XAxisList.Where(item => item.CurveLineParam.AxisType == SelectAdvCurve.CurveParam.XType).FirstOrDefault();
            // When the stored X type is not in XAxisList, loading ends here: the flag is cleared,
            // and the Y lists and CurveAxisParamList keep whatever the previous state left in
            // them.
            if (xAxis == null)
            {
                NoUpDataFlag = false;
                return;
            }
            NoUpDataFlag = true;
            xAxis.IsChecked = true;
            // Setting SelectXAxis rebuilds the Y lists through OnXSelectChanged. The SelectYn
            // assignments inside SetYAxis add default lines through AddYLine.
            SelectXAxis = xAxis;
            SetYAxis();

            // Clear drops those default lines, so that only the lines stored in the curve are
            // added back below.
            CurveAxisParamList.Clear();
            //Y轴类型
            foreach (var yAxis in SelectAdvCurve.CurveParam.ListYLine)
            {
                ObservableCollection<CurveAxisModel> YAxisList = null;
                // Maps the stored axis to its list: YLeft to Y1, YRight to Y2, YRight1of1 to Y3
                // and YRight2of1 to Y4. Any other value leaves the list null and the line is
                // skipped.
                switch (yAxis.YAxisType)
                {
                    case YAxisType.YLeft:
                        YAxisList = Y1AxisList;
                        break;
                    case YAxisType.YRight:
                        YAxisList = Y2AxisList;
                        break;
                    case YAxisType.YRight1of1:
                        YAxisList = Y3AxisList;
                        break;
                    case YAxisType.YRight2of1:
                        YAxisList = Y4AxisList;
                        break;
                    default:
                        break;
                }

                if (YAxisList != null)
                {
                    // Matches on the quantity and on the unit type rather than on the exact
                    // AuxDataType, so a stored aux line finds the shared root that AddAuxAxis
                    // created for its unit. A stored line with no match is skipped.
                    CurveAxisModel tempCurveAxis = YAxisList.Where(item => item.CurveLineParam.AxisType == yAxis.AxisType
                             && AuxDataType.UnitType(item.CurveLineParam.AuxDataType) == AuxDataType.UnitType(yAxis.AuxDataType)).FirstOrDefault();
                    if (tempCurveAxis == null) continue;
                    //重设所有坐标为非选择
                    foreach (var item in YAxisList)
                    {
                        // Unchecking the whole list leaves only the entry being loaded checked.
                        // When two stored lines share one axis, the later one ends up checked.
                        item.IsChecked = false;
                    }

                    // AuxID and AuxType both zero select the root entry itself. Otherwise the
                    // matching channel under the root is checked, the root is expanded, and that
                    // channel becomes the line. If no channel matches, the root is used but stays
                    // unchecked.
                    if (yAxis.AuxID == 0 && yAxis.AuxType == 0)
                    {
                        tempCurveAxis.IsChecked = true;
                    }
                    else
                    {
                        foreach (var item in tempCurveAxis.AuxCurveParamList)
                        {
                            if (item.CurveLineParam.AuxID == yAxis.AuxID && item.CurveLineParam.AuxType == yAxis.AuxType)
                            {
                                tempCurveAxis.IsExpend = true;
                                item.IsChecked = true;
                                tempCurveAxis = item;
                                break;
                            }
                        }
                    }

                    // AddYLine adds the line to CurveAxisParamList here, since the SelectYn setter
                    // skips it when the entry is already selected.
                    AddYLine(tempCurveAxis, yAxis.YAxisType);
                    // Assigning the selection keeps the radio state in step with the loaded line.
                    // When the value changes, the setter calls AddYLine again, which finds this
                    // model as sameMark and adds no second entry.
                    switch (yAxis.YAxisType)
                    {
                        case YAxisType.YLeft:
                            SelectY1Axis = tempCurveAxis;
                            break;
                        case YAxisType.YRight:
                            SelectY2Axis = tempCurveAxis;
                            break;
                        case YAxisType.YRight1of1:
                            SelectY3Axis = tempCurveAxis;
                            break;
                        case YAxisType.YRight2of1:
                            SelectY4Axis = tempCurveAxis;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Indexes are renumbered once after all stored lines are in, and only then are writes
            // re-enabled. The Q0, interval and battery-name setters below do not call
            // UpdateDataToSelectCurve.
            RefreshIndex();
            NoUpDataFlag = false;

            //设定的Q0容量
            Q0 = SelectAdvCurve.CurveParam.Q0.ToString();
            //设定的增量电压间隔
            DQDVVolInterval = SystemUnit.ToDisplayValueStr(SelectAdvCurve.CurveParam.DqdvVoltInterval, Unit.UnitIndex.V);
            //电池模型名称
            BatteryModel = SelectAdvCurve.CurveParam.BatModelName;
        }

        private void OnY1SelectChanged()
        {
            AddYLine(SelectY1Axis, YAxisType.YLeft);
        }

        private void OnY2SelectChanged()
        {
            AddYLine(SelectY2Axis, YAxisType.YRight);
        }

        private void OnY3SelectChanged()
        {
            AddYLine(SelectY3Axis, YAxisType.YRight1of1);
        }

        private void OnY4SelectChanged()
        {
            AddYLine(SelectY4Axis, YAxisType.YRight2of1);
        }

        /// <summary>
        /// 添加坐标轴
        /// </summary>
        public void AddYLine(CurveAxisModel yCurveAxis, YAxisType yAxisType)
        {
            // C# locks are reentrant on the same thread, so a nested AddYLine call, such as the
            // one RemoveYLine makes, does not deadlock.
            lock (addLock)
            {
                if (yCurveAxis == null)
                    return;

                // Only lines on the target axis are considered. Lines on the other three axes are
                // neither removed nor replaced here, although RefreshIndex renumbers them.
                var curveAxisList = CurveAxisParamList.Where(param => param.YCurveAxis.CurveLineParam.YAxisType == yAxisType).ToList();
                // Picking an entry whose AxisType is None empties this axis: every line on it is
                // removed and the change is stored.
                if (yCurveAxis.CurveLineParam.AxisType == AxisType.None)
                {
                    //清空坐标
                    foreach (var param in curveAxisList)
                    {
                        CurveAxisParamList.Remove(param);
                    }

                    //标识符号刷新
                    RefreshIndex();
                    UpdateDataToSelectCurve();
                    return;
                }
                else
                {
                    //移除坐标
                    var removeAxis = new List<CurveAxisParamModel>();
                    CurveAxisParamModel sameMark = null;
                    // For each existing line on this axis, the same model is kept and reused. A
                    // line with a different quantity or unit type is removed. The existing line is
                    // also removed when either it or the new line is a statistic, meaning AuxID
                    // and AuxType are both zero. Only separate channels of one quantity and unit
                    // stay together. For example: Y1 shows voltage; picking aux channel 3 removes
                    // voltage; picking channel 4 of the same unit keeps 3, giving two lines.
                    foreach (var param in curveAxisList)
                    {
                        if (param.YCurveAxis == yCurveAxis)
                        {
                            sameMark = param;
                        }
                        else if (param.YCurveAxis.CurveLineParam.AxisType != yCurveAxis.CurveLineParam.AxisType)
                        {
                            removeAxis.Add(param);
                        }
                        else if (AuxDataType.UnitType(param.YCurveAxis.CurveLineParam.AuxDataType) != AuxDataType.UnitType(yCurveAxis.CurveLineParam.AuxDataType))
                        {
                            removeAxis.Add(param);
                        }
                        else if (yCurveAxis.CurveLineParam.AuxID == 0 && yCurveAxis.CurveLineParam.AuxType == 0)
                        {
                            //统计值时，先移除
                            removeAxis.Add(param);
                        }
                        else if (param.YCurveAxis.CurveLineParam.AuxID == 0 && param.YCurveAxis.CurveLineParam.AuxType == 0)
                        {
                            //统计值时，先移除
                            removeAxis.Add(param);
                        }
                    }

                    foreach (var item in removeAxis)
                    {
                        CurveAxisParamList.Remove(item);
                    }

                    if (sameMark != null)
                    {
                        // An existing line for the same model stays in place, so its color,
                        // visibility and Index survive reselection.
                        sameMark.YCurveAxis = yCurveAxis;
                    }
                    else
                    {
                        // A new line writes yAxisType into the model's own CurveLineParam, which
                        // is how channel entries from AddAuxAxis, created without a YAxisType, get
                        // their axis. SelectXAxis must be non-null here, because its AxisType is
                        // stored as the line's X type.
                        sameMark = new CurveAxisParamModel();
                        sameMark.StartType = StartType;
                        sameMark.YCurveAxis = yCurveAxis;
                        sameMark.YCurveAxis.CurveLineParam.YAxisType = yAxisType;
                        sameMark.XAxisType = SelectXAxis.CurveLineParam.AxisType;
                        sameMark.IsShow = true;
                        sameMark.Color = SysconfigInit.GetDefaultYColor(sameMark.YCurveAxis.CurveLineParam.YAxisType);
                        // Adding raises CollectionChanged, which recomputes the DQDV, DVDQ and
                        // battery-model flags.
                        CurveAxisParamList.Add(sameMark);
                    }


                    //添加父类的
                    if (yCurveAxis.IsSub && yCurveAxis.ParentModel != null && !yCurveAxis.ParentModel.IsChecked)
                    {
                        // Choosing a channel also checks its root entry, so the root shows as
                        // chosen while any of its channels is plotted.
                        yCurveAxis.ParentModel.IsChecked = true;
                    }
                }

                //标识符号刷新
                RefreshIndex();
                UpdateDataToSelectCurve();
            }
        }

        /// <summary>
        /// Public per-axis entry point for unchecking an entry. This one and RemoveYLine2 to
        /// RemoveYLine4 forward with a fixed YAxisType.
        /// </summary>
        public void RemoveYLine1(CurveAxisModel yCurveAxis)
        {
            RemoveYLine(yCurveAxis, YAxisType.YLeft);
        }

        public void RemoveYLine2(CurveAxisModel yCurveAxis)
        {
            RemoveYLine(yCurveAxis, YAxisType.YRight);
        }

        public void RemoveYLine3(CurveAxisModel yCurveAxis)
        {
            RemoveYLine(yCurveAxis, YAxisType.YRight1of1);
        }

        public void RemoveYLine4(CurveAxisModel yCurveAxis)
        {
            RemoveYLine(yCurveAxis, YAxisType.YRight2of1);
        }

        /// <summary>
        /// 移除坐标轴--统计值，例如：平均电压，最大电压
        /// </summary>
        private void RemoveYLine(CurveAxisModel yCurveAxis, YAxisType yAxisType)
        {
            if (yCurveAxis == null)
                return;

            var removeYAxisList = CurveAxisParamList.Where(param => param.YCurveAxis.CurveLineParam.YAxisType == yAxisType).ToList();
            // The loop runs once per line on this axis. Each pass removes at most one line whose
            // model is yCurveAxis, searching all axes rather than only this one.
            foreach (var item in removeYAxisList)
            {
                //单个移除
                var yCurve = CurveAxisParamList.Where(param => param.YCurveAxis == yCurveAxis).FirstOrDefault();
                if (yCurve != null)
                {
                    CurveAxisParamList.Remove(yCurve);
                }
            }

            // The removal is renumbered and written back before the parent check below, which may
            // add a line again.
            RefreshIndex();
            UpdateDataToSelectCurve();

            //统计项的父容器，需要判断
            if (yCurveAxis.IsSub && yCurveAxis.ParentModel != null && yCurveAxis.ParentModel.IsChecked)
            {
                //清空子统计项时移除父类
                if (yCurveAxis.ParentModel.AuxCurveParamList.Where(item => item.IsChecked).Count() == 0)
                {
                    // Only channels that are still checked are counted, so the caller must uncheck
                    // yCurveAxis before calling for the count to reach zero. When none remain,
                    // AddYLine with the root entry puts a line for the root back on this axis.
                    AddYLine(yCurveAxis.ParentModel, yAxisType);
                }
            }
        }

        /// <summary>
        /// 刷新序号
        /// </summary>
        private void RefreshIndex()
        {
            if (CurveAxisParamList == null || CurveAxisParamList.Count == 0)
                return;

            for (int i = 0; i < CurveAxisParamList.Count; i++)
            {
                CurveAxisParamList[i].Index = i + 1;
            }
        }

        /// <summary>
        /// 设置Y轴集合
        /// </summary>
        private void SetYAxis()
        {
            if (SelectXAxis == null)
                return;

            var axisType = SelectXAxis.CurveLineParam.AxisType;
            // An X type that is absent from YAxis leaves the previous Y lists and selections in
            // place.
            if (!YAxis.ContainsKey(axisType))
                return;

            var yAxisInfo = YAxis[axisType];
            // All four lists are replaced with new instances, so previously selected entries are
            // no longer in any list. CurveAxisParamList can still hold lines that point at them
            // until AddYLine replaces those lines.
            Y1AxisList = new ObservableCollection<CurveAxisModel>();
            Y2AxisList = new ObservableCollection<CurveAxisModel>();
            Y3AxisList = new ObservableCollection<CurveAxisModel>();
            Y4AxisList = new ObservableCollection<CurveAxisModel>();
            var listAxis = new List<ObservableCollection<CurveAxisModel>>() { Y1AxisList, Y2AxisList, Y3AxisList, Y4AxisList };

            for (int i = 0; i < listAxis.Count; i++)
            {
                foreach (AxisType type in yAxisInfo)
                {
                    // Every axis offers the same quantities from the table, and VolChart is never
                    // added here. Each entry is tagged with (YAxisType)i, the enum value equal to
                    // its list index.
                    if (type != AxisType.VolChart)
                    {
                        listAxis[i].Add(new CurveAxisModel(new CurveLineParam() { AxisType = type, AuxDataType = AuxDataType.type.Normal,YAxisType = (YAxisType)i }, false)
                            { GroupName = $"Y{i + 1}" });
                    }
                }

                if (listAxis[i].Count > 0)
                {
                    // The first entry of each list is checked as that axis's default.
                    listAxis[i][0].IsChecked = true;
                }
            }


            // Every list needs at least one entry here, so every row of the YAxis table needs a
            // quantity other than VolChart; otherwise indexing [0] throws. Each assignment runs
            // AddYLine and places that first quantity as a line on its axis.
            SelectY1Axis = listAxis[0][0];
            SelectY2Axis = listAxis[1][0];
            SelectY3Axis = listAxis[2][0];
            SelectY4Axis = listAxis[3][0];

            //添加自定义变量
            if (AuxCurve)
            {
                // Auxiliary channels are offered only against Time or Index on X, and only while
                // AuxCurve is true.
                if (axisType == AxisType.Time || axisType == AxisType.Index)
                {
                    if (_file != null)
                    {
                        // Each aux type that GetAllAuxDataType returns for the file is added to
                        // all four lists, so the same channel can be selected on any axis.
                        foreach (var aux in AuxDataType.GetAllAuxDataType(_file))
                        {
                            for (int i = 0; i < listAxis.Count; i++)
                            {
                                AddAuxAxis(listAxis[i], aux.AuxDataTypee, aux.AuxKey, aux.MapAuxID, i);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < listAxis.Count; i++)
                        {
                            // Without a file, a key of 0 adds no channel entry, so only empty VAux
                            // and TAux roots appear.
                            AddAuxAxis(listAxis[i], AuxDataType.type.VAux, 0, 0, i);
                            AddAuxAxis(listAxis[i], AuxDataType.type.TAux, 0, 0, i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加辅助通道
        /// </summary>
        /// <param name="YAxisList"></param>
        /// <param name="auxDataType"></param>
        /// <param name="nAuxKey"></param>
        /// <param name="nMaxAuxID"></param>
        private void AddAuxAxis(ObservableCollection<CurveAxisModel> YAxisList, AuxDataType.type auxDataType, long nAuxKey, int nMaxAuxID, int yIndex)
        {
            var unitType = AuxDataType.UnitType(auxDataType);
            // Roots are shared per unit type, not per aux type: two aux types with the same unit
            // type end up under one root whose AuxDataType is the first one seen. A non-zero key
            // adds a channel entry under that root, linked back through ParentModel.
            var rootModel = YAxisList.Where(item => item.CurveLineParam.AxisType == AxisType.Aux
                    && AuxDataType.UnitType(item.CurveLineParam.AuxDataType) == unitType).FirstOrDefault();
            if (rootModel == null)
            {
                rootModel = new CurveAxisModel(new CurveLineParam() { AxisType = AxisType.Aux, AuxDataType = auxDataType, YAxisType = (YAxisType)yIndex }, false)
                { GroupName = $"Y{yIndex + 1}" };
                YAxisList.Add(rootModel);
            }

            if (nAuxKey != 0)
            {
                var curveLine = new CurveAxisModel(new CurveLineParam() { AxisType = AxisType.Aux, AuxDataType = auxDataType, AuxKey = nAuxKey, MapAuxID = nMaxAuxID }, true);
                curveLine.ParentModel = rootModel;
                rootModel.AuxCurveParamList.Add(curveLine);
            }
        }

        /// <summary>
        /// 添加坐标
        /// </summary>
        /// <param name="AxisList"></param>
        /// <param name="axisType"></param>
        private void AddAxis(ObservableCollection<CurveAxisModel> AxisList, AxisType axisType, AxisType AddType, int yIndex, string strName = "", string strUnit = "")
        {
            // Adds a root only when no entry of AddType exists yet, so repeated calls add it once.
            // The root carries the signal name and unit with AuxDataType Normal.
            var rootModel = AxisList.Where(item => item.CurveLineParam.AxisType == AddType).FirstOrDefault();
            if (rootModel == null)
            {
                rootModel = new CurveAxisModel(new CurveLineParam() { AxisType = AddType, AuxDataType = AuxDataType.type.Normal, SignalName = strName, SignalUnit = strUnit, YAxisType = (YAxisType)yIndex}, false)
                { GroupName = $"Y{yIndex + 1}" };
                AxisList.Add(rootModel);
            }
        }

        private void AddCustomVarAxis(ObservableCollection<CurveAxisModel> AxisList, AxisType axisType, int yIndex, string strName = "", string strUnit = "")
        {
            // Forwards to AddAxis with CustomVar as the quantity to add.
            AddAxis(AxisList, axisType, AxisType.CustomVar, yIndex, strName, strUnit);
        }
        /// <summary>
        /// Guards the body of AddYLine. RemoveYLine edits CurveAxisParamList outside this lock and
        /// takes it only through its nested AddYLine call.
        /// </summary>
        public object addLock = new object();
        /// <summary>
        /// AddYLine calls UpdateDataToSelectCurve while it holds addLock, so the two locks are
        /// always taken in the order addLock, then this one.
        /// </summary>
        private readonly object UpdateDataLock = new object();
        public void UpdateDataToSelectCurve()
        {
            lock (UpdateDataLock)
            {
                // NoUpDataFlag is true while OnCurveSelectChanged loads a curve. Returning here
                // stops the partly filled lists from being written back into it.
                if (NoUpDataFlag)
                    return;

                if (SelectAdvCurve == null)
                    return;

                // SelectXAxis is null until InitXAxis or a curve load has selected an X entry.
                if (SelectXAxis == null)
                    return;

                //X轴类型
                SelectAdvCurve.CurveParam.XType = SelectXAxis.CurveLineParam.AxisType;

                //背景色
                SelectAdvCurve.CurveParam.BackColor = BackgroundColor;

                //坐标类型
                List<CurveLineParam> listYLine = new List<CurveLineParam>();
                // ListYLine is rebuilt in CurveAxisParamList order, which is the Index order. Each
                // line takes its visibility and color from its row in the list.
                foreach (var yCurveParam in CurveAxisParamList)
                {
                    var yLineParam = yCurveParam.YCurveAxis.CurveLineParam;
                    yLineParam.IsShow = yCurveParam.IsShow;
                    yLineParam.Color = yCurveParam.Color;
                    listYLine.Add(yLineParam);
                }
                SelectAdvCurve.CurveParam.ListYLine = listYLine;

                //增量电压间隔
                if (!string.IsNullOrEmpty(DQDVVolInterval))
                {
                    // An empty interval keeps the stored value. Otherwise SystemUnit converts the
                    // text to the base value for unit V.
                    SelectAdvCurve.CurveParam.DqdvVoltInterval = SystemUnit.ToBaseValue(DQDVVolInterval, Unit.UnitIndex.V);
                }

                //设定的Q0容量
                var q0 = 0.0;
                // double.TryParse uses the current culture. Text that fails to parse, including an
                // empty string, keeps the stored Q0.
                if (double.TryParse(Q0, out q0))
                {
                    SelectAdvCurve.CurveParam.Q0 = q0;
                }

                //电池模型名称
                SelectAdvCurve.CurveParam.BatModelName = BatteryModel;

                // Lets the curve entry update what it displays after its parameters have changed.
                SelectAdvCurve.RefreshDisplay();
            }
        }

        /// <summary>
        /// 检查曲线设定是否重名
        /// </summary>
        public string CheckRepeat()
        {
            // Returns the first name, in list order, that two or more curves share, or an empty
            // string when all names differ. For example, names A, B, A give "A".
            var result = CurveSetList.GroupBy(item => item.DisPlayName).Where(item => item.Count() > 1).ToList();
            if (result == null || result.Count == 0)
                return string.Empty;
            return result.FirstOrDefault().Key;
        }

        /// <summary>
        /// 检查自定义曲线中XY参数是否选择
        /// </summary>
        public bool CheckNoYSelect()
        {
            // True when any selected curve has no Y line.
            var result = CurveSetList.Where(item => item.IsSelect == true && item.CurveParam.ListYLine.Count == 0).ToList();
            return result.Count > 0;
        }

        /// <summary>
        /// 清空自定义曲线中没有选择Y参数的选项
        /// </summary>
        public void ClearNoY()
        {
            // ToList takes a snapshot first, because removing items from an ObservableCollection
            // while enumerating it throws.
            foreach (var item in CurveSetList.Where(item => item.CurveParam.ListYLine.Count == 0).ToList())
            {
                CurveSetList.Remove(item);
            }
        }

        /// <summary>
        /// 选择背景色
        /// </summary>
        public ICommand SelectBackColorCmd
        {
            get
            {
                // Every read of the property builds a new command. The dialog's choice is applied
                // only when ShowDialog returns true.
                return new RelayCommand(() =>
                {
                    var win = new Views.WinColorSelecter();
                    win.StartType = this.StartType;

                    // Channels are copied one by one because System.Drawing and WPF use separate
                    // Color types. The copy back below passes through FromArgb, so the result is
                    // never a named color.
                    win.SelectColorBrush = new System.Windows.Media.SolidColorBrush(
                        System.Windows.Media.Color.FromArgb(BackgroundColor.A, BackgroundColor.R, BackgroundColor.G, BackgroundColor.B));
                    var result = win.ShowDialog();
                    if (result.HasValue && result.Value)
                    {
                        var tempColor = win.SelectColorBrush.Color;
                        BackgroundColor = System.Drawing.Color.FromArgb(tempColor.A, tempColor.R, tempColor.G, tempColor.B);
                    }
                    return;
                });
            }
        }

        /// <summary>
        /// 删除画表
        /// </summary>
        public ICommand CurverDeleteCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // With one curve or fewer, nothing is deleted, so the list keeps at least one
                    // curve.
                    if (CurveSetList?.Count <= 1)
                        return;

                    // Only the first curve marked IsSelect is removed. Afterwards all flags are
                    // cleared, and the first remaining curve is marked and loaded. For example, A,
                    // B*, C leaves A selected.
                    var selectCurve = CurveSetList.Where(item => item.IsSelect == true).FirstOrDefault();
                    if (selectCurve == null)
                        return;

                    CurveSetList.Remove(selectCurve);

                    foreach (var item in CurveSetList)
                    {
                        item.IsSelect = false;
                    }

                    if (CurveSetList.Count > 0)
                    {
                        CurveSetList.First().IsSelect = true;
                        SelectAdvCurve = CurveSetList.First();
                    }

                    return;
                });
            }
        }

        /// <summary>
        /// 重命名
        /// </summary>
        public ICommand CurverRenameCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Renaming is also refused when the list holds one curve or fewer.
                    if (CurveSetList?.Count <= 1)
                        return;

                    var selectCurve = CurveSetList.Where(item => item.IsSelect == true).FirstOrDefault();
                    if (selectCurve == null)
                        return;

                    var win = new Views.WinTextEdit(Common.Resource.Resource.Rename, Common.Resource.Resource.curveName);
                    win.StartType = this.StartType;
                    win.Value = selectCurve.CurveParam.LabelName;
                    // AllowEmpty lets the label be cleared. The new label goes straight into
                    // CurveParam and the display is refreshed without UpdateDataToSelectCurve.
                    win.AllowEmpty = true;
                    var result = win.ShowDialog();
                    if (result.HasValue && result.Value)
                    {
                        selectCurve.CurveParam.LabelName = win.Value;
                        selectCurve.RefreshDisplay();
                    }

                    return;
                });
            }
        }

        /// <summary>
        /// 新建画表
        /// </summary>
        public ICommand CurverAddCmd
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Nothing is added while the list is empty.
                    if (CurveSetList?.Count <= 0)
                        return;

                    foreach (var item in CurveSetList)
                    {
                        // A curve with no Y lines is reused instead of adding another: it takes
                        // the label and becomes the selection, and the IsSelect flags of other
                        // curves are left unchanged. For example, with A holding two lines and B
                        // none, B is relabelled and selected.
                        if (item.CurveParam != null && item.CurveParam.ListYLine.Count <= 0)
                        {
                            item.CurveParam.LabelName = LabelName;
                            item.IsSelect = true;
                            SelectAdvCurve = item;
                            LabelName = string.Empty;
                            return;
                        }
                    }

                    // Otherwise a new curve with a fresh CurveParam is added and selected.
                    // Selecting it runs OnCurveSelectChanged, and LabelName is cleared for the
                    // next entry.
                    var newCurve = new ExportCustomCurveModel(new CurveParam()) { IsSelect = true };
                    newCurve.CurveParam.LabelName = LabelName;
                    CurveSetList.Add(newCurve);
                    SelectAdvCurve = newCurve;
                    LabelName = string.Empty;
                });
            }
        }
    }

}
