/*
 * Code-behind for a popup window that edits a channel mapping. The grid ChlGrid lists the view
 * model's ListMap nodes, and the drawing surface panelMap shows main and auxiliary channel slots.
 * A drag starts in ChlGrid's preview mouse-down handler, which fills the shared _selectMapInfo.
 * Window and panel mouse-move and mouse-up handlers then funnel into OnMouseMove and OnMouseUp,
 * which hand that state to panelMap and clear it on release. Menu commands and double-clicks pass
 * the NodeMap of every ListMap entry to panelMap's mapping routines, and RefreshChlGridMap then
 * copies each node's IsMaped back into the grid rows. The view model reaches the panel through
 * actions wired in BingEvent on Loaded, and OnClosing uses panelMap.IsChanged, NoQuestionWhenClose
 * and DialogResult to decide whether to prompt, validate or simply close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Common;
using WpfControl.Controls;
using JalraVel.Views;
using WpfBTS.Utils;
using WpfCommon.Models;
using WpfBTS.Models;
using WpfBTS.ChlMap;
using WpfControl.Utils;
using WpfCommon.Helpers;
using System.ComponentModel;
using WpfBTS.Helper;
using WpfControl.Global;
using WpfBTS.ViewModel;
using WpfBTS.Controls;

namespace WpfBTS.View
{
    /// <summary>
    /// WinResetChlMap.xaml 的交互逻辑
    /// </summary>
    public partial class WinResetChlMap : WpfControl.Controls.WindowPopup, INotifyPropertyChanged
    {
        #region 数据

        /// <summary>
        /// Raised through RaisePropertyChanged by SaveFlag, NoQuestionWhenClose, IsDragMainChl and
        /// the private hover flag bLastAuxMapCountHover.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Set to true only by menuSave_Click, just before it closes the window, so a caller can
        /// tell a close started by the save menu from other closes. The setter returns early when
        /// the value is unchanged, so listeners are notified only on a real change; the other flags
        /// here follow the same pattern.
        /// </summary>
        public bool SaveFlag
        {
            get { return _saveFlag; }
            set
            {
                if (_saveFlag == value)
                {
                    return;
                }
                _saveFlag = value;
                RaisePropertyChanged(new PropertyChangedEventArgs("SaveFlag"));
            }
        }
        /// <summary>
        /// When true, OnClosing lets a window with map changes close with no prompt and no
        /// CheckAuxType validation. When false and changes exist, the close either validates
        /// (DialogResult already true) or asks Yes/No/Cancel.
        /// </summary>
        public bool NoQuestionWhenClose
        {
            get { return _noQuestionWhenClose; }
            set
            {
                if (_noQuestionWhenClose == value)
                {
                    return;
                }
                _noQuestionWhenClose = value;
                RaisePropertyChanged(new PropertyChangedEventArgs("NoQuestionWhenClose"));
            }
        }
        /// <summary>
        /// Bindable flag with the same change-only notification as SaveFlag.
        /// </summary>
        public bool IsDragMainChl
        {
            get { return _isDragMainChl; }
            set
            {
                if (_isDragMainChl == value)
                {
                    return;
                }
                _isDragMainChl = value;
                RaisePropertyChanged(new PropertyChangedEventArgs("IsDragMainChl"));
            }
        }
        /// <summary>
        /// Read from panelMap's own change tracking on every access, so this property never raises
        /// PropertyChanged. OnClosing reads the same panel value to decide whether any prompt is
        /// needed.
        /// </summary>
        public bool IsChanged
        {
            get { return panelMap.IsChanged; }
        }
        /// <summary>
        /// Drag state shared across handlers. ChlGrid_PreviewMouseLeftButtonDown fills it,
        /// OnMouseMove reads it and passes it to panelMap, and OnMouseUp passes it on and then
        /// clears it. A non-null CurrentChlNode is what OnMouseMove treats as a drag in progress,
        /// and IsDragging blocks a second drag from starting.
        /// </summary>
        private SelectMapInfo _selectMapInfo = new SelectMapInfo();
        private bool _saveFlag = false;
        private bool _noQuestionWhenClose = false;
        private bool _isDragMainChl = false;
        #endregion

        #region 功能函数
        /// <summary>
        /// Both the window's and panelMap's MouseMove and MouseUp are hooked. While ChlGrid holds
        /// mouse capture during a drag, those events are routed to the grid and bubble up to the
        /// window, so the window-level handlers see the drag even over the map. The panelMap
        /// handlers cover clicks and moves made directly on the panel.
        /// </summary>
        public WinResetChlMap()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(WinResetChlMap_Loaded);
            this.IsVisibleChanged += WinResetChlMap_IsVisibleChanged;

            this.MouseUp += new MouseButtonEventHandler(WinResetChlMap_MouseUp);
            this.MouseMove += new MouseEventHandler(WinResetChlMap_MouseMove);
            panelMap.MouseDown += new MouseButtonEventHandler(PanelMap_MouseDown);
            panelMap.MouseUp += new MouseButtonEventHandler(PanelMap_MouseUp);
            panelMap.MouseMove += new MouseEventHandler(PanelMap_MouseMove);
            panelMap.MouseDoubleClick += new MouseButtonEventHandler(PanelMap_MouseDoubleClick);
            panelMap.KeyDown += new KeyEventHandler(PanelMap_KeyDown);
        }
        /// <summary>
        /// Connects the view model's four init and add actions to this window's forwarding methods.
        /// Each handler is removed before it is added, and delegates built from the same method on
        /// the same instance compare equal, so repeated calls leave exactly one subscription per
        /// action. If DataContext is not a WinResetChlMapViewModel, nothing is wired.
        /// </summary>
        public void BingEvent()
        {
            WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
            if (vm != null)
            {
                vm.Action_InitMainMap -= new Action<uint, uint, uint, uint, List<int>>(InitMainMap);
                vm.Action_InitMainMap += new Action<uint, uint, uint, uint, List<int>>(InitMainMap);

                vm.Action_InitAuxMap -= new Action<uint, uint, uint, uint>(InitAuxMap);
                vm.Action_InitAuxMap += new Action<uint, uint, uint, uint>(InitAuxMap);

                vm.Action_AddExitMap -= new Action<List<MapNodeChl>, uint, uint, uint, uint, bool>(AddExitMap);
                vm.Action_AddExitMap += new Action<List<MapNodeChl>, uint, uint, uint, uint, bool>(AddExitMap);

                // The two AddExitMap overloads are bound to two differently named actions; each
                // action's delegate type selects the overload whose parameter list matches.
                vm.ActionAddExitMap -= new Action<List<MapNodeChl>, uint, uint, uint, uint, ChlType.type, uint, bool>(AddExitMap);
                vm.ActionAddExitMap += new Action<List<MapNodeChl>, uint, uint, uint, uint, ChlType.type, uint, bool>(AddExitMap);
            }
        }
        /// <summary>
        /// Forwards the device type to the panel only. The view model's DevType, which the menu and
        /// grid handlers consult, is not changed here.
        /// </summary>
        public void SetDevType(DevType.type t)
        {
            panelMap.DevTypee = t;
        }

        /// <summary>
        /// The event is copied to a local before the null check, so a handler removed between the
        /// check and the call cannot cause a null invocation.
        /// </summary>
        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
        #endregion

        #region 加载
        /// <summary>
        /// Wiring happens on Loaded, so DataContext must already hold the view model by then or
        /// BingEvent finds nothing to connect.
        /// </summary>
        private void WinResetChlMap_Loaded(object sender, RoutedEventArgs e)
        {
            BingEvent();
            // The map panel is left without a context menu, whatever the markup assigned to it.
            this.panelMap.ContextMenu = null;
            WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
            if (vm != null)
            {
                // The grid keeps its context menu only for device types ordered at or after
                // DVR09Plus in the enum, and not for DevType.type.Max. This test depends on the
                // enum's declaration order.
                if ((vm.DevType == DevType.type.Max)
                    || (vm.DevType < DevType.type.DVR09Plus)
                    )
                {
                    ChlGrid.ContextMenu = null;
                }
            }
        }
        #endregion

        private void WinResetChlMap_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// With no map changes, DialogResult is set to false and the close goes ahead. With changes
        /// and NoQuestionWhenClose set, the window closes silently. With changes and DialogResult
        /// already true, CheckAuxType must pass or the close is cancelled. In every other case the
        /// user is asked whether to save.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!panelMap.IsChanged)
            {
                this.DialogResult = false;
                return;
            }
            if (_noQuestionWhenClose)
            {
                return;
            }
            WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
            MessageBoxResult result;
            // DialogResult is already true on the path started by menuSave_Click. That path
            // validates instead of prompting, and a failed check keeps the window open.
            if (this.DialogResult == true)
            {
                // A missing view model skips the check, so the close proceeds.
                if ((vm != null) && (!vm.CheckAuxType()))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // Cancel keeps the window open. Yes validates and, if the check passes, sets
                // DialogResult to true. No touches neither e.Cancel nor DialogResult, so the
                // window closes without validation.
                result = WpfControl.Utils.MessageBoxEx.Show(Common.Resource.Resource.saveQuery, Common.Resource.Resource.ask, this,
                    MessageBoxButton.YesNoCancel, MessageBoxType.Question);
                if (result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (result == MessageBoxResult.Yes)
                {
                    if ((vm != null) && (!vm.CheckAuxType()))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        this.DialogResult = true;
                    }
                }
            }
        }

        private void ChlGrid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
            if (vm == null)
            {
                return;
            }
            if (vm.SelectListChl == null)
            {
                return;
            }
            if (vm.SelectListChl.IsMaped)
            {
                return;
            }
        }

        /// <summary>
        /// Marks drag-and-drop feedback as handled, so the event stops routing once it reaches this
        /// window.
        /// </summary>
        private void WinResetChlMap_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.Handled = true;
        }

        #region DevsGrid_PreviewMouseRightButtonDown
        private void DevsGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion

        #region DevsGrid_PreviewMouseDown
        /// <summary>
        /// A single click updates selection among the channel items and their auxiliary items. A
        /// double-click opens the auxiliary-mapping dialog for the clicked main channel. The item
        /// is found by walking up the visual tree from the clicked element, and it is null when the
        /// click lands outside any channel item.
        /// </summary>
        private void DevsGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            MapChannelItem item = ElementTreeUtil.FindVisualParent<MapChannelItem>(e.OriginalSource as DependencyObject, "DevsGrid");
            if (e.ClickCount == 1)
            {
                // Every channel item is cleared first, so at most one stays selected. With an
                // empty list, the early return skips selection entirely.
                List<MapChannelItem> listItem = ControlsSearchHelper.GetChildObjects<MapChannelItem>(DevsGrid);
                if (listItem?.Count == 0)
                {
                    return;
                }
                listItem.ForEach(mapItem => { mapItem.IsSelected = false; });

                // Clicking empty space inside DevsGrid therefore clears the selection without
                // selecting anything.
                if (item == null)
                {
                    return;
                }
                item.IsSelected = true;
                // The auxiliary item under the pointer is located the same way. Selection among
                // auxiliary items is reset only inside the clicked channel item, and it is set
                // only if the click actually hit an auxiliary item.
                MapChannelItemAux itemAux = ElementTreeUtil.FindVisualParent<MapChannelItemAux>(e.OriginalSource as DependencyObject, "DevsGrid");
                List<MapChannelItemAux> listItemAux = ControlsSearchHelper.GetChildObjects<MapChannelItemAux>(item);
                if (listItemAux?.Count == 0)
                {
                    return;
                }
                listItemAux.ForEach(mapItem => { mapItem.IsSelected = false; });
                if (itemAux != null)
                {
                    itemAux.IsSelected = true;
                }
            }
            else if (e.ClickCount == 2)
            {
                // The dialog opens only when the clicked item's model is a MapChannelModel that is
                // already mapped as a main channel and still allows mapping. Any failed check
                // simply returns.
                if (item == null)
                {
                    return;
                }
                MapChannelModel mainchl = item.DataContext as MapChannelModel;
                if (mainchl == null)
                {
                    return;
                }
                if (!mainchl.MainIsMaped)
                {
                    return;
                }
                if (!mainchl.AllowMap)
                {
                    return;
                }

                WinResetChlMapViewModel viewmodel = this.DataContext as WinResetChlMapViewModel;
                if (viewmodel == null)
                {
                    return;
                }
                // The child view model keeps a reference to this view model and to the full
                // ListMap, alongside the filtered list built below.
                WinResetChlMapAuxViewModel vm = new WinResetChlMapAuxViewModel();
                vm.ParentVM = viewmodel;
                vm.AllListMap = viewmodel.ListMap;

                // Candidates start as every node that is not a main channel and is not yet mapped.
                List<ResetChlMapNodeModel> temp = viewmodel.ListMap.Where(node => node.NodeMap.ChannelType != ChlType.type.ChlTypeMainChl && !node.IsMaped).ToList();
                List<MapAuxChlModel> listaux = new List<MapAuxChlModel>();
                // The regular and extended auxiliary slots are merged and sorted ascending by
                // Index, so list position follows Index.
                listaux.AddRange(mainchl.AuxChls);
                listaux.AddRange(mainchl.AuxChlsExt);
                listaux.Sort((x, y) =>
                {
                    if (x.Index < y.Index)
                    {
                        return -1;
                    }
                    else if (x.Index == y.Index)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                });
                // The dialog is built only when there are exactly 256 auxiliary slots, which fills
                // the 8 units of 32 created below. Any other count returns without showing
                // anything.
                if (listaux.Count != 256)
                {
                    return;
                }
                // For each mapped auxiliary slot, the first mapped ListMap node with the same real
                // channel ID is added. The dialog therefore also lists the nodes already sitting
                // in this channel's slots, and Contains keeps a node from appearing twice.
                var aux = listaux.Where(auxChl => auxChl.IsMaped);
                foreach (var mappedAux in aux)
                {
                    var exit = viewmodel.ListMap.Where(chl => chl.IsMaped && (chl.NodeMap.RealChlID == mappedAux.RealChl)).FirstOrDefault();
                    if (exit != null && !temp.Contains(exit))
                    {
                        temp.Add(exit);
                    }
                }
                // Sorted ascending by RealChlID, so the dialog shows nodes in real-channel order
                // no matter how they were gathered.
                temp.Sort((x, y) =>
                {
                    if (x.NodeMap.RealChlID < y.NodeMap.RealChlID)
                    {
                        return -1;
                    }
                    else if (x.NodeMap.RealChlID == y.NodeMap.RealChlID)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                });
                // All eight units are created first, so indexing by unit below stays inside the
                // collection.
                var units = new System.Collections.ObjectModel.ObservableCollection<MapAuxDeviceUnitModel>();
                for (var i = 0; i < 8; i++)
                {
                    units.Add(new MapAuxDeviceUnitModel() { ChannelModels = new List<MapAuxChlModel>() });
                }
                foreach (var auxchl in listaux)
                {
                    // With Index counted from 1, indices 1 to 32 give unit 0, 33 gives unit 1, and
                    // 256 gives 255/32 = 7. A slot whose computed unit is 8 or more is skipped.
                    var unit = (auxchl.Index - 1) / 32;
                    if (unit < 8)
                    {
                        units[unit].ChannelModels.Add(auxchl);
                    }
                }
                vm.ChlSortType = true;
                vm.ListMap = new System.Collections.ObjectModel.ObservableCollection<ResetChlMapNodeModel>(temp);
                vm.ChlUnit = units;
                // ShowDialog blocks this handler until the auxiliary dialog closes.
                WinResetChlMapAux win = new WinResetChlMapAux();
                win.DataContext = vm;
                win.ShowDialog();
            }
        }
        #endregion

        #region ChlGrid_PreviewMouseLeftButtonDown
        /// <summary>
        /// Runs in the tunnelling phase, before the grid handles the click itself. Nothing happens
        /// unless the view model already has a selected channel; the row under the pointer then
        /// replaces that selection, and a drag may start. Exceptions are logged at error level,
        /// unlike the debug level used by most other handlers.
        /// </summary>
        private void ChlGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                UIElement selectUI = sender as UIElement;
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                if (vm.SelectListChl == null)
                {
                    return;
                }

                if (sender is DataGrid)
                {
                    DataGrid dataGrid = sender as DataGrid;

                    DataGridCell cell = ElementTreeUtil.FindVisualParent<DataGridCell>(e.OriginalSource as DependencyObject);
                    if (cell != null)
                    {
                        DataGridRow row = ElementTreeUtil.FindVisualParent<DataGridRow>(cell);
                        if (row != null)
                        {
                            //选中行  
                            int iRow = dataGrid.ItemContainerGenerator.IndexFromContainer(row);

                            int columnIndex = cell.Column.DisplayIndex;
                            if (vm.ListMap.Count >= iRow + 1)
                            {
                                ResetChlMapNodeModel resetmodel = vm.ListMap.ElementAt(iRow);
                                if (resetmodel != null)
                                {
                                    vm.SelectListChl = resetmodel;
                                }
                            }
                        }
                    }
                }

                // A drag starts only while the left button is down and no drag is already running.
                // A main channel can be dragged only while it is unmapped. Other channel types can
                // also be dragged when already mapped if DevType.IsPlus accepts the device type.
                // Both branches record the allowed and not-allowed cursors and the node, then
                // start with the not-allowed cursor.
                if (e.LeftButton == MouseButtonState.Pressed && !_selectMapInfo.IsDragging)
                {
                    if (vm.SelectListChl.NodeMap.ChannelType == ChlType.type.ChlTypeMainChl)
                    {
                        if (!vm.SelectListChl.NodeMap.IsMaped)
                        {
                            _selectMapInfo.IsDragging = true;
                            _selectMapInfo.SelectCursor = BtsCursors.MapMainAllowCur;
                            _selectMapInfo.NoCursor = BtsCursors.MapMainNotAllowCur;
                            _selectMapInfo.CurrentChlNode = vm.SelectListChl;
                            // The press point is stored in panelMap coordinates; OnMouseMove
                            // compares it with later positions to tell whether the pointer has
                            // moved.
                            _selectMapInfo.MouseDownPoint = e.GetPosition(panelMap);
                            this.Cursor = _selectMapInfo.NoCursor;
                            // Capturing the mouse on the grid keeps the move and up events of this
                            // drag flowing to the grid and bubbling to the window handlers, even
                            // while the pointer is over the map.
                            selectUI.CaptureMouse();
                        }
                    }
                    else
                    {
                        if (!vm.SelectListChl.NodeMap.IsMaped || Common.DevType.IsPlus(vm.DevType))
                        {
                            _selectMapInfo.IsDragging = true;
                            _selectMapInfo.SelectCursor = BtsCursors.MapAuxAllowCur;
                            _selectMapInfo.NoCursor = BtsCursors.MapAuxNotAllowCur;
                            _selectMapInfo.CurrentChlNode = vm.SelectListChl;
                            _selectMapInfo.MouseDownPoint = e.GetPosition(panelMap);
                            this.Cursor = _selectMapInfo.NoCursor;
                            selectUI.CaptureMouse();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Only releases the grid's capture, in the tunnelling phase of the button-up. Ending the
        /// drag is left to OnMouseUp, which the bubbling MouseUp handlers call.
        /// </summary>
        private void ChlGrid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                UIElement selectUI = sender as UIElement;

                selectUI.ReleaseMouseCapture();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #region PanelMap_MouseDown
        /// <summary>
        /// Pressing on a main panel that is mapped but does not allow mapping shows the No cursor.
        /// The next OnMouseMove or OnMouseUp resets the cursor.
        /// </summary>
        void PanelMap_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Taking keyboard focus here lets PanelMap_KeyDown receive Home and End after the
                // user clicks the map.
                panelMap.Focus();
                Point positon = e.GetPosition(panelMap);
                PanelChl pan = panelMap.CurrPanelChl(positon);
                if (pan != null && pan.MainPanel != null)
                {
                    if (pan.MainPanel.IsMaped && !pan.MainPanel.AllowMap)
                    {
                        this.Cursor = Cursors.No;
                    }
                }

                if (pan != null)
                {
                    if (e.ClickCount == 1)
                    {
                        // A single click on a panel's auxiliary map count area gets the same
                        // handling as a double-click on the panel: panelMap.OnMouseDoubleClick
                        // with every node's NodeMap, followed by a grid refresh.
                        if (panelMap.IsAuxMapCountRectHover(pan, positon))
                        {
                            WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                            if (vm == null)
                            {
                                return;
                            }
                            // The panel works on the view model's nodes, collected into a new list
                            // on each call.
                            List<MapNodeChl> allMaps = (from p in vm.ListMap.AsParallel()
                                                        select p.NodeMap).ToList();
                            panelMap.OnMouseDoubleClick(allMaps, vm);

                            RefreshChlGridMap();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// The position is taken relative to panelMap, so OnMouseUp gets panel coordinates
        /// whichever element raised the event.
        /// </summary>
        void WinResetChlMap_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Point currentPoint = e.GetPosition(panelMap);
                OnMouseUp(currentPoint);
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }
        /// <summary>
        /// Same conversion as the window-level handler, for releases that reach the panel directly.
        /// </summary>
        void PanelMap_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Point currentPoint = e.GetPosition(panelMap);
                OnMouseUp(currentPoint);
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Window-level moves, including those bubbling from the grid while it holds capture, are
        /// converted to panel coordinates before OnMouseMove.
        /// </summary>
        void WinResetChlMap_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Point currentPoint = e.GetPosition(panelMap);
                OnMouseMove(currentPoint);

            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }
        /// <summary>
        /// Moves over the panel itself take the same path as window-level moves.
        /// </summary>
        void PanelMap_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Point currentPoint = e.GetPosition(panelMap);
                OnMouseMove(currentPoint);

            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }
        /// <summary>
        /// Passes every node's NodeMap and the view model to the panel, then syncs the grid's
        /// IsMaped flags with whatever the panel changed.
        /// </summary>
        void PanelMap_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel viewmodel = this.DataContext as WinResetChlMapViewModel;
                if (viewmodel == null)
                {
                    return;
                }
                List<MapNodeChl> allMaps = (from p in viewmodel.ListMap.AsParallel()
                                            select p.NodeMap).ToList();
                panelMap.OnMouseDoubleClick(allMaps, viewmodel);
                RefreshChlGridMap();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }


        #region 地图操作 OnMouseUp
        /// <summary>
        /// The panel receives the drag state and drop point before the state is cleared, so it
        /// still sees which node was being dragged. Clearing afterwards ends the drag for
        /// OnMouseMove and lets the next press start a new one. This runs on every mouse-up, even
        /// when no drag was active, in which case the panel gets the empty state.
        /// </summary>
        private void OnMouseUp(Point loaction)
        {
            Point controlLocation = new Point(loaction.X, loaction.Y);
            panelMap.OnMouseUp(_selectMapInfo, controlLocation);
            _selectMapInfo.Clear();
            this.Cursor = Cursors.Arrow;
            ChlGrid.InvalidateVisual();
        }
        #endregion

        #region OnMouseMove
        /// <summary>
        /// Hover state of the auxiliary map count area from the previous move, kept so the panel is
        /// repainted only when that state flips.
        /// </summary>
        private bool _bLastAuxMapCountHover;
        private bool bLastAuxMapCountHover
        {
            get { return _bLastAuxMapCountHover; }
            set
            {
                if (_bLastAuxMapCountHover == value)
                {
                    return;
                }
                _bLastAuxMapCountHover = value;
                RaisePropertyChanged(new PropertyChangedEventArgs("bLastAuxMapCountHover"));
            }
        }
        /// <summary>
        /// The cursor is chosen first, then the move goes either to the panel as a drag step or to
        /// hover tracking.
        /// </summary>
        private void OnMouseMove(Point loaction)
        {
            // The not-allowed cursor is shown only during a drag, after the pointer has left the
            // press point, and while the window is not already showing SelectCursor. In every
            // other case, including when SelectCursor is showing, the cursor is reset to Arrow
            // before panelMap.OnMouseMove runs and receives this window.
            if ((_selectMapInfo.SelectCursor != null) && (_selectMapInfo.SelectCursor != this.Cursor)
                && (_selectMapInfo.MouseDownPoint != loaction) && _selectMapInfo.IsDragging)
            {
                this.Cursor = _selectMapInfo.NoCursor;
            }
            else
            {
                this.Cursor = Cursors.Arrow;
            }

            // A node in _selectMapInfo means a drag is under way, so the panel handles the move
            // and hover tracking is forced off. Otherwise the panel repaints only when hover
            // changes: entering the count area flips false to true, leaving flips true to false,
            // and moving within it repaints nothing.
            if (_selectMapInfo.CurrentChlNode != null)
            {
                panelMap.OnMouseMove(_selectMapInfo, loaction, this);
                bLastAuxMapCountHover = false;
            }
            else
            {
                bool bCurHover = panelMap.IsAuxMapCountRectHover(loaction);
                if (bCurHover != bLastAuxMapCountHover)
                {
                    panelMap.InvalidateVisual();
                }
                bLastAuxMapCountHover = bCurHover;
            }
        }
        #endregion

        /// <summary>
        /// 刷新通道地图界面
        /// </summary>
        private void RefreshChlGridMap()
        {
            // Each row model's IsMaped is copied from its node, and a row without a NodeMap counts
            // as unmapped. Every panel command in this window calls this afterwards so ChlGrid
            // matches the mapping the panel changed. A null ListMap or a missing view model leaves
            // the rows untouched.
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                if (vm.ListMap == null)
                {
                    return;
                }
                {
                    foreach (ResetChlMapNodeModel item in vm.ListMap)
                    {
                        {
                            if (item.NodeMap != null)
                            {
                                item.IsMaped = item.NodeMap.IsMaped;
                            }
                            else {
                                item.IsMaped = false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogFile.LogDebug(e.ToString());
            }
        }

        #region "快捷键Home和End"
        /// <summary>
        /// The base OnKeyDown runs first for every key. Home and End then scroll the map, and the
        /// panel is repainted after any key.
        /// </summary>
        private void PanelMap_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                OnKeyDown(e);
                switch (e.Key)
                {
                    case Key.Home:
                        OnHomeKeyDown();
                        break;
                    case Key.End:
                        OnEndKeyDown();
                        break;
                    default:
                        break;
                }
                panelMap.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Home alone scrolls to the left edge, and Ctrl+Home also scrolls to the top. Other
        /// modifier combinations, such as Shift+Home, do nothing.
        /// </summary>
        private void OnHomeKeyDown()
        {
            if (Keyboard.Modifiers == ModifierKeys.None)
            {
                this.ChlMapScrollViewer.ScrollToLeftEnd();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                this.ChlMapScrollViewer.ScrollToLeftEnd();
                this.ChlMapScrollViewer.ScrollToHome();
            }
        }

        /// <summary>
        /// End alone scrolls to the right edge, and Ctrl+End also scrolls to the bottom. Other
        /// modifier combinations do nothing.
        /// </summary>
        private void OnEndKeyDown()
        {
            if (Keyboard.Modifiers == ModifierKeys.None)
            {
                this.ChlMapScrollViewer.ScrollToRightEnd();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                this.ChlMapScrollViewer.ScrollToEnd();
                this.ChlMapScrollViewer.ScrollToRightEnd();
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// These four methods are the targets BingEvent wires to the view-model actions. The two
        /// Init methods only forward to the panel.
        /// </summary>
        public void InitMainMap(uint nRowCount, uint nColCount, uint nAuxCountEachMain, uint nAuxCountEachRow, List<int> listDisplayUnit = null)
        {
            this.panelMap.InitMainMap(nRowCount, nColCount, nAuxCountEachMain, nAuxCountEachRow, listDisplayUnit);
        }
        public void InitAuxMap(uint nUnitID, uint nChlID, uint nAuxCount, uint nAuxCountEachRow)
        {
            this.panelMap.InitAuxMap(nUnitID, nChlID, nAuxCount, nAuxCountEachRow);
        }
        /// <summary>
        /// Adding an existing mapping changes which nodes are mapped, so the grid's IsMaped flags
        /// are refreshed afterwards.
        /// </summary>
        public void AddExitMap(List<MapNodeChl> listMap, uint nUnitID, uint nChlID, uint nAuxID, uint nRealID, bool bAllowMap)
        {
            panelMap.AddExitMap(listMap, nUnitID, nChlID, nAuxID, nRealID, bAllowMap);
            RefreshChlGridMap();
        }
        /// <summary>
        /// Same as the shorter overload, but it also passes the channel type and type ID through to
        /// the panel.
        /// </summary>
        public void AddExitMap(List<MapNodeChl> listMap,
            uint nUnitID, uint nChlID,
            uint nAuxChlID, uint nRealChlID,
            ChlType.type chlType, uint nTypeID, bool bAllowMap)
        {
            panelMap.AddExitMap(listMap, nUnitID, nChlID, nAuxChlID, nRealChlID, chlType, nTypeID, bAllowMap);
            RefreshChlGridMap();
        }

        #endregion

        /// <summary>
        /// The handler already runs on the UI thread, so Dispatcher.Invoke executes the redraw
        /// inline. The panel then redraws all channel maps for the new scroll position.
        /// </summary>
        private void ChlMapScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                panelMap.RefreshAllChlMap();
            }));
        }
        #region 菜单
        /// <summary>
        /// Switches the window's menus to auxiliary mode: DevsGrid gets the auxiliary menu and
        /// ChlGrid loses its own. Nothing in this window puts ChlGrid's menu back.
        /// </summary>
        public void SetAuxMenuStrip()
        {
            DevsGrid.ContextMenu = contextMenuStripAux;
            ChlGrid.ContextMenu = null;
        }

        /// <summary>
        /// Enable states are recomputed from the panel each time the menu opens. They are set
        /// before the view-model check, so they update even without a view model.
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            try
            {
                if (panelMap.IsEnableMenuUndo())
                {
                    StripMenuItemUndo.IsEnabled = true;
                }
                else
                {
                    StripMenuItemUndo.IsEnabled = false;
                }
                if (panelMap.IsEnableMenuAuxPriority())
                {
                    StripMenuItemAuxPriority.IsEnabled = true;
                }
                else
                {
                    StripMenuItemAuxPriority.IsEnabled = false;
                }
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                // For device types accepted by IsPlus or Is9S, the main-mapping and custom
                // auxiliary items are collapsed. Nothing here makes them visible again, so they
                // stay hidden for the rest of this window's life.
                if (Common.DevType.IsPlus(vm.DevType))
                {
                    StripMenuItemMain.Visibility = Visibility.Collapsed;
                    StripMenuItemAuxCustom.Visibility = Visibility.Collapsed;
                }
                else if (Common.DevType.Is9S(vm.DevType))
                {
                    StripMenuItemMain.Visibility = Visibility.Collapsed;
                    StripMenuItemAuxCustom.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }
        /// <summary>
        /// Undo can unmap nodes, so the grid rows are refreshed and the grid is redrawn.
        /// </summary>
        private void MenuItemUndoCurMap_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                panelMap.OnMenuUndo();
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Clears all mappings through the panel, then brings the grid's IsMaped flags and drawing
        /// in line.
        /// </summary>
        private void MenuItemClearAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                panelMap.OnMenuClear();
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }
        /// <summary>
        /// SaveFlag is set first, so it is already true when the close runs. DialogResult true
        /// makes OnClosing validate with CheckAuxType instead of prompting. If the check fails the
        /// close is cancelled, and SaveFlag stays true.
        /// </summary>
        private void menuSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFlag = true;
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Each fixed main-mapping item passes its channels-per-unit count (8, 16, 24 or 32) with
        /// every node's NodeMap, then refreshes the grid.
        /// </summary>
        private void MenuItemMainMap8_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                List<MapNodeChl> newlistMap = (from p in vm.ListMap.AsParallel()
                                               select p.NodeMap).ToList();
                panelMap.OnMenuMain(8, newlistMap);
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Same flow as the 8-channel item with a count of 16.
        /// </summary>
        private void MenuItemMainMap16_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                List<MapNodeChl> newlistMap = (from p in vm.ListMap.AsParallel()
                                               select p.NodeMap).ToList();
                panelMap.OnMenuMain(16, newlistMap);
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Same flow with a count of 24.
        /// </summary>
        private void MenuItemMainMap24_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                List<MapNodeChl> newlistMap = (from p in vm.ListMap.AsParallel()
                                               select p.NodeMap).ToList();
                panelMap.OnMenuMain(24, newlistMap);
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Same flow with a count of 32, which is also the largest value the custom entry accepts.
        /// </summary>
        private void MenuItemMainMap32_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                List<MapNodeChl> newlistMap = (from p in vm.ListMap.AsParallel()
                                               select p.NodeMap).ToList();
                panelMap.OnMenuMain(32, newlistMap);
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// The typed value must parse as an int in 1 to 32. For example, "abc" shows the parse
        /// error, "0" and "40" show the range error naming 1 and 32, and "12" calls OnMenuMain(12,
        /// ...). Because values of 0 or below are rejected first, the cast to uint cannot wrap.
        /// </summary>
        private void MenuItemMainMapCustom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinTextEdit win = new WinTextEdit(Common.Resource.Resource.custom, Common.Resource.Resource.chlCountEachUnit);
                win.SetLimit(WpfControl.Controls.LimitTextBox.InputType.Int, false, 32, double.MinValue, 65535, "");
                var result = win.ShowDialog();
                if (result == true)
                {
                    string chPerUnitStr = win.Value;
                    int chPerUnit;
                    if (!int.TryParse(chPerUnitStr, out chPerUnit))
                    {
                        MessageBoxEx.ShowError(Common.Resource.Resource.ChlMapInputUintWithoutZero, Common.Resource.Resource.error, (Window)null);
                        return;
                    }

                    if (chPerUnit <= 0 || chPerUnit > 32)
                    {
                        MessageBoxEx.ShowError(string.Format(Common.Resource.ResourceN.InputInvalidRange, chPerUnitStr, 1, 32), Common.Resource.Resource.error, (Window)null);
                        return;
                    }

                    WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                    if (vm == null)
                    {
                        return;
                    }
                    List<MapNodeChl> newlistMap = (from p in vm.ListMap.AsParallel()
                                                   select p.NodeMap).ToList();
                    panelMap.OnMenuMain((uint)chPerUnit, newlistMap);
                    RefreshChlGridMap();
                    ChlGrid.InvalidateVisual();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Three averaging variants are chosen by device type. IsPlus is tested before Is9S, so a
        /// type accepted by both uses the Plus variant; every other type uses the generic one.
        /// </summary>
        private void MenuItemAuxMapAvg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                List<MapNodeChl> newlistMap = (from p in vm.ListMap.AsParallel()
                                               select p.NodeMap).ToList();
                if (Common.DevType.IsPlus(vm.DevType))
                {
                    panelMap.OnMenuAuxAvgPlus(newlistMap);
                }
                else if (Common.DevType.Is9S(vm.DevType))
                {
                    panelMap.OnMenuAuxAvg9s(newlistMap);
                }
                else
                {
                    panelMap.OnMenuAuxAvg(newlistMap);
                }
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Only the 9S family has its own priority variant; every other device type, Plus included,
        /// uses the generic one.
        /// </summary>
        private void MenuItemAuxMapFirst_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                List<MapNodeChl> newlistMap = (from p in vm.ListMap.AsParallel()
                                               select p.NodeMap).ToList();
                if (Common.DevType.Is9S(vm.DevType))
                {
                    panelMap.OnMenuAuxPriority9s(newlistMap);
                }
                else
                {
                    panelMap.OnMenuAuxPriority(newlistMap);
                }

                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// The typed count must parse as an int in 1 to 256. For example, "300" shows the range
        /// error naming 1 and 256, and "64" calls OnMenuAuxCustom(64, ...). Values of 0 or below
        /// are rejected, so the uint cast is exact.
        /// </summary>
        private void MenuItemAuxMapCustom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinTextEdit win = new WinTextEdit(Common.Resource.Resource.custom, Common.Resource.Resource.auxChlCountEachMainChl);
                win.SetLimit(WpfControl.Controls.LimitTextBox.InputType.Int, false, 256, double.MinValue, 65535, "");
                var result = win.ShowDialog();
                if (result == true)
                {
                    string chlCountStr = win.Value;
                    int chlCount;
                    if (!int.TryParse(chlCountStr, out chlCount))
                    {
                        MessageBoxEx.ShowError(Common.Resource.Resource.ChlMapInputUintWithoutZero, Common.Resource.Resource.error, (Window)null);
                        return;
                    }

                    if (chlCount <= 0 || chlCount > 256)
                    {
                        MessageBoxEx.ShowError(string.Format(Common.Resource.ResourceN.InputInvalidRange, chlCountStr, 1, 256), Common.Resource.Resource.error, (Window)null);
                        return;
                    }

                    WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                    if (vm == null)
                    {
                        return;
                    }
                    List<MapNodeChl> newlistMap = (from p in vm.ListMap.AsParallel()
                                                   select p.NodeMap).ToList();

                    panelMap.OnMenuAuxCustom((uint)chlCount, newlistMap);
                    RefreshChlGridMap();
                    ChlGrid.InvalidateVisual();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// The delete item runs the panel's undo, so it is enabled by the same IsEnableMenuUndo
        /// check as the main menu's undo item.
        /// </summary>
        private void contextMenuStripAux_Opened(object sender, RoutedEventArgs e)
        {
            try
            {
                if (panelMap.IsEnableMenuUndo())
                {
                    StripMenuItemAuxDel.IsEnabled = true;
                }
                else
                {
                    StripMenuItemAuxDel.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }
        /// <summary>
        /// Same action as the main menu's undo: the panel's undo followed by a grid refresh and
        /// redraw.
        /// </summary>
        private void MenuItemAuxDeleteCurMap_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                panelMap.OnMenuUndo();
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Same action as the main menu's clear-all item.
        /// </summary>
        private void MenuItemAuxClearAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                panelMap.OnMenuClear();
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// Applies the panel's default auxiliary mapping to every node's NodeMap, then refreshes
        /// the grid.
        /// </summary>
        private void MenuItemAuxDefaultMap_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                List<MapNodeChl> newlistMap = (from p in vm.ListMap.AsParallel()
                                               select p.NodeMap).ToList();
                panelMap.OnMenuAuxDefault(newlistMap);
                RefreshChlGridMap();
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }

        /// <summary>
        /// For the 4S normal family, marking the event handled keeps the grid's context menu from
        /// opening. For the 9S family, the two map-to items are disabled. Nothing here enables them
        /// again, so for other types they keep their state from the markup or from earlier
        /// openings.
        /// </summary>
        private void ChlGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                if (Common.DevType.Is4SNormal(vm.DevType))
                {
                    e.Handled = true;
                }
                else if (Common.DevType.Is9S(vm.DevType))
                {
                    MenuItemMapToAllChl.IsEnabled = false;
                    MenuItemMapToCustomChl.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Requires a selected channel. Only that row's IsMaped is synced after the panel maps it;
        /// the other rows are not refreshed here.
        /// </summary>
        private void MenuItemMapToAllChl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                if (vm.SelectListChl == null)
                {
                    return;
                }
                panelMap.MapToAllChl(vm.SelectListChl.NodeMap);
                vm.SelectListChl.IsMaped = vm.SelectListChl.NodeMap.IsMaped;
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("MenuItemMapToAllChl_Click {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Same flow as the map-to-all item, but using the panel's custom mapping routine on the
        /// selected channel.
        /// </summary>
        private void MenuItemMapToCustomChl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WinResetChlMapViewModel vm = this.DataContext as WinResetChlMapViewModel;
                if (vm == null)
                {
                    return;
                }
                if (vm.SelectListChl == null)
                {
                    return;
                }
                panelMap.MapToCustomChl(vm.SelectListChl.NodeMap);
                vm.SelectListChl.IsMaped = vm.SelectListChl.NodeMap.IsMaped;
                ChlGrid.InvalidateVisual();
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(string.Format("MenuItemMapToCustomChl_Click {0}", ex.ToString()));
            }
        }
    }
}
