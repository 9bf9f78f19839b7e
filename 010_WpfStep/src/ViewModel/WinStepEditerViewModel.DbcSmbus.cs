/*
 * Provides the flowchart and bus-definition editing parts of the step editor view model. Dragging
 * an if-step's arrow maps the mouse position to a jump target, stores it in GotoStepIndex and
 * rebuilds the arrow polyline. Keyboard up/down moves the selection, and a helper checks whether
 * selected items are adjacent. DBC and SMBUS edits keep paired lists in line by position: _listDbc
 * with ListDBCItem, dbcView.listDBCViewInfo with ListCurrentDBC, and smbusView.ListInfo with
 * ListSmbusInfo. After any change to the bus data, SetGroupSignalStr rebuilds the custom-variable
 * group signal strings, and EditingStep is marked modified.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Input;
using JalraVel;
using Common;
using Common.Log;
using Common.Resource;
using Infrastructure.Core;
using Infrastructure.Utils;
using Microsoft.Win32;
using Steps;
using WpfCommon;
using WpfCommon.Models;
using WpfCommon.Models.NetComm;
using WpfCommon.Models.Step;
using WpfControl.Utils;
using WpfStep.ViewModel.NetComm;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;
using Step = Common.Step;

namespace WpfStep.ViewModel
{
    public partial class WinStepEditerViewModel : IStepDownloadStepGuidFile, IDisposable, ISubStep, INotifyPropertyChanged
    {
        #region Property

        #region 流程图相关指令

        // Mouse Move
        public void IfStepItemArrowMouseMove(StepItemModel IfStep, System.Windows.Point mousePoint)
        {
            // Clamps the mouse Y, maps it to a target item and turns that into a jump code. It
            // then fills dicCalcWidth, keyed by the if-step's position, with the indices the arrow
            // passes. From that, line width and four arrow points are computed.
            try
            {
                // For a SELECTED jump, Item2 lists the indices the arrow spans, starting from the
                // target. Item1 tells whether that list counts up toward curIndex or down.
                var dicCalcWidth = new Dictionary<int, Tuple<bool, List<int>>>(); // true 表示索引是顺序的， false 表示 逆序的
                var curIndex = StepItemList.IndexOf(IfStep); // 当前Index
                var mPoint = new System.Windows.Point(mousePoint.X, mousePoint.Y);
                // Y is limited to the span between the vertical centers of the first and last
                // items. For example, if the first item has Y=0, Height=40 and the last has Y=400,
                // Height=40, the range is 20..420, and a mouse Y of 500 becomes 420.
                var minY = StepItemList[0].Area.Y + StepItemList[0].Area.Height / 2;
                var maxY = StepItemList.Last().Area.Y + StepItemList.Last().Area.Height / 2;
                if (mPoint.Y > maxY)
                {
                    mPoint.Y = maxY;
                }
                if (mPoint.Y < minY)
                {
                    mPoint.Y = minY;
                }

                var tmpIndex = GetGotoIndex(mPoint); // 移动到的对应Item所在的index
                var item = StepItemList[tmpIndex];

                // An if-item is a child row, so landing on one counts as landing on the step that
                // owns it.
                if (item.IsIfItem)
                {
                    item = StepItemList[tmpIndex].ParentItem;
                }

                var str = string.Empty;
                // Pointing back at the if-step's own parent selects the SELECTED jump type rather
                // than an index.
                if (item == IfStep.ParentItem)
                {
                    str = ConditionStep.jumpType.SELECTED.ToString();
                    if ((IfStep.GotoStepIndex != str) && (EditingStep != null))
                    {
                        EditingStep.IsModified = true;
                    }
                    IfStep.GotoStepIndex = str;

                    // With curIndex=5: a target at 2 gives [2,3,4] with true, and a target at 7
                    // gives [7,6] with false. A target at 5 gives an empty list with false.
                    if (tmpIndex < curIndex)
                    {
                        var list = new List<int>();
                        for (var index = tmpIndex; index < curIndex; index++)
                        {
                            list.Add(index);
                        }
                        dicCalcWidth[curIndex] = new Tuple<bool, List<int>>(true, list);
                    }
                    else
                    {
                        var list = new List<int>();
                        for (var index = tmpIndex; index > curIndex; index--)
                        {
                            list.Add(index);
                        }
                        dicCalcWidth[curIndex] = new Tuple<bool, List<int>>(false, list);
                    }
                }
                else
                {
                    // These checks compare Index properties, not list positions. The step right
                    // after the parent maps to Next, and the last item maps to End.
                    if (item.Index == IfStep.ParentItem.Index + 1)
                    {
                        str = ConditionStep.jumpType.Next.ToString();
                    }
                    else if (item.Index == StepItemList.Last().Index) // 如果位置跳到最后一项，则视为跳到步骤末尾
                    {
                        str = ConditionStep.jumpType.End.ToString();
                    }
                    else
                    {
                        // Otherwise the jump code is the target's Index as text, for example "7".
                        str = item.Index.ToString();
                    }

                    // The modified flag is set only when the code actually changes, so hovering
                    // over the current target leaves the step clean.
                    if ((IfStep.GotoStepIndex != str) && (EditingStep != null))
                    {
                        EditingStep.IsModified = true;
                    }
                    IfStep.GotoStepIndex = str;

                    //如果则条件触发对应的step内部包含ifStep，进行遍历
                    GetIfContainsStepIndex(IfStep, curIndex, dicCalcWidth);
                }

                // 计算LineWidth
                if ((dicCalcWidth != null) && (dicCalcWidth.Count > 0) &&
                    (dicCalcWidth.ContainsKey(curIndex)))
                {
                    // When there is no entry for curIndex, ArrowLineWidth keeps whatever value it
                    // already had.
                    CalcIfArrowLineWidth(IfStep, curIndex, dicCalcWidth);
                }

                var arrowPoints = new List<System.Windows.Point>();
                arrowPoints.Add(new System.Windows.Point(IfStep.Area.X,
                    IfStep.Area.Y + IfStep.Area.Height / 2)); //第一个点，为图标左中点

                // Math.Min keeps the vertical segment at least 30 left of the icon's left edge.
                // With X=100, Width=40 and ArrowLineWidth=20, the result is min(100, 70) = 70. An
                // ArrowLineWidth of 60 pushes it out to 60.
                arrowPoints.Add(new System.Windows.Point(
                    Math.Min(IfStep.Area.X + IfStep.Area.Width / 2 - IfStep.ArrowLineWidth, IfStep.Area.X - 30),
                    IfStep.Area.Y + IfStep.Area.Height / 2)); //第二个点

                // The third point drops the vertical segment to the clamped mouse Y.
                arrowPoints.Add(new System.Windows.Point(
                    Math.Min(IfStep.Area.X + IfStep.Area.Width / 2 - IfStep.ArrowLineWidth, IfStep.Area.X - 30),
                    mPoint.Y)); //第三个点

                // When a span was recorded and the target differs from the if-step's own position,
                // the head ends at the if-step's center less half the first spanned step's width.
                if ((curIndex != tmpIndex) && (dicCalcWidth != null) &&
                    (dicCalcWidth.Count > 0) && (dicCalcWidth.ContainsKey(curIndex)) &&
                    (dicCalcWidth[curIndex].Item2.Count > 0))
                {
                    var jumpStep = StepItemList[dicCalcWidth[curIndex].Item2[0]];
                    arrowPoints.Add(new System.Windows.Point(
                        IfStep.Area.X + IfStep.Area.Width / 2 - jumpStep.Area.Width / 2, mPoint.Y)); //第四个点
                }
                else
                {
                    // Otherwise the head is 20 right of the vertical, capped at X-10. With the
                    // numbers above, that is min(120, 90) = 90.
                    arrowPoints.Add(new System.Windows.Point(
                        Math.Min(IfStep.Area.X + IfStep.Area.Width / 2 - IfStep.ArrowLineWidth + 20,
                            IfStep.Area.X - 10), mPoint.Y)); //第四个点
                }

                // The points are assigned before the conversion call, which works from
                // FlowChartCanvasArrowPosints.
                IfStep.FlowChartCanvasArrowPosints = arrowPoints;
                IfStep.FlowChartCanvasArrowPosintsConvertArrowPosints();
            }
            catch (Exception ex)
            {
                // Any exception, such as one from indexing an empty StepItemList, is only logged,
                // and the arrow keeps its previous points.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Gives every item the same RecordWidth: the largest RecordWidthActual plus 10. For
        /// example, actual widths of 80 and 120 set all items to 130. An empty list leaves nothing
        /// to update.
        /// </summary>
        public void RefreshFlowRecordWidth()
        {
            var width = 0d;
            if (StepItemList.Count > 0)
            {
                width = StepItemList.Max(step => step.RecordWidthActual);
            }

            foreach (var item in StepItemList)
            {
                item.RecordWidth = width + 10d;
            }
        }

        /// <summary>
        /// Moves the selection one item up or down from the first selected item. With nothing
        /// selected, up picks the last item and down picks the first. Stepping past either end is
        /// ignored. For example, index 0 moving up gives -1, and the selection stays.
        /// </summary>
        public void StepItemUpDownSelect(bool isUp)
        {
            try
            {
                var oldStep = GetSelectedStepItems().FirstOrDefault();
                if (isUp)
                {
                    if (oldStep == null)
                    {
                        if (StepItemList.Count > 0)
                        {
                            SelectStep(StepItemList.Last());
                        }
                    }
                    else
                    {
                        var selectIndex = StepItemList.IndexOf(oldStep) - 1;
                        if ((selectIndex >= 0) && (selectIndex <= StepItemList.Count - 1))
                        {
                            SelectStep(selectIndex);
                        }
                    }
                }
                else
                {
                    if (oldStep == null)
                    {
                        if (StepItemList.Count > 0)
                        {
                            SelectStep(StepItemList.First());
                        }
                    }
                    else
                    {
                        var selectIndex = StepItemList.IndexOf(oldStep) + 1;
                        if ((selectIndex >= 0) && (selectIndex <= StepItemList.Count - 1))
                        {
                            SelectStep(selectIndex);
                        }
                    }
                }
            }
            catch (Exception ext)
            {
                LogFile.LogErr(ext.ToString());
            }
        }

        /// <summary>
        /// Maps each item to its position, sorts the positions and requires each to be exactly one
        /// more than the one before. Zero or one item counts as continuous. For example, [3,5,4]
        /// sorts to [3,4,5] and returns true, [2,4] returns false, and a duplicate such as [3,3]
        /// returns false.
        /// </summary>
        public bool IsContinuousStepList(List<StepItemModel> stepItems)
        {
            var listSelectedIndex = new List<int>();
            foreach (var stepItem in stepItems)
            {
                listSelectedIndex.Add(StepItemList.IndexOf(stepItem));
            }
            if (listSelectedIndex.Count <= 1)
            {
                return true;
            }
            var indexes = listSelectedIndex.OrderBy(item => item).ToList();
            for (var i = 1; i < indexes.Count; i++)
            {
                if (indexes[i - 1] + 1 != indexes[i])
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region DBC编辑

        /// <summary>
        /// Returns the _listDbc reference itself, the same list that the commands below clear,
        /// refill and remove from.
        /// </summary>
        public List<DBC> ListDbc
        {
            get { return _listDbc; }
        }

        public ObservableCollection<DBCModel> ListDBCItem
        {
            get { return bkm; }
            // Listeners are notified only when a different collection reference is assigned. The
            // command property notifications make bindings fetch those commands again.
            set
            {
                if (Equals(ListDBCItem, value))
                {
                    return;
                }
                bkm = value;
                OnPropertyChanged("CreateStepCmd");
                OnPropertyChanged("OpenStepCmd");
                OnPropertyChanged("PasteStepFileCmd");
                OnPropertyChanged("DBCEditCmd");
                OnPropertyChanged("ShowDbcSetCustomVarCmd");
                OnPropertyChanged("DbcDeleteCmd");
                OnPropertyChanged("ListDBCItem");
            }
        }

        public DBCModel SelectedDBCItem
        {
            get { return bkn; }
            // The row list is rebuilt through OnSelectedDBCItemChanged before SelectedDBCItem is
            // announced, so listeners of that notification see rows for the new entry.
            set
            {
                if (Equals(bkn, value))
                {
                    return;
                }
                bkn = value;
                OnPropertyChanged("CurrentDbcDeleteCmd");
                OnSelectedDBCItemChanged();
                OnPropertyChanged("SelectedDBCItem");
            }
        }

        public ObservableCollection<CommonItemModel> ListCurrentDBC
        {
            get { return bko; }
            set
            {
                if (Equals(ListCurrentDBC, value))
                {
                    return;
                }
                bko = value;
                OnPropertyChanged("CurrentDbcDeleteCmd");
                OnPropertyChanged("ListCurrentDBC");
            }
        }

        /// <summary>
        /// Each read builds a new RelayCommand. The editor opens only if at least one CAN or RS485
        /// bus count is configured.
        /// </summary>
        public ICommand DBCEditCmd
        {
            get
            {
                return new RelayCommand(
                    () =>
                    {
                        try
                        {
                            if (RuntimeData.SysConfig.sysSet.CanDbcCount == 0 && RuntimeData.SysConfig.sysSet.Rs485Count == 0)
                            {
                                MessageBoxEx.ShowWarning(Resource.TheNumberOfCANBusAndRS485BusIsNotSet,
                                    Resource.warning);
                                return;
                            }

                            // Entries are split by sendType. Entries that are neither CAN nor C485
                            // are not passed to the dialog.
                            var listCanDbc = _listDbc.FindAll(p =>
                                p.sendType == DBC.Type.CAN);
                            var listRs485 = _listDbc.FindAll(p => p.sendType == DBC.Type.C485);

                            var win = new View.NetComm.WinNetComm();
                            win.IsBuildTest = false;
                            win.ListCanDbc = listCanDbc;
                            win.ListRs485 = listRs485;
                            var dicCount = new Dictionary<NetCommItem.Type, int>();
                            dicCount.Add(NetCommItem.Type.CAN, (int) RuntimeData.SysConfig.sysSet.CanDbcCount);
                            dicCount.Add(NetCommItem.Type.RS485, (int) RuntimeData.SysConfig.sysSet.Rs485Count);
                            win.DicCount = dicCount;
                            win.ShowType = UcCanDbcEditViewModel.ShowMode.EditMode;
                            win.CusVarGroup = CusVarGroup;
                            win.InitWinConfig();

                            var result = win.ShowDialog();
                            if (result == true)
                            {
                                // On OK, _listDbc is refilled with all CAN entries first and then
                                // all RS485 entries, so the dialog's order decides positions. The
                                // group strings, the DBCModel rows and the selection are rebuilt
                                // from that order.
                                _listDbc.Clear();
                                _listDbc.AddRange(win.ListCanDbc);
                                _listDbc.AddRange(win.ListRs485);

                                SetGroupSignalStr();
                                ReInitDBCList();
                                if (ListDBCItem.Count > 0)
                                {
                                    SelectedDBCItem = ListDBCItem[0];
                                }

                                //根据定制化变量刷新Dbc条件信息
                                ListDbcIfStr = GetDbcIfStrList();
                                // Both condition lists are recomputed, but the loop below pushes
                                // only the DBC comparison parameters to each step item. DBC
                                // if-items also reload their comparison values.
                                ListSmbusIfStr = GetSmbusIfStrList();
                                foreach (var item in StepItemList)
                                {
                                    item.DicDbcComapreParam = ListDbcIfStr;
                                    item.DbcComparedParamList = item.DicDbcComapreParam.Keys.ToList();
                                    //根据参数类型初始化判断值集合
                                    if (item.IsIfItem && item.IfItemType == StepIfItemType.DbcIf)
                                    {
                                        item.DbcComparedParamTypeChanged();
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogFile.LogErr(e.ToString());
                        }
                    });
            }
        }

        /// <summary>
        /// Builds one DBCModel per _listDbc entry in the same order, so ListDBCItem[i] wraps
        /// _listDbc[i]. OnSelectedDBCItemChanged depends on that pairing.
        /// </summary>
        private void ReInitDBCList()
        {
            ListDBCItem.Clear();
            foreach (var item in _listDbc)
            {
                ListDBCItem.Add(new DBCModel(item));
            }
        }

        /// <summary>
        /// Keeps ListDBCItem paired with _listDbc by position while reusing the existing DBCModel
        /// objects, which are updated through SetItem. Missing rows are appended. Surplus rows are
        /// removed from the end backwards so the indexes still to visit stay valid. For example,
        /// with 2 entries and 3 rows, row 2 is removed and rows 1 and 0 are reset.
        /// </summary>
        private void ReOrderDBCList()
        {
            try
            {
                if (_listDbc.Count >= ListDBCItem.Count)
                {
                    for (var i = 0; i < _listDbc.Count; i++)
                    {
                        if (ListDBCItem.Count > i)
                        {
                            ListDBCItem[i].SetItem(_listDbc[i]);
                        }
                        else
                        {
                            ListDBCItem.Add(new DBCModel(_listDbc[i]));
                        }
                    }
                }
                else if (_listDbc.Count < ListDBCItem.Count)
                {
                    for (var i = ListDBCItem.Count - 1; i >= 0; i--)
                    {
                        if (_listDbc.Count <= i)
                        {
                            ListDBCItem.RemoveAt(i);
                        }
                        else
                        {
                            ListDBCItem[i].SetItem(_listDbc[i]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        private void OnSelectedDBCItemChanged()
        {
            try
            {
                // Clearing first means a null selection, or a failure below, leaves no rows.
                ListCurrentDBC.Clear();
                if (SelectedDBCItem == null)
                {
                    return;
                }
                // The selected model's position in ListDBCItem picks the matching _listDbc entry.
                // A model not in the collection gives -1, and the exception raised by that index
                // is logged.
                dbcView.listDBCViewInfo = dbcView.GetAllDBCViewInfo(_listDbc[ListDBCItem.IndexOf(SelectedDBCItem)]);
                foreach (var item in dbcView.listDBCViewInfo)
                {
                    // Row i is built from listDBCViewInfo[i], which is the pairing
                    // CurrentDbcDeleteCmd depends on.
                    var model = new CommonItemModel
                    {
                        Item1 = DbcView.GetValue(DbcView.ColType.MessageId, item),
                        Item2 = DbcView.GetValue(DbcView.ColType.Name, item),
                        Item3 = DbcView.GetValue(DbcView.ColType.SignalName, item)
                    };
                    ListCurrentDBC.Add(model);
                }
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        /// <summary>
        /// A null step leaves _listDbc and the rows as they were. Otherwise _listDbc takes
        /// step.ListDbc, the rows are rebuilt and the first entry is selected.
        /// </summary>
        private void InitDbc(Step step)
        {
            try
            {
                if (step != null)
                {
                    _listDbc = step.ListDbc;
                    ReInitDBCList();
                    if (ListDBCItem.Count > 0)
                    {
                        SelectedDBCItem = ListDBCItem[0];
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        #region Cmd

        public ICommand ShowDbcSetCustomVarCmd
        {
            get
            {
                return new RelayCommand(
                    () =>
                    {
                        try
                        {
                            // Editing is enabled only when the editor is not read-only. The dialog
                            // works on a clone of CusVarGroup, so cancelling leaves the current
                            // groups untouched.
                            var vm = new WinCustomVarEditViewModel();
                            vm.EnableEdit = isReadOnly == false;
                            vm.ListDBC = _listDbc;
                            vm.Smbus = Smbus;
                            vm.CusVarGroup = CusVarGroup.Clone();
                            vm.Init();
                            var win = new View.NetComm.WinCustomVarEdit();
                            win.DataContext = vm;
                            var result = win.ShowDialog();
                            if (result == true)
                            {
                                // On OK, the step is marked modified only if the edited groups
                                // differ. The new groups are then applied to the signals of
                                // _listDbc and _smbus, and every DBC row is refreshed.
                                if (CusVarGroup.Equals(vm.CusVarGroup) == false)
                                {
                                    EditingStep.IsModified = true;
                                }
                                CusVarGroup = vm.CusVarGroup;
                                CusVarGroup.SetSignalListCustomVar(_listDbc, _smbus, true);
                                foreach (var item in ListDBCItem)
                                {
                                    item.Refresh();
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogFile.LogErr(e.ToString());
                        }
                    });
            }
        }

        public ICommand DBCSelectedChangedCmd
        {
            get
            {
                // The parameter is expected to be an IList of DBCModel. SelectedDBCItems is
                // cleared first, so a null parameter leaves the selection empty. A wrong element
                // type throws partway through the loop, leaving a partial selection, and the
                // exception is logged.
                return new RelayCommand<object>(obj =>
                {
                    try
                    {
                        SelectedDBCItems.Clear();
                        if (obj == null)
                        {
                            return;
                        }
                        var list = (IList) obj;
                        if (list != null)
                        {
                            foreach (DBCModel item in list)
                            {
                                SelectedDBCItems.Add(item);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogFile.LogErr(e.ToString());
                    }
                });
            }
        }

        public ICommand CurrDBCSelectedChangedCmd
        {
            get
            {
                // Works like DBCSelectedChangedCmd, but for the signal rows: CommonItemModel items
                // go into SelectedCurrentDBC.
                return new RelayCommand<object>(obj =>
                {
                    try
                    {
                        SelectedCurrentDBC.Clear();
                        if (obj == null)
                        {
                            return;
                        }
                        var list = (IList) obj;
                        if (list != null)
                        {
                            foreach (CommonItemModel item in list)
                            {
                                SelectedCurrentDBC.Add(item);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogFile.LogErr(e.ToString());
                    }
                });
            }
        }

        public ICommand DbcDeleteCmd
        {
            get
            {
                return new RelayCommand(
                    () =>
                    {
                        try
                        {
                            // A snapshot of the selection is taken. Entries are removed from
                            // _listDbc by their DBC reference, and the snapshot's count later
                            // decides the modified flag.
                            var listTmp = new List<DBCModel>();
                            listTmp.AddRange(SelectedDBCItems);
                            foreach (var item in listTmp)
                            {
                                _listDbc.Remove(item.DBC);
                            }
                            // ReOrderDBCList reuses models by position. After deleting entry 0,
                            // the model at row 0 wraps the former entry 1 and is still contained,
                            // so the else branch reloads the signal rows for it.
                            ReOrderDBCList();
                            if (SelectedDBCItem != null && !ListDBCItem.Contains(SelectedDBCItem))
                            {
                                // The selection falls back to the first remaining row, or null
                                // when none are left.
                                SelectedDBCItem = ListDBCItem.FirstOrDefault();
                            }
                            else
                            {
                                OnSelectedDBCItemChanged();
                            }

                            SetGroupSignalStr();

                            // The step is marked modified whenever something was selected, even if
                            // no entry was actually found to remove.
                            if (listTmp.Count > 0)
                            {
                                EditingStep.IsModified = true;
                            }
                        }
                        catch (Exception e)
                        {
                            LogFile.LogErr(e.ToString());
                        }
                    });
            }
        }

        public ICommand CurrentDbcDeleteCmd
        {
            get
            {
                return new RelayCommand(
                    () =>
                    {
                        try
                        {
                            // Deleting signal rows needs a selected DBC entry, since row positions
                            // refer to its view list.
                            if (SelectedDBCItem == null)
                            {
                                return;
                            }

                            var dbc = SelectedDBCItem.DBC;
                            var listTmp = new List<CommonItemModel>();
                            listTmp.AddRange(SelectedCurrentDBC);
                            foreach (var item in listTmp)
                            {
                                // A row's position in ListCurrentDBC must match its position in
                                // dbcView.listDBCViewInfo. Both are removed at the same index so they
                                // stay paired.
                                var index = ListCurrentDBC.IndexOf(item);
                                if (index >= 0 && index <= dbcView.listDBCViewInfo.Count - 1)
                                {
                                    var indexMsg = 0;
                                    var indexSig = 0;
                                    var dbcInfo = dbcView.listDBCViewInfo[index];
                                    // GetIndex locates the message and signal behind the view
                                    // entry. Rows it cannot locate are left in place. The index is
                                    // looked up fresh on each pass, so rows removed earlier do not
                                    // skew later ones.
                                    if (dbc.GetIndex(dbcInfo, ref indexMsg, ref indexSig))
                                    {
                                        dbcView.listDBCViewInfo.RemoveAt(index);
                                        dbc.messages[indexMsg].vSignals.RemoveAt(indexSig);
                                        // A message whose last signal is deleted is removed as
                                        // well. For example, a message with signals A and B keeps
                                        // existing after A is deleted and disappears once B is
                                        // deleted too.
                                        if (dbc.messages[indexMsg].vSignals.Count == 0)
                                        {
                                            dbc.messages.RemoveAt(indexMsg);
                                        }
                                        ListCurrentDBC.RemoveAt(index);
                                    }
                                }
                            }

                            // All group signal strings are rebuilt from every bus entry and the
                            // register list.
                            SetGroupSignalStr();
                            if (listTmp.Count > 0)
                            {
                                EditingStep.IsModified = true;
                            }
                        }
                        catch (Exception e)
                        {
                            LogFile.LogErr(e.ToString());
                        }
                    });
            }
        }

        /// <summary>
        /// Every group's ListSignalStr is cleared before the rebuild, so the result reflects only
        /// the current DBC entries and Smbus. An exception partway through is logged and leaves the
        /// groups partly filled.
        /// </summary>
        public void SetGroupSignalStr()
        {
            try
            {
                foreach (var item in CusVarGroup.ListCusGroup)
                {
                    item.ListSignalStr.Clear();
                }
                foreach (var item in ListDbc)
                {
                    item.SetCustomVarGroupsSigStr(CusVarGroup, "");
                }
                if (Smbus != null)
                {
                    Smbus.SetCustomVarGroupsSigStr(CusVarGroup, "");
                }
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        #endregion

        #endregion

        #region Smbus编辑

        public SMBUS Smbus
        {
            get { return _smbus; }
            // Assigning the same reference does nothing. A new SMBUS object re-announces every
            // command whose availability or state may depend on it.
            set
            {
                if (Equals(_smbus, value))
                {
                    return;
                }
                _smbus = value;
                OnPropertyChanged("CreateStepCmd");
                OnPropertyChanged("OpenStepCmd");
                OnPropertyChanged("SaveStepCmd");
                OnPropertyChanged("SaveAsStepCmd");
                OnPropertyChanged("StepPanelContextMenuOpeningCmd");
                OnPropertyChanged("MenuItemCmd");
                OnPropertyChanged("StepParamClickCmd");
                OnPropertyChanged("IfExpressionClickCmd");
                OnPropertyChanged("DbcIfSetClickCmd");
                OnPropertyChanged("SmbusIfSetClickCmd");
                OnPropertyChanged("AddIfStepItemCmd");
                OnPropertyChanged("CreateStepFileCmd");
                OnPropertyChanged("AddExistedStepFileCmd");
                OnPropertyChanged("PasteStepFileCmd");
                OnPropertyChanged("DBCEditCmd");
                OnPropertyChanged("ShowDbcSetCustomVarCmd");
                OnPropertyChanged("DbcDeleteCmd");
                OnPropertyChanged("SmbusEditCmd");
                OnPropertyChanged("SmbusDeleteCmd");
                OnPropertyChanged("Smbus");
            }
        }

        public string SmbusDir
        {
            get { return bkp; }
            set
            {
                // Uses an ordinal comparison, so a change in letter case alone still counts as a
                // change.
                if (string.Equals(bkp, value, StringComparison.Ordinal))
                {
                    return;
                }
                bkp = value;
                OnPropertyChanged("CreateStepCmd");
                OnPropertyChanged("OpenStepCmd");
                OnPropertyChanged("SaveStepCmd");
                OnPropertyChanged("SaveAsStepCmd");
                OnPropertyChanged("StepParamClickCmd");
                OnPropertyChanged("MenuItemCmd");
                OnPropertyChanged("CreateStepFileCmd");
                OnPropertyChanged("AddExistedStepFileCmd");
                OnPropertyChanged("PasteStepFileCmd");
                OnPropertyChanged("SmbusEditCmd");
                OnPropertyChanged("SmbusDir");
            }
        }

        public string SmbusFileName
        {
            get { return bkq; }
            set
            {
                if (string.Equals(bkq, value, StringComparison.Ordinal))
                {
                    return;
                }
                bkq = value;
                OnPropertyChanged("SmbusFileName");
            }
        }

        public ObservableCollection<CommonItemModel> ListSmbusInfo
        {
            get { return bkr; }
            set
            {
                if (Equals(ListSmbusInfo, value))
                {
                    return;
                }
                bkr = value;
                OnPropertyChanged("CreateStepCmd");
                OnPropertyChanged("OpenStepCmd");
                OnPropertyChanged("PasteStepFileCmd");
                OnPropertyChanged("SmbusEditCmd");
                OnPropertyChanged("SmbusDeleteCmd");
                OnPropertyChanged("ListSmbusInfo");
            }
        }

        /// <summary>
        /// _smbus.Path is set from SmbusDir first so the dialog starts from the current directory.
        /// The dialog receives Smbus and CusVarGroup directly.
        /// </summary>
        public ICommand SmbusEditCmd
        {
            get
            {
                return new RelayCommand(
                    () =>
                    {
                        try
                        {
                            _smbus.Path = SmbusDir;
                            var vm = new WinSmbusEditViewModel(Smbus, WinSmbusEditViewModel.ShowMode.EditMode, CusVarGroup);
                            var win = new View.NetComm.WinSmbusEdit();
                            win.DataContext = vm;
                            win.InitWinConfig();
                            var result = win.ShowDialog();
                            if (result == true)
                            {
                                // On OK, Smbus is replaced, and the step is marked modified only
                                // if the dialog reports a file change. SmbusFileName is the last
                                // segment of the path, so "dir\\regs.xml" gives "regs.xml".
                                Smbus = vm.Smbus;
                                if (vm.IsFileChanged)
                                {
                                    EditingStep.IsModified = true;
                                }
                                if (Smbus != null)
                                {
                                    SmbusDir = Smbus.Path;
                                    SmbusFileName = Path.GetFileName(SmbusDir);
                                    // smbusView.ListInfo must be rebuilt before ReInitSmubsList,
                                    // which copies from it.
                                    smbusView.ListInfo = smbusView.GetViewSMBUS(Smbus);
                                    ReInitSmubsList();
                                }

                                SetGroupSignalStr();
                                
                                //根据定制化变量刷新Smbus条件信息
                                ListDbcIfStr = GetDbcIfStrList();
                                // Both condition lists are refreshed, but only the SMBUS
                                // comparison parameters are pushed to the step items. SMBUS
                                // if-items also reload their comparison values.
                                ListSmbusIfStr = GetSmbusIfStrList();
                                foreach (var item in StepItemList)
                                {
                                    item.DicSmbusCompareParam = ListSmbusIfStr;
                                    item.SmbusComparedParamList = item.DicSmbusCompareParam.Keys.ToList();
                                    //根据参数类型初始化判断值集合
                                    if (item.IsIfItem && item.IfItemType == StepIfItemType.SmbusIf)
                                    {
                                        item.SmbusComparedParamTypeChanged();
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            LogFile.LogErr(e.ToString());
                        }
                    });
            }
        }

        /// <summary>
        /// Builds one row per smbusView.ListInfo entry in the same order, so row i pairs with
        /// ListInfo[i]. SmbusDeleteCmd relies on that pairing. Item1 through Item5 hold the chip,
        /// register name, address, bit name and bit comment.
        /// </summary>
        private void ReInitSmubsList()
        {
            ListSmbusInfo.Clear();
            foreach (var info in smbusView.ListInfo)
            {
                var item = new CommonItemModel();
                item.Item1 = info.ChipName;
                item.Item2 = info.RegisterName;
                item.Item3 = info.RegisterAddress.ToString();
                item.Item4 = info.BitRegName;
                item.Item5 = info.BitRegComment;
                ListSmbusInfo.Add(item);
            }
        }

        public ICommand SmbusDeleteCmd
        {
            get
            {
                return new RelayCommand(
                    () =>
                    {
                        try
                        {
                            var listTmp = new List<CommonItemModel>();
                            listTmp.AddRange(SelectedSmbusInfos);
                            foreach (var item in listTmp)
                            {
                                // The view entry at the row's position is mapped back to chip,
                                // register and bit indices. Rows that cannot be mapped are left in
                                // place.
                                var index = ListSmbusInfo.IndexOf(item);
                                if (index >= 0 && index < smbusView.ListInfo.Count)
                                {
                                    var info = smbusView.ListInfo[index];
                                    var indexChip = 0;
                                    var indexReg = 0;
                                    var indexBit = 0;
                                    if (Smbus.GetIndex(info, out indexChip, out indexReg, out indexBit))
                                    {
                                        // The view entry and the row are removed by reference,
                                        // which keeps the two lists paired.
                                        smbusView.ListInfo.Remove(info);
                                        ListSmbusInfo.Remove(item);
                                        // A register keeps existing while it has other bits.
                                        // Deleting its only remaining bit removes the whole
                                        // register, so a register is never left with an empty bit
                                        // list. For example, deleting b0 from [b0,b1] leaves [b1],
                                        // and then deleting b1 removes the register. A chip with
                                        // no registers left is kept.
                                        if (Smbus.listChip[indexChip].listReg[indexReg].listBit.Count > 1)
                                        {
                                            Smbus.listChip[indexChip].listReg[indexReg].listBit.RemoveAt(indexBit);
                                        }
                                        else
                                        {
                                            Smbus.listChip[indexChip].listReg.RemoveAt(indexReg);
                                        }
                                    }
                                }
                            }

                            // The group strings are rebuilt from the reduced register list. The
                            // step is marked modified whenever something was selected.
                            SetGroupSignalStr();
                            if (listTmp.Count > 0)
                            {
                                EditingStep.IsModified = true;
                            }
                        }
                        catch (Exception e)
                        {
                            LogFile.LogErr(e.ToString());
                        }
                    });
            }
        }

        public ICommand SmbusSelectedChangedCmd
        {
            get
            {
                // Works like DBCSelectedChangedCmd, but fills SelectedSmbusInfos with
                // CommonItemModel rows.
                return new RelayCommand<object>(obj =>
                {
                    try
                    {
                        SelectedSmbusInfos.Clear();
                        if (obj == null)
                        {
                            return;
                        }
                        var list = (IList) obj;
                        if (list != null)
                        {
                            foreach (CommonItemModel item in list)
                            {
                                SelectedSmbusInfos.Add(item);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogFile.LogErr(e.ToString());
                    }
                });
            }
        }

        private void InitSmbus(Step step)
        {
            try
            {
                // With no step, the editor starts from an empty SMBUS with a blank directory and
                // file name. Otherwise it takes the step's SMBUS and derives the directory and
                // file name from its Path.
                if (step == null)
                {
                    SmbusDir = string.Empty;
                    SmbusFileName = string.Empty;
                    Smbus = new SMBUS();
                }
                else
                {
                    Smbus = step.Smbus;
                    SmbusDir = Smbus.Path;
                    SmbusFileName = Path.GetFileName(SmbusDir);
                }
                // The view entries and rows are rebuilt in both cases, in that order. An
                // exception, for example from a step with no SMBUS, is logged before these lines
                // run.
                smbusView.ListInfo = smbusView.GetViewSMBUS(Smbus);
                ReInitSmubsList();
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        #endregion

        #endregion

        #region IDispose

        /// <summary>
        /// Only sets the disposed flag. Nothing is released here.
        /// </summary>
        public void Dispose()
        {
            disposed = true;
        }

        #endregion
    }
}
