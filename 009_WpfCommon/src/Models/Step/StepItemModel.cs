using Common;
using Common.Resource;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace WpfCommon.Models.Step
{
    /// <summary>
    /// 当前工步数据
    /// </summary>
    [Serializable]
    public class StepItemModel : ICloneable, System.ComponentModel.INotifyPropertyChanged
    {
        public StepItemModel(StepType.type stepType, bool isUse = false, StepIfItemType type = StepIfItemType.If)
        {
            this.StepType = stepType;
            this.IsIfItem = isUse;
            // a condition row is a plain If unless its kind is given; a step row has none
            this.IfItemType = isUse ? type : StepIfItemType.None;
        }

        /// <summary>
        /// 条件行的类别(一般/DBC/SMBUS)
        /// </summary>
        public StepIfItemType IfItemType { get; set; }

        public int TextMaxLength { get; } = 9;
        public string MultiCap = string.Empty;
        private bool _IsSelected = false;
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected == value) return;
                _IsSelected = value;
                OnIsSelectedChanged();
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 索引
        /// </summary>
        public int Index
        {
            get { return _Index; }
            set
            {
                if (_Index == value) return;
                _Index = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步类型
        /// </summary>
        public StepType.type StepType
        {
            get { return _StepType; }
            private set
            {
                if (_StepType == value) return;
                _StepType = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步参数显示；例:电流;1000（mA/5V）
        /// </summary>
        public string StepParam
        {
            get { return _StepParam; }
            private set
            {
                if (String.Equals(_StepParam, value, StringComparison.Ordinal)) return;
                _StepParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步参数提示
        /// </summary>
        public string StepParamToolTip
        {
            get { return _StepParamToolTip; }
            private set
            {
                if (String.Equals(_StepParamToolTip, value, StringComparison.Ordinal)) return;
                _StepParamToolTip = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步ToolTip参数表格显示
        /// </summary>
        public List<TableTipModel> StepParamTableTip
        {
            get { return _StepParamTableTip; }
            private set
            {
                if (Equals(StepParamTableTip, value)) return;
                _StepParamTableTip = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 终止条件显示
        /// </summary>
        public string AbortParam
        {
            get { return _AbortParam; }
            private set
            {
                if (String.Equals(_AbortParam, value, StringComparison.Ordinal)) return;
                _AbortParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 条件表、数据表显示
        /// </summary>
        public bool IsShowDetail
        {
            get { return _IsShowDetail; }
            set
            {
                if (_IsShowDetail == value) return;
                _IsShowDetail = value;
                OnPropertyChanged("OtherParamInfo");
                OnPropertyChanged("OtherParamDetail");
                OnPropertyChanged("ListRecordInfo");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 条件参数表详细显示
        /// </summary>
        public string OtherParamDetail
        {
            get
            {
                var unit = RuntimeData.SysConfig.SysUnit;
                var sb = new System.Text.StringBuilder();

                foreach (var item in this.OtherLimits)
                {
                    if (!string.IsNullOrWhiteSpace(item.Value))
                    {
                        var unitType = SysStepLimit.UnitType(item.ParamType);
                        sb.AppendLine(OtherParamItem.Text(item.ParamType) + " " + item.Value + " " + unit.GetUnitStr(unitType));
                    }
                }

                string strResult = sb.ToString().Replace(Common.Resource.Resource.record, "");
                strResult = strResult.TrimEnd('\r', '\n');
                if (!string.IsNullOrWhiteSpace(strResult))
                {
                    return strResult;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 条件参数表概要显示
        /// </summary>
        public string OtherParamInfo
        {
            get
            {
                if (this.IsShowDetail)
                {
                    return OtherParamDetail;
                }
                int recordCount = 0;
                int prtCount = 0;
                int platCount = 0;
                int rangeCount = 0;
                foreach (var item in OtherLimits)
                {
                    if (item.ParamType >= SysStepLimit.type.RecordTimeValue)
                    {
                        if (item.ParamType < SysStepLimit.type.PRT_Range_1)
                        {
                            recordCount += 1;
                        }
                        else if (item.ParamType < SysStepLimit.type.Plat_Range)
                        {
                            prtCount += 1;
                        }
                        else if (item.ParamType < SysStepLimit.type.AuxCtrlTempStart1)
                        {
                            platCount += 1;
                        }
                        else if (item.ParamType == SysStepLimit.type.Ocv_Range_1)
                        {
                            rangeCount += 1;
                        }
                    }
                }

                var info = string.Empty;
                if (recordCount > 0)
                {
                    if (!string.IsNullOrWhiteSpace(info)) info += ",";
                    info += string.Format(Resource1.recordCount, recordCount);
                }
                if (prtCount > 0)
                {
                    if (!string.IsNullOrWhiteSpace(info)) info += ",";
                    info += string.Format(Resource1.prtCount, prtCount);
                }
                if (platCount > 0)
                {
                    if (!string.IsNullOrWhiteSpace(info)) info += ",";
                    info += string.Format(Resource1.platCount, platCount);
                }
                if (rangeCount > 0)
                {
                    if (!string.IsNullOrWhiteSpace(info)) info += ",";
                    info += string.Format(Resource1.rangeCount, rangeCount);
                }

                return info;
            }
        }

        /// <summary>
        /// 条件参数条目信息
        /// </summary>
        public List<string> ListRecordInfo
        {
            get
            {
                List<string> items = new List<string>();
                var unit = RuntimeData.SysConfig.SysUnit;
                /*recordcount*/
                List<string> subItems1 = new List<string>();
                /*auxctrl*/
                List<string> subItems2 = new List<string>();
                foreach (var item in OtherLimits)
                {
                    if (!string.IsNullOrWhiteSpace(item.Value))
                    {
                        var unitType = SysStepLimit.UnitType(item.ParamType);
                        if (item.ParamType == SysStepLimit.type.RecordStartVoltValue ||
                            item.ParamType == SysStepLimit.type.RecordEndVoltValue ||
                            item.ParamType == SysStepLimit.type.RecordAbsVoltValue)
                        {
                            subItems1.Add($"{item.Value} {unit.GetUnitStr(unitType)}");
                        }
                        else if (item.ParamType == SysStepLimit.type.BattInternalTestStartVoltValue ||
                                 item.ParamType == SysStepLimit.type.BattInternalTestEndVoltValue ||
                                 item.ParamType == SysStepLimit.type.BattInternalTestPulseCurrValue)
                        {
                            subItems2.Add($"{item.Value} {unit.GetUnitStr(unitType)}");
                        }
                    }
                }

                if (subItems1.Count > 0)
                {
                    var subStr1 = string.Join("; ", subItems1);
                    items.Add(subStr1);
                }
                else
                {
                    items.Add(string.Empty);
                }

                if (subItems2.Count > 0)
                {
                    var subStr2 = $"{Resource.Aux} {string.Join("; ", subItems2)}";
                    items.Add(subStr2);
                }
                else
                {
                    items.Add(string.Empty);
                }

                return items;
            }
            set
            {
                if (Equals(ListRecordInfo, value)) return;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 工步参数值，用于一些配方显示
        /// </summary>
        public string StepItemParamValue
        {
            get { return _StepItemParamValue; }
            private set
            {
                if (String.Equals(_StepItemParamValue, value, StringComparison.Ordinal)) return;
                _StepItemParamValue = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 截至值，用于一些配方显示
        /// </summary>
        public string CuoffValue
        {
            get { return _CuoffValue; }
            private set
            {
                if (String.Equals(_CuoffValue, value, StringComparison.Ordinal)) return;
                _CuoffValue = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 该工步的区域
        /// </summary>
        public Rect Area
        {
            get { return _Area; }
            set
            {
                if (Rect.Equals(_Area, value)) return;
                _Area = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 图层配置
        /// </summary>
        public int ZIndex
        {
            get { return _zIndex; }
            set
            {
                if (_zIndex == value) return;
                _zIndex = value;
                OnPropertyChanged();
            }
        }
        private void OnIsSelectedChanged()
        {
            if (this.IsSelected)
            {
                ZIndex = 999;
            }
            else
            {
                ZIndex = 0;
            }
        }
        /// <summary>
        /// 控件连接线路径集合
        /// </summary>
        public List<Point> LinePosints
        {
            get { return _LinePosints; }
            set
            {
                if (Equals(LinePosints, value)) return;
                _LinePosints = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 控件箭头路径集合
        /// </summary>
        public List<Point> ArrowPosints
        {
            get { return _ArrowPosints; }
            set
            {
                if (Equals(ArrowPosints, value)) return;
                _ArrowPosints = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 绘制流程图画布的箭头路径集合
        /// </summary>
        public List<Point> FlowChartCanvasArrowPosints
        {
            get { return _FlowChartCanvasArrowPosints; }
            set
            {
                if (Equals(FlowChartCanvasArrowPosints, value)) return;
                _FlowChartCanvasArrowPosints = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 箭头线的宽
        /// </summary>
        public double ArrowLineWidth
        {
            get { return _ArrowLineWidth; }
            set
            {
                if (_ArrowLineWidth == value) return;
                _ArrowLineWidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 工步的If条件显示
        /// </summary>
        public string IfValue
        {
            get { return _IfValue; }
            set
            {
                if (String.Equals(_IfValue, value, StringComparison.Ordinal)) return;
                _IfValue = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 多if条件列表数据绑定
        /// </summary>
        public List<Tuple<string, string, string, string, string>> ListIfValue
        {
            get { return _ListIfValue; }
            set
            {
                if (Equals(ListIfValue, value)) return;
                _ListIfValue = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 多if条件列表
        /// </summary>
        public List<StepItemModel> ListChlidIfCnd
        {
            get { return _ListChlidIfCnd; }
            set
            {
                if (Equals(ListChlidIfCnd, value)) return;
                _ListChlidIfCnd = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步错误信息
        /// </summary>
        public string StepErrorInfo
        {
            get { return _StepErrorInfo; }
            set
            {
                if (String.Equals(_StepErrorInfo, value, StringComparison.Ordinal)) return;
                _StepErrorInfo = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 错误信息显示区宽度
        /// </summary>
        public double ErrorTipWidth
        {
            get { return _ErrorTipWidth; }
            set
            {
                if (_ErrorTipWidth == value) return;
                _ErrorTipWidth = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 标识当前流程拖动操作是否在该工步目标上
        /// </summary>
        public bool IsFlowDraging
        {
            get { return _IsFlowDraging; }
            set
            {
                if (_IsFlowDraging == value) return;
                _IsFlowDraging = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 参数记录实际显示区域宽度
        /// </summary>
        public double RecordWidthActual
        {
            get { return _RecordWidthActual; }
            set
            {
                if (_RecordWidthActual == value) return;
                _RecordWidthActual = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 参数记录要求的显示区域宽度
        /// </summary>
        public double RecordWidth
        {
            get { return _RecordWidth; }
            set
            {
                if (_RecordWidth == value) return;
                _RecordWidth = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 当前测试档位
        /// </summary>
        public float CurrRange
        {
            get { return _CurrRange; }
            set
            {
                if (_CurrRange == value) return;
                _CurrRange = value;

                OnPropertyChanged("StepParamValue1");
                OnPropertyChanged("StepParamValue2");
                OnPropertyChanged("StepParamValue3");
                OnPropertyChanged("CurrRangeParamValue");
                OnPropertyChanged("AbortParamValue");
                OnPropertyChanged("ComparedValue");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 标识当前流程运行的工步
        /// </summary>
        public bool IsCurStep
        {
            get { return _IsCurStep; }
            set
            {
                if (_IsCurStep == value) return;
                _IsCurStep = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步参数列表1
        /// </summary>
        public List<SysStepLimit.type> StepParamList1
        {
            get => stepParamList1;
            set
            {
                if (Equals(StepParamList1, value)) return;
                stepParamList1 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 工步参数列表2
        /// </summary>
        public List<SysStepLimit.type> StepParamList2
        {
            get => stepParamList2;
            set
            {
                if (Equals(StepParamList2, value)) return;
                stepParamList2 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 工步参数列表3
        /// </summary>
        public List<SysStepLimit.type> StepParamList3
        {
            get => stepParamList3;
            set
            {
                if (Equals(StepParamList3, value)) return;
                stepParamList3 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 工步参数类型1
        /// </summary>
        public SysStepLimit.type StepParamType1
        {
            get { return _StepParamType1; }
            set
            {
                if (_StepParamType1 == value) return;
                _StepParamType1 = value;
                OnPropertyChanged("StepParamValue1");
                OnPropertyChanged("LimitExpressionStr1");
                StepParamType1Changed();
                OnPropertyChanged();
            }
        }
        private void StepParamType1Changed()
        {
            StepParamValue1 = String.Empty;
        }
        /// <summary>
        /// 工步参数类型2
        /// </summary>
        public SysStepLimit.type StepParamType2
        {
            get { return _StepParamType2; }
            set
            {
                if (_StepParamType2 == value) return;
                _StepParamType2 = value;
                OnPropertyChanged("StepParamValue2");
                OnPropertyChanged("LimitExpressionStr2");
                StepParamType2Changed();
                OnPropertyChanged();
            }
        }
        private void StepParamType2Changed()
        {
            StepParamValue2 = String.Empty;
        }
        /// <summary>
        /// 工步参数类型3
        /// </summary>
        public SysStepLimit.type StepParamType3
        {
            get { return _StepParamType3; }
            set
            {
                if (_StepParamType3 == value) return;
                _StepParamType3 = value;
                OnPropertyChanged("StepParamValue3");
                OnPropertyChanged("LimitExpressionStr3");
                StepParamType3Changed();
                OnPropertyChanged();
            }
        }
        private void StepParamType3Changed()
        {
            StepParamValue3 = String.Empty;
        }

        /// <summary>
        /// 工步参数1值
        /// </summary>
        public string StepParamValue1
        {
            get
            {
                if (StepParamType1 == SysStepLimit.type.LimitRate)
                    return StepParamValueBase1;

                var u = SysStepLimit.UnitType(StepParamType1);
                var unit = RuntimeData.SysConfig.SysUnit;

                return unit.ToDisplayValueStr(StepParamValueBase1, u, CurrRange, true, 0);
            }
            set
            {
                if (String.Equals(StepParamValue1, value, StringComparison.Ordinal)) return;

                if (StepParamType1 == SysStepLimit.type.LimitRate)
                    StepParamValueBase1 = value;
                else
                {
                    var dispUnitIndex = SysStepLimit.UnitType(StepParamType1);
                    StepParamValueBase1 = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(value, dispUnitIndex);
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步参数1值（基础值）
        /// </summary>
        public string StepParamValueBase1
        {
            get => _StepParamValueBase1;
            set
            {
                if (String.Equals(_StepParamValueBase1, value, StringComparison.Ordinal)) return;
                _StepParamValueBase1 = value;
                OnPropertyChanged("StepParamValue1");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 工步参数2值
        /// </summary>
        public string StepParamValue2
        {
            get
            {
                var u = SysStepLimit.UnitType(StepParamType2);
                var unit = RuntimeData.SysConfig.SysUnit;
                return unit.ToDisplayValueStr(StepParamValueBase2, u, CurrRange, true, 0);
            }
            set
            {
                if (String.Equals(StepParamValue2, value, StringComparison.Ordinal)) return;

                var dispUnitIndex = SysStepLimit.UnitType(StepParamType2);
                StepParamValueBase2 = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(value, dispUnitIndex);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步参数2值（基础值）
        /// </summary>
        public string StepParamValueBase2
        {
            get => _StepParamValueBase2;
            set
            {
                if (String.Equals(_StepParamValueBase2, value, StringComparison.Ordinal)) return;
                _StepParamValueBase2 = value;
                OnPropertyChanged("StepParamValue2");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 工步参数3值
        /// </summary>
        public string StepParamValue3
        {
            get
            {
                var u = SysStepLimit.UnitType(StepParamType3);
                var unit = RuntimeData.SysConfig.SysUnit;
                return unit.ToDisplayValueStr(StepParamValueBase3, u, CurrRange, true, 0);
            }
            set
            {
                if (String.Equals(StepParamValue3, value, StringComparison.Ordinal)) return;

                var dispUnitIndex = SysStepLimit.UnitType(StepParamType3);
                StepParamValueBase3 = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(value, dispUnitIndex);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 工步参数3值（基础值）
        /// </summary>
        public string StepParamValueBase3
        {
            get => _StepParamValueBase3;
            set
            {
                if (String.Equals(_StepParamValueBase3, value, StringComparison.Ordinal)) return;
                _StepParamValueBase3 = value;
                OnPropertyChanged("StepParamValue3");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 斜率工步参数
        /// </summary>
        public SlopeStep SlopeParam
        {
            get { return _SlopeParam; }
            set
            {
                if (Equals(_SlopeParam, value)) return;
                _SlopeParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 脉冲工步参数
        /// </summary>
        public PulseStep PulseParam
        {
            get { return _PulseParam; }
            set
            {
                if (Equals(_PulseParam, value)) return;
                _PulseParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 控制工步参数
        /// </summary>
        public ControlStep ControlParam
        {
            get { return _ControlParam; }
            set
            {
                if (Equals(_ControlParam, value)) return;
                _ControlParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 充放仿真工步参数
        /// </summary>
        public SimStepParam SimStepParam
        {
            get { return _SimStepParam; }
            set
            {
                if (Equals(_SimStepParam, value)) return;
                _SimStepParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 跟随参数
        /// </summary>
        public FollowStep FollowParam
        {
            get { return _FollowParam; }
            set
            {
                if (Equals(_FollowParam, value)) return;
                _FollowParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 循环工步
        /// </summary>
        public Common.Step SubStep
        {
            get { return _SubStep; }
            set
            {
                if (Equals(_SubStep, value)) return;
                _SubStep = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 电流档位参数
        /// </summary>
        public string CurrRangeParam
        {
            get { return _CurrRangeParam; }
            set
            {
                if (String.Equals(_CurrRangeParam, value, StringComparison.Ordinal)) return;
                _CurrRangeParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 自动电流档位参数
        /// </summary>
        public string AutoCurrRangeParam
        {
            get { return _AutoCurrRangeParam; }
            set
            {
                if (String.Equals(_AutoCurrRangeParam, value, StringComparison.Ordinal)) return;
                _AutoCurrRangeParam = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 电流档位参数
        /// </summary>
        public string CurrRangeParamValue
        {
            get
            {
                return RuntimeData.SysConfig.SysUnit.ToDisplayValueStr(CurrRangeParamBaseValue, Unit.type.Curr, CurrRange, true, 0);
            }
            set
            {
                if (String.Equals(CurrRangeParamValue, value, StringComparison.Ordinal)) return;

                if (string.IsNullOrEmpty(value) || value.Contains(Resource.Automatic))
                {
                    CurrRangeParamBaseValue = string.Empty;
                }
                else
                {
                    CurrRangeParamBaseValue = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(value, Unit.type.Curr);
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 电流档位参数(基础值)
        /// </summary>
        public string CurrRangeParamBaseValue
        {
            get => _CurrRangeParamBaseValue;
            set
            {
                if (string.Equals(_CurrRangeParamBaseValue, value, StringComparison.Ordinal)) return;
                _CurrRangeParamBaseValue = value;
                OnPropertyChanged("CurrRangeParamValue");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 其他工步参数
        /// </summary>
        public List<OtherParamItem> OtherLimits
        {
            get => _OtherLimits;
            set
            {
                if (Equals(OtherLimits, value)) return;
                _OtherLimits = value;
                OnPropertyChanged("OtherParamDetail");
                OnPropertyChanged("OtherParamInfo");
                OnPropertyChanged("ListRecordInfo");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 终止条件参数列表
        /// </summary>
        public List<SysStepLimit.type> AbortParamList
        {
            get => abortParamList;
            set
            {
                if (Equals(AbortParamList, value)) return;
                abortParamList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 终止条件参数类型
        /// </summary>
        public SysStepLimit.type AbortParamType
        {
            get => _AbortParamType;
            set
            {
                if (_AbortParamType == value) return;
                _AbortParamType = value;
                OnPropertyChanged("AbortParamValue");
                AbortParamTypeChanged();
                OnPropertyChanged();
            }
        }
        private void AbortParamTypeChanged()
        {
            if (AbortParamType == SysStepLimit.type.LimitTime)
            {
                AbortParamValue = "0";
                if (AbortParamValueBase == "0")
                {
                    AbortParamUnit = string.Empty;
                }
                else
                {
                    var unitIndex = RuntimeData.SysConfig.SysUnit.GetUnitIndex(Unit.type.Cap);
                    if (unitIndex == Unit.UnitIndex.mAh || unitIndex == Unit.UnitIndex.uAh) { AbortParamUnit = string.Empty; }
                    else
                    {
                        AbortParamUnit = RuntimeData.SysConfig.SysUnit.GetUnitStr(Unit.type.Cap);
                    }
                }
                return;
            }
            AbortParamValue = string.Empty;
            if (AbortParamType == SysStepLimit.type.CutoffRate)
            {
                AbortParamUnit = "C";
            }
            else
            {
                var unitIndex = SysStepLimit.UnitType(AbortParamType);
                AbortParamUnit = RuntimeData.SysConfig.SysUnit.GetUnitStr(unitIndex);
            }
        }

        /// <summary>
        /// 终止条件参数
        /// </summary>
        public string AbortParamValue
        {
            get
            {
                if (AbortParamType == SysStepLimit.type.CutoffRate)
                {
                    return AbortParamValueBase;
                }
                else
                {
                    var outUnit = SysStepLimit.UnitType(AbortParamType);
                    var unit = RuntimeData.SysConfig.SysUnit;
                    var value = unit.ToDisplayValueStr(AbortParamValueBase, outUnit, CurrRange, true, 0);

                    AbortParamValueBase = unit.ToBaseValueStr(value, outUnit);
                    return value;
                }
            }
            set
            {
                if (String.Equals(AbortParamValue, value, StringComparison.Ordinal)) return;

                if (AbortParamType == SysStepLimit.type.CutoffRate)
                    AbortParamValueBase = value;
                else
                {
                    var dispUnitIndex = SysStepLimit.UnitType(AbortParamType);
                    AbortParamValueBase = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(value, dispUnitIndex);
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 终止条件参数（基础值）
        /// </summary>
        public string AbortParamValueBase
        {
            get => _AbortParamValueBase;
            set
            {
                if (String.Equals(_AbortParamValueBase, value, StringComparison.Ordinal)) return;
                _AbortParamValueBase = value;
                OnPropertyChanged("AbortParamValue");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 终止条件参数单位
        /// </summary>
        public string AbortParamUnit
        {
            get => _AbortParamUnit;
            set
            {
                if (String.Equals(_AbortParamUnit, value, StringComparison.Ordinal)) return;
                _AbortParamUnit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 工步判断表达式：多条件集合
        /// </summary>
        public List<StepItemModel> IfItems
        {
            get { return _IfItems; }
            set
            {
                if (Equals(IfItems, value)) return;
                _IfItems = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 所属父工步
        /// </summary>
        public StepItemModel ParentItem
        {
            get { return _ParentItem; }
            set
            {
                if (Equals(_ParentItem, value)) return;
                _ParentItem = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 是否是多判断里面的第一个判断
        /// </summary>
        public bool IsFirstIf
        {
            get => _IsFirstIf;
            set
            {
                if (_IsFirstIf == value) return;
                _IsFirstIf = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 是否是多判断里面的第一个判断流程
        /// </summary>
        public bool IsFirstIfFlow
        {
            get => _IsFirstIfFlow;
            set
            {
                if (_IsFirstIfFlow == value) return;
                _IsFirstIfFlow = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 是否如果类型
        /// </summary>
        public bool IsIfItem
        {
            get => _IsIfItem;
            private set
            {
                if (_IsIfItem == value) return;
                _IsIfItem = value;
                OnPropertyChanged();
            }
        }
        public List<ConditionStep.type> ComparedParamList
        {
            get => comparedParamList;
            set
            {
                if (Equals(ComparedParamList, value)) return;

                comparedParamList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 判断参数类型
        /// </summary>
        public ConditionStep.type ComparedParamType
        {
            get => _ComparedParamType;
            set
            {
                if (_ComparedParamType == value) return;
                _ComparedParamType = value;
                OnPropertyChanged("IsSetComparedParamType");
                OnPropertyChanged("IsAuxCompareParamType");
                OnPropertyChanged("ComparedValue");
                OnPropertyChanged("GotoStepIndex");
                OnPropertyChanged("IfExpressionStr");
                ComparedParamTypeChanged();
                OnPropertyChanged();
            }
        }
        private void ComparedParamTypeChanged()
        {
            if (ComparedParamType == ConditionStep.type.SetUser_Condition ||
                ComparedParamType == ConditionStep.type.WaterCooler_Condition ||
                ComparedParamType == ConditionStep.type.VoltRate_Condition ||
                ComparedParamType == ConditionStep.type.TempRate_Condition ||
                ComparedParamType == ConditionStep.type.Environment_Condition)
                this.ExecuteType = ConditionStep.jumpType.None;
            else if (this.ExecuteType == ConditionStep.jumpType.None)
                this.ExecuteType = ConditionStep.jumpType.Next;

            if (ComparedParamType == ConditionStep.type.SetUser_Condition ||
                ComparedParamType == ConditionStep.type.SetVar_Condition)
            {
                Expression = string.Empty;
                ExpressionName = string.Empty;
                SetType = ConditionStep.SetType.Expression;
                GlobleVarUserID = Common.Expression.ValueType.None;
            }
            else if (ComparedParamType == ConditionStep.type.WaterCooler_Condition)
            {
                WaterParam = null;
            }
            else if (ComparedParamType == ConditionStep.type.VoltRate_Condition ||
                     ComparedParamType == ConditionStep.type.TempRate_Condition)
            {
                RateParam = null;
            }
            else if (ComparedParamType == ConditionStep.type.Environment_Condition)
            {
                EnvironmentParam = null;
            }

            if (ComparedParamType == ConditionStep.type.BMSStatus_Condition ||
                ComparedParamType == ConditionStep.type.OCV_Condition ||
                ComparedParamType == ConditionStep.type.ACR_Condition ||
                ComparedParamType == ConditionStep.type.PCSAuxStatus_Condition)
            {
                this.ComparedTypeList = StepParamTypes.AllCompareTypes;
            }
            else if (ComparedParamType == ConditionStep.type.CurrentValveOrder_Condition ||
                     ComparedParamType == ConditionStep.type.VoltageValveOrder_Condition)
            {
                this.ComparedTypeList = StepParamTypes.CompareTypes2;
            }
            else if (ComparedParamType == ConditionStep.type.POCStatus_Condition ||
                     ComparedParamType == ConditionStep.type.PolarStatus_Condition)
            {
                this.ComparedTypeList = StepParamTypes.CompareTypes3;
            }
            else
            {
                this.ComparedTypeList = StepParamTypes.CompareTypes;
            }
            ComparedType = ComparedTypeList.FirstOrDefault();
            ComparedValueBase = string.Empty;
            ComparedParamUnit = ConditionStep.UnitType(ComparedParamType);
            var u = RuntimeData.SysConfig.SysUnit.GetUnitStr(ComparedParamUnit);
            if (!string.IsNullOrWhiteSpace(u))
            {
                ComparedValueWaterMark = u;
                ComparedValueTip = null;
            }
            else if (ComparedParamType == ConditionStep.type.POCStatus_Condition ||
                     ComparedParamType == ConditionStep.type.PolarStatus_Condition)
            {
                ComparedValueWaterMark = Resource.ComparisonValue + "(0/1)";
                ComparedValueTip = null;
            }
            else if (ComparedParamType == ConditionStep.type.BMSStatus_Condition)
            {
                ComparedValueWaterMark = Resource.modeOpenClose01;
                ComparedValueTip = null;
            }
            else if (ComparedParamType == ConditionStep.type.PolarityStatus_Condition)
            {
                ComparedValueWaterMark = Resource.PolarStatus01;
                ComparedValueTip = null;
            }
            else if (ComparedParamType == ConditionStep.type.WaterCooler_Condition ||
                     ComparedParamType == ConditionStep.type.Environment_Condition ||
                     ComparedParamType == ConditionStep.type.VoltRate_Condition ||
                     ComparedParamType == ConditionStep.type.TempRate_Condition ||
                     ComparedParamType == ConditionStep.type.Resistance_Condition ||
                     ComparedParamType == ConditionStep.type.InstrumentStatus_Condition)
            {
                ComparedValueWaterMark = Resource.param;
                ComparedValueTip = null;
            }
            else
            {
                if (ComparedParamType == ConditionStep.type.OCV_Condition ||
                    ComparedParamType == ConditionStep.type.ACR_Condition)
                {
                    ComparedValueWaterMark = Resource.ocvAcrTip;
                    ComparedValueTip = Resource.ocvAcrTip;
                }
                else
                {
                    ComparedValueWaterMark = string.Format(Resource.ComparisonValue);
                    ComparedValueTip = null;
                }
            }
        }
        private List<string> _DbcComparedParamList = new List<string>();
        /// <summary>
        /// DBC 条件可选的信号(及 跳转/环境/转接板 等条件名)
        /// </summary>
        public List<string> DbcComparedParamList
        {
            get => _DbcComparedParamList;
            set
            {
                if (Equals(_DbcComparedParamList, value)) return;
                _DbcComparedParamList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 信号名 -> (单位, 注释)
        /// </summary>
        public Dictionary<string, Tuple<string, string>> DicDbcComapreParam { get; set; } = new Dictionary<string, Tuple<string, string>>();

        private string _DbcComparedParamType = string.Empty;
        /// <summary>
        /// DBC 条件选中的信号
        /// </summary>
        public string DbcComparedParamType
        {
            get => _DbcComparedParamType;
            set
            {
                if (_DbcComparedParamType == value) return;
                _DbcComparedParamType = value;
                DbcComparedParamTypeChanged();
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }

        private List<string> _SmbusComparedParamList = new List<string>();
        /// <summary>
        /// SMBUS 条件可选的信号
        /// </summary>
        public List<string> SmbusComparedParamList
        {
            get => _SmbusComparedParamList;
            set
            {
                if (Equals(_SmbusComparedParamList, value)) return;
                _SmbusComparedParamList = value;
                OnPropertyChanged();
            }
        }

        public Dictionary<string, Tuple<string, string>> DicSmbusCompareParam { get; set; } = new Dictionary<string, Tuple<string, string>>();

        private string _SmbusComparedParamType = string.Empty;
        public string SmbusComparedParamType
        {
            get => _SmbusComparedParamType;
            set
            {
                if (_SmbusComparedParamType == value) return;
                _SmbusComparedParamType = value;
                SmbusComparedParamTypeChanged();
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }

        private string _Comment = string.Empty;
        /// <summary>
        /// DBC/SMBUS 条件信号的注释
        /// </summary>
        public string Comment
        {
            get => _Comment;
            set
            {
                if (_Comment == value) return;
                _Comment = value;
                OnPropertyChanged();
            }
        }

        private BmsTriggerSendSignal _BmsSendSignal;
        /// <summary>
        /// 条件满足时发送的 BMS 信号
        /// </summary>
        public BmsTriggerSendSignal BmsSendSignal
        {
            get => _BmsSendSignal;
            set
            {
                if (Equals(_BmsSendSignal, value)) return;
                _BmsSendSignal = value;
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }

        private AdapterParamSetCondition _AdapterParamSet;
        /// <summary>
        /// 条件满足时设置的转接板参数
        /// </summary>
        public AdapterParamSetCondition AdapterParamSet
        {
            get => _AdapterParamSet;
            set
            {
                if (Equals(_AdapterParamSet, value)) return;
                _AdapterParamSet = value;
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 换了 DBC 信号: 比较方式与比较值重置, 单位与注释取该信号的
        /// </summary>
        public void DbcComparedParamTypeChanged()
        {
            SignalChanged(DbcComparedParamType, DicDbcComapreParam);
        }

        public void SmbusComparedParamTypeChanged()
        {
            SignalChanged(SmbusComparedParamType, DicSmbusCompareParam);
        }

        private void SignalChanged(string signal, Dictionary<string, Tuple<string, string>> dic)
        {
            this.ComparedTypeList = StepParamTypes.CompareTypes;
            ComparedType = ComparedTypeList.FirstOrDefault();
            ComparedValue = string.Empty;
            Tuple<string, string> info;
            if (signal != null && dic != null && dic.TryGetValue(signal, out info) && info != null)
            {
                ComparedValueWaterMark = string.IsNullOrWhiteSpace(info.Item1) ? Resource.ComparisonValue : info.Item1;
                Comment = info.Item2;
            }
            else
            {
                ComparedValueWaterMark = Resource.ComparisonValue;
                Comment = string.Empty;
            }
            ComparedValueTip = null;
        }

        /// <summary>
        /// 判断参数类型是不是设置变量类型
        /// </summary>
        public bool IsSetComparedParamType => ComparedParamType == ConditionStep.type.SetUser_Condition ||
                     ComparedParamType == ConditionStep.type.WaterCooler_Condition ||
                     ComparedParamType == ConditionStep.type.VoltRate_Condition ||
                     ComparedParamType == ConditionStep.type.TempRate_Condition ||
                     ComparedParamType == ConditionStep.type.Environment_Condition;

        /// <summary>
        /// 是否是辅助通道类型
        /// </summary>
        public bool IsAuxCompareParamType => ComparedParamType == ConditionStep.type.AuxChlVoltage_Condition ||
                     ComparedParamType == ConditionStep.type.AuxChlAll_Condition;

        /// <summary>
        /// 判断参数单位
        /// </summary>
        public Common.Unit.type ComparedParamUnit
        {
            get => _ComparedParamUnit;
            set
            {
                if (_ComparedParamUnit == value) return;
                _ComparedParamUnit = value;
                OnPropertyChanged();
            }
        }
        private List<Common.CompareBase.compareType> _ComparedTypeList = StepParamTypes.CompareTypes;
        /// <summary>
        /// 判断比较符号列表
        /// </summary>
        public List<Common.CompareBase.compareType> ComparedTypeList
        {
            get => _ComparedTypeList;
            set
            {
                if (Object.Equals(ComparedTypeList, value)) return;
                _ComparedTypeList = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 比较符号
        /// </summary>
        public Common.CompareBase.compareType ComparedType
        {
            get => _ComparedType;
            set
            {
                if (_ComparedType == value) return;
                _ComparedType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 判断值
        /// </summary>
        public string ComparedValue
        {
            get
            {
                var u = ConditionStep.UnitType(ComparedParamType);
                var unit = RuntimeData.SysConfig.SysUnit;
                return unit.ToDisplayValueStr(ComparedValueBase, u, CurrRange, true, 0);
            }
            set
            {
                if (String.Equals(ComparedValue, value, StringComparison.Ordinal)) return;
                bool isValid = ComparedParamType == ConditionStep.type.VoltRate_Condition ||
                               ComparedParamType == ConditionStep.type.TempRate_Condition ||
                               ComparedParamType == ConditionStep.type.InstrumentStatus_Condition ||
                               ValueValidate.IsNumber(value);

                if ((ComparedParamType == ConditionStep.type.POCStatus_Condition ||
                    ComparedParamType == ConditionStep.type.BMSStatus_Condition ||
                    ComparedParamType == ConditionStep.type.PolarityStatus_Condition ||
                    ComparedParamType == ConditionStep.type.PolarStatus_Condition) &&
                    (value != "0" && value != "1")) isValid = false;

                if (isValid)
                {
                    var dispUnitIndex = ConditionStep.UnitType(ComparedParamType);
                    ComparedValueBase = RuntimeData.SysConfig.SysUnit.ToBaseValueStr(value, dispUnitIndex);
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 判断值（基础值）
        /// </summary>
        public string ComparedValueBase
        {
            get => _ComparedValueBase;
            set
            {
                if (String.Equals(_ComparedValueBase, value, StringComparison.Ordinal)) return;
                _ComparedValueBase = value;
                OnPropertyChanged("ComparedValue");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 判断值水印
        /// </summary>
        public string ComparedValueWaterMark
        {
            get => _ComparedValueWaterMark;
            set
            {
                if (String.Equals(_ComparedValueWaterMark, value, StringComparison.Ordinal)) return;
                _ComparedValueWaterMark = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 判断值的提示（用于OCV/ACR类型）
        /// </summary>
        public string ComparedValueTip
        {
            get => _ComparedValueTip;
            set
            {
                if (String.Equals(_ComparedValueTip, value, StringComparison.Ordinal)) return;
                _ComparedValueTip = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 判断满足条件时执行类型（执行语句或者跳转）
        /// </summary>
        public ConditionStep.jumpType? ExecuteType
        {
            get => executeType;
            set
            {
                if (Nullable.Equals(ExecuteType, value)) return;

                executeType = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 跳转工步索引
        /// </summary>
        public string GotoStepIndex
        {
            get
            {
                if (ComparedParamType == ConditionStep.type.SetUser_Condition ||
                    ComparedParamType == ConditionStep.type.WaterCooler_Condition ||
                    ComparedParamType == ConditionStep.type.Environment_Condition ||
                    ComparedParamType == ConditionStep.type.VoltRate_Condition ||
                    ComparedParamType == ConditionStep.type.TempRate_Condition)
                {
                    return string.Empty;
                }
                else
                {
                    return _GotoStepIndex;
                }
            }
            set
            {
                if (String.Equals(_GotoStepIndex, value, StringComparison.Ordinal)) return;
                var ss = value;
                if (Enum.TryParse<ConditionStep.jumpType>(ss, out var t))
                {
                    var txt = ConditionStep.Text(t);
                    if (txt.StartsWith(Resource.step))
                    {
                        txt = txt.Replace(Resource.step, "");
                    }
                    _GotoStepIndex = txt;
                    OnPropertyChanged();
                    ExecuteType = t;
                }
                else
                {
                    _GotoStepIndex = ss;
                    OnPropertyChanged();
                    ExecuteType = ConditionStep.TextToJumpType(ss);
                }
            }
        }
        /// <summary>
        /// 执行方式
        /// </summary>
        public List<ConditionStep.jumpType> ExecuteTypeList
        {
            get => _ExecuteTypeList;
            set
            {
                if (Object.Equals(ExecuteTypeList, value)) return;
                _ExecuteTypeList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 辅助通道ID列表
        /// </summary>
        public List<string> AuxIdList
        {
            get => _AuxIdList;
            set
            {
                if (Equals(AuxIdList, value)) return;
                _AuxIdList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 选择的辅助通道ID
        /// </summary>
        public string SelectAuxID
        {
            get { return _SelectAuxID; }
            set
            {
                if (string.Equals(_SelectAuxID, value, StringComparison.Ordinal)) return;
                _SelectAuxID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 电流限制参数表达式
        /// </summary>
        public ConditionStep LimitCurrExpression
        {
            get => limitCurrExpression;
            set
            {
                if (Equals(limitCurrExpression, value)) return;

                limitCurrExpression = value;
                OnPropertyChanged("LimitExpressionStr1");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 电压限制参数表达式
        /// </summary>
        public ConditionStep LimitVoltExpression
        {
            get => limitVoltExpression;
            set
            {
                if (Equals(limitVoltExpression, value)) return;

                limitVoltExpression = value;
                OnPropertyChanged("LimitExpressionStr1");
                OnPropertyChanged("LimitExpressionStr2");
                OnPropertyChanged("LimitExpressionStr3");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 表达式字符串显示
        /// </summary>
        public string Expression
        {
            get => _Expression;
            set
            {
                if (string.Equals(_Expression, value, StringComparison.Ordinal)) return;

                _Expression = value;
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 表达式名字
        /// </summary>
        public string ExpressionName
        {
            get => _ExpressionName;
            set
            {
                if (string.Equals(_ExpressionName, value, StringComparison.Ordinal)) return;
                _ExpressionName = value;
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// 表达式条件设置类型
        /// </summary>
        public ConditionStep.SetType SetType
        {
            get => _SetType;
            set
            {
                if (_SetType == value) return;
                _SetType = value;
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 全局变量或用户变量ID
        /// </summary>
        public Common.Expression.ValueType GlobleVarUserID
        {
            get => _GlobleVarUserID;
            set
            {
                if (_GlobleVarUserID == value) return;
                _GlobleVarUserID = value;
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 关系数据表中的ID
        /// </summary>
        public Common.Expression.ValueType ISGlobleVarID
        {
            get => iSGlobleVarID;
            set
            {
                if (iSGlobleVarID == value) return;
                iSGlobleVarID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// If条件的显示
        /// </summary>
        public string IfExpressionStr
        {
            get
            {
                if (ComparedParamType == ConditionStep.type.SetUser_Condition)
                {
                    if (string.IsNullOrWhiteSpace(ExpressionName))
                    {
                        return Resource.clickToSet;
                    }
                    else
                    {
                        if (SetType == ConditionStep.SetType.Groble)
                        {
                            return Common.Expression.Key(GlobleVarUserID) + ": " + ExpressionName + "(" + Expression + ")";
                        }
                        else
                        {
                            return Common.Expression.Key(GlobleVarUserID) + ": " + ExpressionName;
                        }
                    }
                }
                else if (ComparedParamType == ConditionStep.type.SetVar_Condition)
                {
                    if (string.IsNullOrWhiteSpace(ExpressionName))
                    {
                        return Resource.clickToSet;
                    }
                    else
                    {
                        return " " + ExpressionName + ": " + Expression;
                    }
                }
                else if (ComparedParamType == ConditionStep.type.WaterCooler_Condition)
                {
                    if (WaterParam == null)
                    {
                        return Resource.clickToSet;
                    }
                    else
                    {
                        return WaterParam.ToString();
                    }
                }
                else if (ComparedParamType == ConditionStep.type.VoltRate_Condition)
                {
                    if (RateParam == null || RateParam.ValueUnit != Unit.type.Volt)
                    {
                        return Resource.clickToSet;
                    }
                    else
                    {
                        return string.Format(" {0}: {1}", Resource.VoltRate, RateParam);
                    }
                }
                else if (ComparedParamType == ConditionStep.type.TempRate_Condition)
                {
                    if (RateParam == null || RateParam.ValueUnit != Unit.type.Temp)
                    {
                        return Resource.clickToSet;
                    }
                    else
                    {
                        return string.Format(" {0}: {1}", Resource.TempRate, RateParam);
                    }
                }
                else if (ComparedParamType == ConditionStep.type.Environment_Condition)
                {
                    if (EnvironmentParam == null)
                    {
                        return Resource.clickToSet;
                    }
                    else
                    {
                        return EnvironmentParam.ToString();
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 电流限制参数表达式显示
        /// </summary>
        public string LimitExpressionStr1
        {
            get
            {
                if (StepParamType1 == SysStepLimit.type.CurrExpression)
                {
                    if (LimitCurrExpression != null)
                    {
                        return LimitCurrExpression.ExpressionName + ": " + LimitCurrExpression.Expression;
                    }
                }
                else if (StepParamType1 == SysStepLimit.type.VoltExpression)
                {
                    if (LimitVoltExpression != null)
                    {
                        return LimitVoltExpression.ExpressionName + ": " + LimitVoltExpression.Expression;
                    }
                }
                return Resource.clickToSet;
            }
        }
        /// <summary>
        /// 电流下限参数表达式显示
        /// </summary>
        public string LimitExpressionStr2
        {
            get
            {
                if (StepParamType2 == SysStepLimit.type.VoltExpression)
                {
                    if (LimitVoltExpression != null)
                    {
                        return LimitVoltExpression.ExpressionName + ": " + LimitVoltExpression.Expression;
                    }
                }
                return Resource.clickToSet;
            }
        }
        /// <summary>
        /// 电流上限参数表达式显示
        /// </summary>
        public string LimitExpressionStr3
        {
            get
            {
                if (StepParamType3 == SysStepLimit.type.VoltExpression)
                {
                    if (LimitVoltExpression != null)
                    {
                        return LimitVoltExpression.ExpressionName + ": " + LimitVoltExpression.Expression;
                    }
                }
                return Resource.clickToSet;
            }
        }

        /// <summary>
        /// 冷却水温设置参数
        /// </summary>
        public WaterParam WaterParam
        {
            get => waterParam;
            set
            {
                if (Equals(waterParam, value)) return;

                waterParam = value;
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 环境温度湿度设置参数
        /// </summary>
        public EnvironmentParam EnvironmentParam
        {
            get { return environmentParam; }
            set
            {
                if (Equals(environmentParam, value)) return;

                environmentParam = value;
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 电压、温度变化率参数
        /// </summary>
        public RateParam RateParam
        {
            get => _RateParam;
            set
            {
                if (Equals(_RateParam, value)) return;

                _RateParam = value;
                OnPropertyChanged("IfExpressionStr");
                OnPropertyChanged();
            }
        }
        public void SetDisplayString()
        {
            var unit = RuntimeData.SysConfig.SysUnit;
            StepParam = string.Empty;
            IfValue = string.Empty;
            var listIfValue = new List<Tuple<string, string, string, string, string>>();
            ListIfValue = new List<Tuple<string, string, string, string, string>>();
            StepParamToolTip = null;
            StepParamTableTip = null;
            AbortParam = string.Empty;
            CurrRangeParam = string.Empty;
            StepItemParamValue = string.Empty;
            CuoffValue = string.Empty;

            if (IsIfItem)
            {
                if (ComparedParamType != ConditionStep.type.None)
                {
                    int count = 0;
                    if (ListChlidIfCnd != null)
                    {
                        count = ListChlidIfCnd.Count;
                    }
                    var u = ConditionStep.UnitType(ComparedParamType);
                    if (count == 0)
                    {
                        if (ComparedParamType != ConditionStep.type.None)
                        {
                            if (ComparedParamType == ConditionStep.type.SetUser_Condition && GlobleVarUserID != Common.Expression.ValueType.None)
                            {
                                StepParam = Resource.set + " " + IfExpressionStr;
                                IfValue = Resource.set + " " + IfExpressionStr;
                                listIfValue.Add(new Tuple<string, string, string, string, string>(Resource.set, IfExpressionStr, string.Empty, string.Empty, string.Empty));
                            }
                            else if (ComparedParamType == ConditionStep.type.WaterCooler_Condition && WaterParam != null)
                            {
                                StepParam = Resource.WaterParam + " " + WaterParam.ToString();
                                IfValue = Resource.WaterParam + " " + WaterParam.ToString();
                                listIfValue.Add(new Tuple<string, string, string, string, string>(Resource.WaterCoolerParam, WaterParam.ToString(), string.Empty, string.Empty, string.Empty));
                            }
                            else if (ComparedParamType == ConditionStep.type.VoltRate_Condition && RateParam != null)
                            {
                                StepParam = Resource.VoltRate + " " + RateParam.ToString();
                                IfValue = Resource.VoltRate + " " + RateParam.ToString();
                                listIfValue.Add(new Tuple<string, string, string, string, string>(Resource.VoltRate, RateParam.ToString(), string.Empty, string.Empty, string.Empty));
                            }
                            else if (ComparedParamType == ConditionStep.type.TempRate_Condition && RateParam != null)
                            {
                                StepParam = Resource.TempRate + " " + RateParam.ToString();
                                IfValue = Resource.TempRate + " " + RateParam.ToString();
                                listIfValue.Add(new Tuple<string, string, string, string, string>(Resource.TempRate, RateParam.ToString(), string.Empty, string.Empty, string.Empty));
                            }
                            else if (ComparedParamType == ConditionStep.type.Environment_Condition && EnvironmentParam != null)
                            {
                                StepParam = Resource.environmentParam + " " + EnvironmentParam.ToString();
                                IfValue = Resource.environmentParam + " " + EnvironmentParam.ToString();
                                listIfValue.Add(new Tuple<string, string, string, string, string>(Resource.environment, EnvironmentParam.ToString(), string.Empty, string.Empty, string.Empty));
                            }
                            else if (ComparedType != CompareBase.compareType.None && !string.IsNullOrWhiteSpace(ComparedValue))
                            {
                                var goStr = ExecuteType == ConditionStep.jumpType.And ? string.Empty : "goto";
                                var goTxt = string.IsNullOrWhiteSpace(ExpressionName) ? string.Empty : IfExpressionStr;
                                if (int.TryParse(GotoStepIndex, out var num))
                                {
                                    StepParam = ConditionStep.Text(ComparedParamType) + goTxt + " " + CompareBase.Text(ComparedType) + " " + ComparedValue + " " + unit.GetUnitStr(u) + " " + goStr + " " + Resource.step + GotoStepIndex;
                                    IfValue = ConditionStep.Text(ComparedParamType) + goTxt + " " + CompareBase.Text(ComparedType) + " " + ComparedValue + " " + unit.GetUnitStr(u);
                                    listIfValue.Add(new Tuple<string, string, string, string, string>(ConditionStep.Text(ComparedParamType) + goTxt, CompareBase.Text(ComparedType), ComparedValue, unit.GetUnitStr(u), string.Empty));
                                }
                                else if (ExecuteType is ConditionStep.jumpType)
                                {
                                    StepParam = ConditionStep.Text(ComparedParamType) + goTxt + " " + CompareBase.Text(ComparedType) + " " + ComparedValue + " " + unit.GetUnitStr(u) + " " + goStr + " " + ConditionStep.Text(ExecuteType.Value);
                                    IfValue = ConditionStep.Text(ComparedParamType) + goTxt + " " + CompareBase.Text(ComparedType) + " " + ComparedValue + " " + unit.GetUnitStr(u);
                                    listIfValue.Add(new Tuple<string, string, string, string, string>(ConditionStep.Text(ComparedParamType) + goTxt, CompareBase.Text(ComparedType), ComparedValue, unit.GetUnitStr(u), string.Empty));
                                }
                                if (ComparedParamType == ConditionStep.type.AuxChlVoltage_Condition ||
                                    ComparedParamType == ConditionStep.type.AuxChlAll_Condition)
                                {
                                    if (!string.IsNullOrEmpty(SelectAuxID))
                                    {
                                        var auxSt = " " + Resource.auxChlID + " " + SelectAuxID;
                                        StepParam += auxSt;
                                        IfValue += auxSt;
                                    }
                                }
                            }
                        }
                        ListIfValue = listIfValue;
                        return;
                    }
                    var goTxt1 = string.IsNullOrWhiteSpace(ExpressionName) ? string.Empty : IfExpressionStr;
                    IfValue += ConditionStep.Text(ComparedParamType) + goTxt1 + " " + CompareBase.Text(ComparedType) + " " + ComparedValue + " " + unit.GetUnitStr(u) + " " + ConditionStep.Text(ConditionStep.jumpType.And) + " ";
                    listIfValue.Add(new Tuple<string, string, string, string, string>(ConditionStep.Text(ComparedParamType), CompareBase.Text(ComparedType), ComparedValue, unit.GetUnitStr(u), ConditionStep.Text(ConditionStep.jumpType.And)));

                    for (int i = 0; i < count; i++)
                    {
                        var item = ListChlidIfCnd[i];
                        u = ConditionStep.UnitType(item.ComparedParamType);
                        var goStr = item.ExecuteType == ConditionStep.jumpType.And ? string.Empty : "goto";
                        var goTxt = string.IsNullOrWhiteSpace(item.ExpressionName) ? string.Empty : item.IfExpressionStr;
                        if (int.TryParse(item.GotoStepIndex, out var num))
                        {
                            if (i == count - 1)
                            {
                                IfValue += ConditionStep.Text(item.ComparedParamType) + goTxt + " " + CompareBase.Text(item.ComparedType) + " " + item.ComparedValue + " " + unit.GetUnitStr(u);
                                GotoStepIndex = item.GotoStepIndex;
                                listIfValue.Add(new Tuple<string, string, string, string, string>(ConditionStep.Text(item.ComparedParamType) + goTxt, CompareBase.Text(item.ComparedType), item.ComparedValue, unit.GetUnitStr(u), string.Empty));
                            }
                            else
                            {
                                IfValue += ConditionStep.Text(item.ComparedParamType) + goTxt + " " + CompareBase.Text(item.ComparedType) + " " + item.ComparedValue + " " + unit.GetUnitStr(u) + " " + goStr + " " + Resource.step + item.GotoStepIndex;
                                listIfValue.Add(new Tuple<string, string, string, string, string>(ConditionStep.Text(item.ComparedParamType) + goTxt, CompareBase.Text(item.ComparedType), item.ComparedValue, unit.GetUnitStr(u), ConditionStep.Text(ConditionStep.jumpType.And)));
                            }
                        }
                        else if (item.ExecuteType is ConditionStep.jumpType)
                        {
                            if (i == count - 1)
                            {
                                IfValue += ConditionStep.Text(item.ComparedParamType) + goTxt + " " + CompareBase.Text(item.ComparedType) + " " + item.ComparedValue + " " + unit.GetUnitStr(u);
                                GotoStepIndex = item.GotoStepIndex;
                                listIfValue.Add(new Tuple<string, string, string, string, string>(ConditionStep.Text(item.ComparedParamType) + goTxt, CompareBase.Text(item.ComparedType), item.ComparedValue, unit.GetUnitStr(u), string.Empty));
                            }
                            else
                            {
                                IfValue += ConditionStep.Text(item.ComparedParamType) + goTxt + " " + CompareBase.Text(item.ComparedType) + " " + item.ComparedValue + " " + unit.GetUnitStr(u) + " " + goStr + " " + ConditionStep.Text(item.ExecuteType.Value);
                                listIfValue.Add(new Tuple<string, string, string, string, string>(ConditionStep.Text(item.ComparedParamType) + goTxt, CompareBase.Text(item.ComparedType), item.ComparedValue, unit.GetUnitStr(u), ConditionStep.Text(ConditionStep.jumpType.And)));
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(IfValue) && i < (count - 1))
                        {
                            IfValue += " ";
                        }
                    }
                }
                ListIfValue = listIfValue;
            }
            else
            {
                if (Common.StepType.IsChargeOrDisCharge(StepType))
                {
                    if (StepType == Common.StepType.type.Slope)
                    {
                        if (SlopeParam != null)
                        {
                            StepParam = string.Format("{0};  {1}", Common.SlopeStep.Text(SlopeParam.SlopeType), SlopeParam.Cycle);
                            StepParamTableTip = GetTableTip(SlopeParam, unit, 1000);
                            StepItemParamValue = StepParam;
                        }
                    }
                    else if (StepType == Common.StepType.type.Pulse)
                    {
                        if (PulseParam != null)
                        {
                            StepParam = string.Format("{0};  {1}", Common.PulseStep.Text(PulseParam.PulseType), PulseParam.Cycle);
                            StepParamTableTip = GetTableTip(PulseParam, unit, 1000);
                            StepItemParamValue = StepParam;
                        }
                    }
                    else if (StepType == Common.StepType.type.Sim)
                    {
                        if (SimStepParam != null)
                        {
                            string fileName = SimStepParam.ToString();
                            if (!string.IsNullOrEmpty(fileName) && System.IO.Path.HasExtension(fileName))
                            {
                                fileName = System.IO.Path.GetFileName(fileName) + ";";
                            }
                            StepParam = string.Format("{0} {1} {2}; {3} {4}", fileName, Resource.simMode, SimStepParam.SimModeStr, Resource.ratio, SimStepParam.SimMult);
                            StepParamToolTip = SimStepParam.SimData;
                            StepItemParamValue = StepParam;
                        }
                    }
                    else
                    {
                        string str = string.Empty;
                        string strValue = string.Empty;

                        if (StepParamType1 == SysStepLimit.type.CurrExpression && LimitCurrExpression != null)
                        {
                            str += SysStepLimit.Text(StepParamType1) + " " + LimitExpressionStr1 + ";  ";
                            strValue += LimitExpressionStr1 + ";  ";
                        }
                        else if (StepParamType1 == SysStepLimit.type.VoltExpression && LimitVoltExpression != null)
                        {
                            str += SysStepLimit.Text(StepParamType1) + " " + LimitExpressionStr1 + ";  ";
                            strValue += LimitExpressionStr1 + ";  ";
                        }
                        else if (StepParamType1 != SysStepLimit.type.None && !string.IsNullOrWhiteSpace(StepParamValue1))
                        {
                            if (StepParamType1 == SysStepLimit.type.LimitRate)
                            {
                                string tempCapStr = string.Empty;
                                if (!string.IsNullOrEmpty(MultiCap))
                                {
                                    double dStr = 0;
                                    double.TryParse(StepParamValue1, out dStr);
                                    var factor = SystemUnit.ToDisplayValue(MultiCap, Unit.UnitIndex.C_Ah);
                                    var tempCap = dStr * factor;

                                    var currStr = unit.ToDisplayCurrStr(SystemUnit.ToBaseValue(tempCap, Unit.UnitIndex.mA).ToString(), CurrRange, true);
                                    var currUnit = SysStepLimit.UnitType(SysStepLimit.type.Current);
                                    var currUnitStr = unit.GetUnitStr(currUnit);
                                    tempCapStr = "(" + currStr + currUnitStr + ")";
                                }
                                str += SysStepLimit.Text(StepParamType1) + " " + StepParamValue1 + " C " + tempCapStr + ";  ";
                                strValue += StepParamValue1 + " C " + tempCapStr + ";  ";
                            }
                            else
                            {
                                var u1 = SysStepLimit.UnitType(StepParamType1);
                                str += SysStepLimit.Text(StepParamType1) + " " + StepParamValue1 + " " + unit.GetUnitStr(u1) + ";  ";
                                strValue += StepParamValue1 + " " + unit.GetUnitStr(u1) + ";  ";
                            }
                        }

                        if (StepParamType2 == SysStepLimit.type.VoltExpression && LimitVoltExpression != null)
                        {
                            str += SysStepLimit.Text(StepParamType2) + " " + LimitExpressionStr2 + ";  ";
                            strValue += LimitExpressionStr2 + ";  ";
                        }
                        else if (StepParamType2 != SysStepLimit.type.None && !string.IsNullOrWhiteSpace(StepParamValue2))
                        {
                            var u2 = SysStepLimit.UnitType(StepParamType2);
                            str += SysStepLimit.Text(StepParamType2) + " " + StepParamValue2 + " " + unit.GetUnitStr(u2) + ";  ";
                            strValue += StepParamValue2 + " " + unit.GetUnitStr(u2) + ";  ";
                        }

                        if (StepParamType3 == SysStepLimit.type.VoltExpression && LimitVoltExpression != null)
                        {
                            str += SysStepLimit.Text(StepParamType3) + " " + LimitExpressionStr3 + ";  ";
                            strValue += LimitExpressionStr3 + ";  ";
                        }
                        else if (StepParamType3 != SysStepLimit.type.None && !string.IsNullOrWhiteSpace(StepParamValue3))
                        {
                            var u3 = SysStepLimit.UnitType(StepParamType3);
                            str += SysStepLimit.Text(StepParamType3) + " " + StepParamValue3 + " " + unit.GetUnitStr(u3) + ";  ";
                            strValue += StepParamValue3 + " " + unit.GetUnitStr(u3) + ";  ";
                        }
                        StepParam = str.TrimEnd(';', ' ');
                        StepItemParamValue = strValue.TrimEnd(';', ' ');
                    }
                }
                else if (StepType == Common.StepType.type.Rest)
                {
                }
                else if (StepType == Common.StepType.type.Cycle)
                {
                    if (!string.IsNullOrWhiteSpace(StepParamValue1) && !string.IsNullOrWhiteSpace(StepParamValue2))
                    {
                        StepParam = Resource.startStep + " " + StepParamValue1 + ";  " + Resource.cycleCount + " " + StepParamValue2;
                    }
                }
                else if (StepType == Common.StepType.type.Ctrl)
                {
                    if (ControlParam != null)
                    {
                        if (ControlParam.ControlType == Common.ControlStep.CtrlType.Delay)
                        {
                            StepParam = string.Format("{0} {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayTime(ControlParam.WaitTime), unit.GetUnitStr(Unit.type.Second));
                            StepItemParamValue = string.Format("{0};  {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayTime(ControlParam.WaitTime), unit.GetUnitStr(Unit.type.Second));
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.Temp ||
                                 ControlParam.ControlType == Common.ControlStep.CtrlType.HST)
                        {
                            StepParam = string.Format("{0} {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayTemp(double.Parse(ControlParam.TempCtrlF.ToString())), unit.GetUnitStr(Unit.type.Temp));
                            StepItemParamValue = string.Format("{0};  {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayTemp(double.Parse(ControlParam.TempCtrlF.ToString())), unit.GetUnitStr(Unit.type.Temp));
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.Humidity ||
                                 ControlParam.ControlType == Common.ControlStep.CtrlType.LVD)
                        {
                            StepParam = string.Format("{0} {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.HumidityValueF, Unit.type.Humidity), unit.GetUnitStr(Unit.type.Humidity));
                            StepItemParamValue = string.Format("{0};  {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.HumidityValueF, Unit.type.Humidity), unit.GetUnitStr(Unit.type.Humidity));
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.VacuumCtrl ||
                                 ControlParam.ControlType == Common.ControlStep.CtrlType.LVDVacuum)
                        {
                            StepParam = string.Format("{0} {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.VacuumValueF, Unit.type.Vacuum), unit.GetUnitStr(Unit.type.Vacuum));
                            StepItemParamValue = string.Format("{0};  {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.VacuumValueF, Unit.type.Vacuum), unit.GetUnitStr(Unit.type.Vacuum));
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.VacuumToPressure ||
                                 ControlParam.ControlType == Common.ControlStep.CtrlType.LVDVacuumToPressure)
                        {
                            string strTemp = string.Format("{0} {1} {2} {3}", Common.ControlStep.Text(ControlParam.ControlType), Common.ControlStep.Text(ControlParam.VacuumTypee), unit.ToDisplayValue(ControlParam.VacuumValueF, Unit.type.Vacuum), unit.GetUnitStr(Unit.type.Vacuum));
                            if (ControlParam.VacuumTypee == Common.ControlStep.VacuumType.InAndOut && ControlParam.VacuumStylee == Common.ControlStep.VacuumStyle.TempToPressure)
                            {
                                strTemp += string.Format(" {0}{1}/{2}{3}", unit.ToDisplayTime(ControlParam.OpenTime), unit.GetUnitStr(Unit.type.Second), unit.ToDisplayTime(ControlParam.CloseTime), unit.GetUnitStr(Unit.type.Second));
                            }
                            StepParam = strTemp;
                            StepItemParamValue = strTemp;
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.PressCharge ||
                                 ControlParam.ControlType == Common.ControlStep.CtrlType.LVDPressCharge)
                        {
                            StepParam = string.Format("{0} {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.PressChangeF, Unit.type.pressChangeKpa), unit.GetUnitStr(Unit.type.pressChangeKpa));
                            StepItemParamValue = string.Format("{0};  {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.PressChangeF, Unit.type.pressChangeKpa), unit.GetUnitStr(Unit.type.pressChangeKpa));
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.PressTempCycle ||
                                 ControlParam.ControlType == Common.ControlStep.CtrlType.LVDPressTemp)
                        {
                            string strTemp = string.Format("{0} {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.PressChangeF, Unit.type.pressChangeKpa), unit.GetUnitStr(Unit.type.pressChangeKpa));
                            strTemp += string.Format(" {0} {1}", unit.ToDisplayTemp(double.Parse(ControlParam.TempCtrlF.ToString())), unit.GetUnitStr(Unit.type.Temp));
                            StepParam = strTemp;
                            StepItemParamValue = strTemp;
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.ModeOpenClose ||
                                 ControlParam.ControlType == Common.ControlStep.CtrlType.LVDModeOpenClose)
                        {
                            StepParam = Common.ControlStep.Text(ControlParam.ControlType) + " " + Common.ControlStep.Text(ControlParam.ModeOpenClose);
                            StepItemParamValue = Common.ControlStep.Text(ControlParam.ControlType) + ";  " + Common.ControlStep.Text(ControlParam.ModeOpenClose);
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.Electrothermal)
                        {
                            StepParam = Common.ControlStep.Text(ControlParam.ControlType) + " " + Common.ControlStep.Text(ControlParam.ThickAction);
                            StepItemParamValue = Common.ControlStep.Text(ControlParam.ControlType) + ";  " + Common.ControlStep.Text(ControlParam.ThickAction);
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.BMSStatusControl)
                        {
                            StepParam = Common.ControlStep.Text(ControlParam.ControlType) + " " + ControlParam.GetBmsCtrlStepText();
                            StepItemParamValue = Common.ControlStep.Text(ControlParam.ControlType) + ";  " + ControlParam.GetBmsCtrlStepText();
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.GasFlow)
                        {
                            StepParam = string.Format("{0} {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.Flow, Unit.type.Flow), unit.GetUnitStr(Unit.type.Flow));
                            StepItemParamValue = string.Format("{0};  {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.Flow, Unit.type.Flow), unit.GetUnitStr(Unit.type.Flow));
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.GasVoc)
                        {
                            StepParam = string.Format("{0} {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.Voc, Unit.type.Voc), unit.GetUnitStr(Unit.type.Voc));
                            StepItemParamValue = string.Format("{0};  {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), unit.ToDisplayValue(ControlParam.Voc, Unit.type.Voc), unit.GetUnitStr(Unit.type.Voc));
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.OCV)
                        {
                            //OCV测试 OCV1 OCV2 次数
                            string chl = "";
                            if ((ControlParam.OcvTestMode & 0x01) != 0)
                                chl += "OCV1 ";
                            if ((ControlParam.OcvTestMode & 0x02) != 0)
                                chl += "OCV2 ";
                            StepParam = string.Format("{0} {1} {2}", Common.ControlStep.Text(ControlParam.ControlType), chl, ControlParam.OcvMaxTestCount);
                            StepItemParamValue = string.Format("{0};  {1}; {2}", Common.ControlStep.Text(ControlParam.ControlType), chl, ControlParam.OcvMaxTestCount);
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.LVDVacuumN2)
                        {
                            //LVD对应真空计数值
                            StepParam = string.Format("{0} {1}", Common.ControlStep.Text(ControlParam.ControlType), ControlParam.VacuumN2TriggerValue);
                            StepItemParamValue = string.Format("{0};  {1}", Common.ControlStep.Text(ControlParam.ControlType), ControlParam.VacuumN2TriggerValue);
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.Environment)
                        {
                            StepParam = Common.ControlStep.Text(ControlParam.ControlType) + " " + ControlParam.Environment.ToString(unit);
                            StepItemParamValue = Common.ControlStep.Text(ControlParam.ControlType) + ";  " + ControlParam.Environment.ToString(unit);
                        }
                        else if (ControlParam.ControlType == Common.ControlStep.CtrlType.SLACDateCall)
                        {
                            StepParam = Common.ControlStep.Text(ControlParam.ControlType) ?? "";
                            StepItemParamValue = Common.ControlStep.Text(ControlParam.ControlType) ?? "";
                        }
                    }
                }
                else if (StepType == Common.StepType.type.Follow)
                {
                    if (FollowParam != null)
                    {
                        StepParam = FollowParam.DisplaySignalName();
                        StepParamTableTip = GetTableTip(FollowParam, unit, 1000);
                        StepItemParamValue = StepParam;
                    }
                }
                else if (StepType == Common.StepType.type.SubStep)
                {
                    if (SubStep != null)
                    {
                        StepParam = string.Format("{0} {1}", Resource.stepCount, SubStep.ListStep.Count);
                        StepItemParamValue = StepParam;
                    }
                }
            }


            if (AbortParamType != SysStepLimit.type.None && !string.IsNullOrWhiteSpace(AbortParamValue))
            {
                if (AbortParamType == SysStepLimit.type.LimitTime)
                {
                    if (AbortParamValueBase == "0")
                    {
                        AbortParam = string.Empty;
                        CuoffValue = string.Empty;
                    }
                    else
                    {
                        var unitIndex = unit.GetUnitIndex(Unit.type.Cap);
                        if (unitIndex == Unit.UnitIndex.mAh || unitIndex == Unit.UnitIndex.uAh)
                        {
                            AbortParam = SysStepLimit.Text(AbortParamType) + " " + AbortParamValue;
                            CuoffValue = AbortParamValue;
                        }
                        else
                        {
                            AbortParam = SysStepLimit.Text(AbortParamType) + " " + AbortParamValue + " " + unit.GetUnitStr(Unit.type.Cap);
                            CuoffValue = AbortParamValue + " " + unit.GetUnitStr(Unit.type.Cap);
                        }
                    }
                }
                else if (AbortParamType == SysStepLimit.type.CutoffRate)
                {
                    AbortParam = SysStepLimit.Text(AbortParamType) + " " + AbortParamValue + " C";
                    CuoffValue = AbortParamValue + " C";
                }
                else
                {
                    var u = SysStepLimit.UnitType(AbortParamType);
                    AbortParam = SysStepLimit.Text(AbortParamType) + " " + AbortParamValue + " " + unit.GetUnitStr(u);
                    CuoffValue = AbortParamValue + " " + unit.GetUnitStr(u);
                }
            }

            if (!IsIfItem)
            {
                if (Common.StepType.IsChargeOrDisCharge(StepType) ||               //充电放电工步
                    StepType == Common.StepType.type.Rest ||                       //静置
                    StepType == Common.StepType.type.Ctrl ||                    //控制工步
                    StepType == Common.StepType.type.Follow ||          //仿真
                    StepType == Common.StepType.type.SetVar)                       //设置条件
                {
                    if (string.IsNullOrEmpty(CurrRangeParamBaseValue) || CurrRangeParamBaseValue.Contains(Resource.Automatic))
                    {
                        var tempCap = string.Empty;

                        if (double.TryParse(AutoCurrRangeParam, out var PreCurrRange))
                        {
                            //求实际电流
                            PreCurrRange = Unit.GetCurrRange((int)PreCurrRange);
                            var currStr = unit.ToDisplayCurrStr(PreCurrRange.ToString(), CurrRange, true);
                            tempCap = "(" + currStr + " " + unit.GetUnitStr(Unit.type.Curr) + ")";
                        }
                        CurrRangeParam = Resource.Automatic + tempCap;
                    }
                    else
                    {
                        CurrRangeParam = unit.ToDisplayCurrStr(CurrRangeParamBaseValue, CurrRange, true) + " " + unit.GetUnitStr(Unit.type.Curr);
                    }
                }
            }
        }

        /// <summary>
        /// 克隆
        /// 参数对象使用JSON序列化进行深拷贝
        /// </summary>
        /// <returns></returns>
        /// <summary>
        /// 复制工步(条件行连同子条件与其参数), 用于在对话框中编辑, 取消时原行不变
        /// </summary>
        public StepItemModel DeepClone()
        {
            var step = (StepItemModel)Clone();
            step.BmsSendSignal = BmsSendSignal?.Clone();
            step.AdapterParamSet = AdapterParamSet?.Clone();
            if (ListChlidIfCnd != null)
            {
                step.ListChlidIfCnd = ListChlidIfCnd.Select(item => item.DeepClone()).ToList();
            }
            return step;
        }

        public object Clone()
        {
            try
            {
                var step = this.MemberwiseClone() as StepItemModel;

                step.IfItems = null;

                if (this.OtherLimits != null)
                {
                    step.OtherLimits = this.OtherLimits.Select(item => new OtherParamItem { ParamType = item.ParamType, Value = item.Value }).ToList();
                }

                //斜率
                if (this.SlopeParam != null)
                {
                    var param = JsonConvert.SerializeObject(this.SlopeParam);
                    step.SlopeParam = JsonConvert.DeserializeObject<Common.SlopeStep>(param);
                }
                //脉冲
                if (this.PulseParam != null)
                {
                    var param = JsonConvert.SerializeObject(this.PulseParam);
                    step.PulseParam = JsonConvert.DeserializeObject<Common.PulseStep>(param);
                }
                //控制
                if (this.ControlParam != null)
                {
                    var param = JsonConvert.SerializeObject(this.ControlParam);
                    step.ControlParam = JsonConvert.DeserializeObject<Common.ControlStep>(param);
                }
                //电流限制表达式
                if (this.LimitCurrExpression != null)
                {
                    var param = JsonConvert.SerializeObject(this.LimitCurrExpression);
                    step.LimitCurrExpression = JsonConvert.DeserializeObject<Common.ConditionStep>(param);
                }
                //电压限制表达式
                if (this.LimitVoltExpression != null)
                {
                    var param = JsonConvert.SerializeObject(this.LimitVoltExpression);
                    step.LimitVoltExpression = JsonConvert.DeserializeObject<Common.ConditionStep>(param);
                }
                //跟随
                step.FollowParam = this.FollowParam.DeepCopy();
                //充放仿真
                step.SimStepParam = this.SimStepParam.DeepCopy();
                //循环工步
                step.SubStep = this.SubStep.DeepCopy();
                //冷却水温
                step.WaterParam = this.WaterParam.DeepCopy();
                //变化率
                step.RateParam = this.RateParam.DeepCopy();
                //环境温度湿度
                step.EnvironmentParam = this.EnvironmentParam?.Clone();
                //多if条件列表
                if (this.ListChlidIfCnd != null)
                {
                    step.ListChlidIfCnd = this.ListChlidIfCnd.Select(item => item?.Clone() as StepItemModel).ToList();
                }

                return step;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 箭头路径集合转换为绘制流程图画布的箭头路径集合
        /// </summary>
        public void ArrowPosintsConvertFlowChartCanvasArrowPosints()
        {
            try
            {
                List<Point> posints = new List<Point>();
                if (ArrowPosints != null)
                {
                    var rect = Area;
                    if (ArrowPosints.Count > 0)
                    {
                        foreach (var item in ArrowPosints)
                        {
                            posints.Add(new Point(item.X + Area.X, item.Y + Area.Y));
                        }
                    }
                }
                FlowChartCanvasArrowPosints = posints;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 绘制流程图画布的箭头点转换成箭头路径集合的点
        /// </summary>
        public void FlowChartCanvasArrowPosintsConvertArrowPosints()
        {
            try
            {
                List<Point> posints = new List<Point>();
                if (FlowChartCanvasArrowPosints != null)
                {
                    var rect = Area;
                    if (FlowChartCanvasArrowPosints.Count > 0)
                    {
                        foreach (var item in FlowChartCanvasArrowPosints)
                        {
                            posints.Add(new Point(item.X - Area.X, item.Y - Area.Y));
                        }
                    }
                }
                ArrowPosints = posints;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 刷新绘制流程图画布的箭头点
        /// </summary>
        public void RefreshFlowChartCanvasArrowPosints(Point mousePoint)
        {
            try
            {
                List<Point> posints = new List<Point>();
                if (FlowChartCanvasArrowPosints == null || FlowChartCanvasArrowPosints.Count <= 1)
                {
                    return;
                }
                var count = FlowChartCanvasArrowPosints.Count;

                for (int i = 0; i < count - 2; i++)
                {
                    posints.Add(FlowChartCanvasArrowPosints[i]);
                }
                posints.Add(new Point(FlowChartCanvasArrowPosints[count - 2].X, mousePoint.Y));
                posints.Add(new Point(FlowChartCanvasArrowPosints[count - 1].X, mousePoint.Y));
                FlowChartCanvasArrowPosints = posints;
                FlowChartCanvasArrowPosintsConvertArrowPosints();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 斜率Tip表格显示数据
        /// </summary>
        /// <param name="slopeStep"></param>
        public static List<TableTipModel> GetTableTip(SlopeStep slopeStep, SystemUnit sysUnit, float nCurrRange)
        {
            var list = new List<TableTipModel>();
            var u = Unit.type.Curr;
            if (slopeStep.SlopeType != SlopeStep.type.slopeCurr) u = Unit.type.Volt;
            TableTipModel tipModel1 = new TableTipModel();
            tipModel1.Value1 = Resource.startValue + "(" + sysUnit.GetUnitStr(u) + ")";
            tipModel1.Value2 = Resource.endValue + "(" + sysUnit.GetUnitStr(u) + ")";
            if (slopeStep.SlopeType == SlopeStep.type.slopeCurr)
            {
                tipModel1.Value3 = string.Format("{0}(mA/s)", Resource.slopeCurr);
            }
            else if (slopeStep.SlopeType == SlopeStep.type.slopeVolt)
            {
                tipModel1.Value3 = string.Format("{0}(mV/s)", Resource.slopeVolt);
            }
            else if (slopeStep.SlopeType == SlopeStep.type.Ramp)
            {
                tipModel1.Value3 = string.Format("{0}(mV/s)", Resource.Ramp);
            }
            list.Add(tipModel1);
            foreach (var item in slopeStep.ListSlopeItem)
            {
                TableTipModel tipModel = new TableTipModel();
                tipModel.Value1 = sysUnit.ToDisplayValue(item.StartValue, u).ToString();
                tipModel.Value2 = sysUnit.ToDisplayValue(item.EndValue, u).ToString();
                tipModel.Value3 = item.SlopeValue.ToString();
                list.Add(tipModel);
            }
            return list;
        }
        /// <summary>
        /// 脉冲Tip表格显示数据
        /// </summary>
        /// <param name="pulseStep"></param>
        public static List<TableTipModel> GetTableTip(PulseStep pulseStep, SystemUnit sysUnit, float nCurrRange)
        {
            var list = new List<TableTipModel>();
            var u = Unit.type.Curr;
            if (pulseStep.PulseType != PulseStep.type.CURR) u = Unit.type.Cap;
            list.Add(new TableTipModel() { Value1 = Resource.VoltH + ":" + sysUnit.ToDisplayVoltStr(pulseStep.VoltH, true) + sysUnit.GetUnitStr(Unit.type.Volt) });
            list.Add(new TableTipModel() { Value1 = Resource.VoltL + ":" + sysUnit.ToDisplayVoltStr(pulseStep.VoltL, true) + sysUnit.GetUnitStr(Unit.type.Volt) });
            list.Add(new TableTipModel() { Value1 = Resource.pulseValue + "(" + sysUnit.GetUnitStr(u) + ")", Value2 = Resource.pulseWidth });
            foreach (var item in pulseStep.ListPulse)
            {
                list.Add(new TableTipModel() { Value1 = sysUnit.ToDisplayValue(item.Value, u).ToString(), Value2 = SystemUnit.SetTimeDispaly(item.PulseTime, true, true) });
            }
            return list;
        }
        /// <summary>
        /// 跟随Tip表格显示数据
        /// </summary>
        /// <param name="followStep"></param>
        public static List<TableTipModel> GetTableTip(FollowStep followStep, SystemUnit sysUnit, float nCurrRange)
        {
            var list = new List<TableTipModel>();
            if (followStep.FolType == FollowStep.FollowType.Ignore) return list;
            list.Add(new TableTipModel() { Value1 = Resource.FollowType + ":", Value2 = FollowStep.Text(followStep.FolType) });
            list.Add(new TableTipModel() { Value1 = Resource.SignalType + ":", Value2 = FollowStep.Text(followStep.SigType) });
            if (followStep.FolType == FollowStep.FollowType.CurrFollow)
            {
                list.Add(new TableTipModel() { Value1 = Resource.CurrSignal + ":", Value2 = string.Format("{0}({1})", followStep.CurrFollow.SigName, followStep.CurrFollow.SigUnit) });
                list.Add(new TableTipModel() { Value1 = Resource.MaximumOutput + ":", Value2 = string.Format("{0}(A)", followStep.CurrFollow.OutputMax) });
                list.Add(new TableTipModel() { Value1 = Resource.OutputMinimum + ":", Value2 = string.Format("{0}(A)", followStep.CurrFollow.OutputMin) });
                if (!string.IsNullOrWhiteSpace(followStep.CurrFollow.InitialValue))
                {
                    list.Add(new TableTipModel() { Value1 = Resource.InitialCurrent + ":", Value2 = string.Format("{0}(A)", SystemUnit.ToDisplayValue(followStep.CurrFollow.InitialValue, Unit.UnitIndex.mA).ToString()) });
                }
                list.Add(new TableTipModel() { Value1 = Resource.Cutoff + ":", Value2 = string.Format("{0}(A)", followStep.CurrFollow.Cutoff) });
                list.Add(new TableTipModel() { Value1 = Resource.CutoffDeviation + ":", Value2 = string.Format("{0}(A)", followStep.CurrFollow.CutoffDeviation) });
            }
            else if (followStep.FolType == FollowStep.FollowType.PowerFollow)
            {
                list.Add(new TableTipModel() { Value1 = Resource.PowerSignal + ":", Value2 = string.Format("{0}({1})", followStep.PowerFollow.SigName, followStep.PowerFollow.SigUnit) });
                list.Add(new TableTipModel() { Value1 = Resource.MaximumOutput + ":", Value2 = string.Format("{0}(W)", followStep.PowerFollow.OutputMax) });
                list.Add(new TableTipModel() { Value1 = Resource.OutputMinimum + ":", Value2 = string.Format("{0}(W)", followStep.PowerFollow.OutputMin) });
                if (!string.IsNullOrWhiteSpace(followStep.PowerFollow.InitialValue))
                {
                    list.Add(new TableTipModel() { Value1 = Resource.InitialPower + ":", Value2 = string.Format("{0}(W)", SystemUnit.ToDisplayValue(followStep.PowerFollow.InitialValue, Unit.UnitIndex.W).ToString()) });
                }
                list.Add(new TableTipModel() { Value1 = Resource.Cutoff + ":", Value2 = string.Format("{0}(V)", followStep.PowerFollow.Cutoff) });
                list.Add(new TableTipModel() { Value1 = Resource.CutoffDeviation + ":", Value2 = string.Format("{0}(V)", followStep.PowerFollow.CutoffDeviation) });
            }
            else if (followStep.FolType == FollowStep.FollowType.VoltFollow)
            {
                list.Add(new TableTipModel() { Value1 = Resource.VoltSignal + ":", Value2 = string.Format("{0}({1})", followStep.VoltFollow.SigName, followStep.VoltFollow.SigUnit) });
                list.Add(new TableTipModel() { Value1 = Resource.MaximumOutput + ":", Value2 = string.Format("{0}(V)", followStep.VoltFollow.OutputMax) });
                list.Add(new TableTipModel() { Value1 = Resource.OutputMinimum + ":", Value2 = string.Format("{0}(V)", followStep.VoltFollow.OutputMin) });
                if (!string.IsNullOrWhiteSpace(followStep.VoltFollow.InitialValue))
                {
                    list.Add(new TableTipModel() { Value1 = Resource.InitVoltage + ":", Value2 = string.Format("{0}(V)", SystemUnit.ToDisplayValue(followStep.VoltFollow.InitialValue, Unit.UnitIndex.V).ToString()) });
                }
                list.Add(new TableTipModel() { Value1 = Resource.Cutoff + ":", Value2 = string.Format("{0}(W)", followStep.VoltFollow.Cutoff) });
                list.Add(new TableTipModel() { Value1 = Resource.CutoffDeviation + ":", Value2 = string.Format("{0}(W)", followStep.VoltFollow.CutoffDeviation) });
            }
            else if (followStep.FolType == FollowStep.FollowType.VoltCurr)
            {
                list.Add(new TableTipModel() { Value1 = Resource.CurrSignal + ":", Value2 = string.Format("{0}({1})", followStep.CurrFollow.SigName, followStep.CurrFollow.SigUnit) });
                list.Add(new TableTipModel() { Value1 = Resource.MaximumOutput + ":", Value2 = string.Format("{0}(A)", followStep.CurrFollow.OutputMax) });
                list.Add(new TableTipModel() { Value1 = Resource.OutputMinimum + ":", Value2 = string.Format("{0}(A)", followStep.CurrFollow.OutputMin) });
                if (!string.IsNullOrWhiteSpace(followStep.CurrFollow.InitialValue))
                {
                    list.Add(new TableTipModel() { Value1 = Resource.InitialCurrent + ":", Value2 = string.Format("{0}(A)", SystemUnit.ToDisplayValue(followStep.CurrFollow.InitialValue, Unit.UnitIndex.mA).ToString()) });
                }
                list.Add(new TableTipModel() { Value1 = Resource.VoltSignal + ":", Value2 = string.Format("{0}({1})", followStep.VoltFollow.SigName, followStep.VoltFollow.SigUnit) });
                list.Add(new TableTipModel() { Value1 = Resource.MaximumOutput + ":", Value2 = string.Format("{0}(V)", followStep.VoltFollow.OutputMax) });
                list.Add(new TableTipModel() { Value1 = Resource.OutputMinimum + ":", Value2 = string.Format("{0}(V)", followStep.VoltFollow.OutputMin) });
                if (!string.IsNullOrWhiteSpace(followStep.VoltFollow.InitialValue))
                {
                    list.Add(new TableTipModel() { Value1 = Resource.InitVoltage + ":", Value2 = string.Format("{0}(V)", SystemUnit.ToDisplayValue(followStep.VoltFollow.InitialValue, Unit.UnitIndex.V).ToString()) });
                }
                list.Add(new TableTipModel() { Value1 = Resource.Cutoff + ":", Value2 = string.Format("{0}(V)", followStep.VoltFollow.Cutoff) });
                list.Add(new TableTipModel() { Value1 = Resource.CutoffDeviation + ":", Value2 = string.Format("{0}(V)", followStep.VoltFollow.CutoffDeviation) });
            }
            var v = SystemUnit.GetTimeFromDispaly(followStep.LimitTime, Unit.UnitIndex.ms);
            list.Add(new TableTipModel() { Value1 = Resource.TimeCutoff + ":", Value2 = string.Format("{0}(hh:mm:ss.ms)", SystemUnit.SetTimeDispaly(v, true, true)) });
            if (!string.IsNullOrWhiteSpace(followStep.LimitCurr))
            {
                list.Add(new TableTipModel() { Value1 = Resource.CurrentCutoff + ":", Value2 = string.Format("{0}(A)", SystemUnit.ToDisplayValue(followStep.LimitCurr, Unit.UnitIndex.mA).ToString()) });
            }
            if (!string.IsNullOrWhiteSpace(followStep.LimitVolt))
            {
                list.Add(new TableTipModel() { Value1 = Resource.VoltageCutoff + ":", Value2 = string.Format("{0}(V)", SystemUnit.ToDisplayValue(followStep.LimitVolt, Unit.UnitIndex.V).ToString()) });
            }
            return list;
        }

        /// <summary>
        /// 设置带多判断条件工步的选中属性
        /// </summary>
        /// <param name="stepItem">工步对象</param>
        public static void SetIfItemsSelect(StepItemModel stepItem)
        {
            if (stepItem == null) return;
            if (!stepItem.IsSelected) return;
            if (stepItem.IsIfItem == false)
            {
                // 工步
                if ((stepItem.IfItems != null) && (stepItem.IfItems.Count > 0))
                {
                    foreach (var item in stepItem.IfItems)
                    {
                        item.IsSelected = true;
                    }
                }
            }
        }

        #region 显示相关
        private int _Index;
        private StepType.type _StepType;
        private string _StepParam;
        private string _StepParamToolTip;
        private List<TableTipModel> _StepParamTableTip;
        private string _AbortParam;
        private bool _IsShowDetail;
        private string _StepItemParamValue;
        private string _CuoffValue;
        private Rect _Area = new Rect(0, 0, 0, 0);
        private List<Point> _LinePosints = new List<Point>();
        private List<Point> _ArrowPosints = new List<Point>();
        private List<Point> _FlowChartCanvasArrowPosints = new List<Point>();
        private double _ArrowLineWidth = 20;
        private string _IfValue;
        private List<Tuple<string, string, string, string, string>> _ListIfValue;
        private List<StepItemModel> _ListChlidIfCnd = new List<StepItemModel>();
        private string _StepErrorInfo;
        private double _ErrorTipWidth;
        private bool _IsFlowDraging;
        private double _RecordWidthActual;
        private double _RecordWidth;
        private float _CurrRange;
        private bool _IsCurStep;
        private List<StepItemModel> _IfItems;
        private StepItemModel _ParentItem;
        #endregion

        #region 执行工步参数
        private List<SysStepLimit.type> stepParamList1;
        private List<SysStepLimit.type> stepParamList2;
        private List<SysStepLimit.type> stepParamList3;
        private SysStepLimit.type _StepParamType1 = SysStepLimit.type.None;
        private SysStepLimit.type _StepParamType2 = SysStepLimit.type.None;
        private SysStepLimit.type _StepParamType3 = SysStepLimit.type.None;
        private string _StepParamValueBase1;
        private string _StepParamValueBase2;
        private string _StepParamValueBase3;
        private SlopeStep _SlopeParam;
        private PulseStep _PulseParam;
        private ControlStep _ControlParam;
        private SimStepParam _SimStepParam;
        private FollowStep _FollowParam;
        private Common.Step _SubStep;
        /// <summary>
        /// 电流档位参数
        /// </summary>
        private string _CurrRangeParamBaseValue = string.Empty;
        /// <summary>
        /// 终止条件参数
        /// </summary>
        private List<SysStepLimit.type> abortParamList;
        private SysStepLimit.type _AbortParamType = SysStepLimit.type.None;
        private string _AbortParamValueBase;
        private string _AbortParamUnit;
        private List<OtherParamItem> _OtherLimits = new List<OtherParamItem>();
        #endregion

        #region 如果条件判断相关
        /// <summary>
        /// 是否首个判断
        /// </summary>
        private bool _IsFirstIf = false;
        /// <summary>
        /// 是否首个判断流程
        /// </summary>
        private bool _IsFirstIfFlow = false;
        /// <summary>
        /// 是否如果类型
        /// </summary>
        private bool _IsIfItem = false;
        private int _zIndex = 0;
        #endregion

        #region 判断条件相关
        private List<ConditionStep.type> comparedParamList;
        private ConditionStep.type _ComparedParamType = ConditionStep.type.None;
        private Common.Unit.type _ComparedParamUnit;
        private Common.CompareBase.compareType _ComparedType = Common.CompareBase.compareType.None;
        private string _ComparedValueBase;
        /// <summary>
        /// 判断值水印
        /// </summary>
        private string _ComparedValueWaterMark;
        /// <summary>
        /// 判断值的提示（用于OCV/ACR类型）
        /// </summary>
        private string _ComparedValueTip;
        private ConditionStep.jumpType? executeType = ConditionStep.jumpType.Next;
        private string _GotoStepIndex = ConditionStep.Text(ConditionStep.jumpType.Next);
        /// <summary>
        /// 执行方式
        /// </summary>
        private List<Common.ConditionStep.jumpType> _ExecuteTypeList = StepParamTypes.ExecuteTypes;
        /// <summary>
        /// 辅助通道ID列表
        /// </summary>
        List<string> _AuxIdList = new List<string>();
        private string _SelectAuxID;
        private ConditionStep limitCurrExpression;
        private ConditionStep limitVoltExpression;
        private string _Expression = string.Empty;
        private string _ExpressionName = string.Empty;
        private ConditionStep.SetType _SetType;
        private Common.Expression.ValueType _GlobleVarUserID = Common.Expression.ValueType.None;
        private Common.Expression.ValueType iSGlobleVarID = Common.Expression.ValueType.None;
        #endregion

        #region 电压、温度相关
        private WaterParam waterParam;
        private EnvironmentParam environmentParam;
        private RateParam _RateParam;
        #endregion

        /// <summary>
        /// 电流档位参数
        /// </summary>
        private string _CurrRangeParam;
        private string _AutoCurrRangeParam;

        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));

        [System.CodeDom.Compiler.GeneratedCode("PropertyChanged.Fody", "3.4.0.0"), System.Diagnostics.DebuggerNonUserCode]
        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs) => this.PropertyChanged?.Invoke(this, eventArgs);
    }
}
