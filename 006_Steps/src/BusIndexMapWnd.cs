/*
 * Lets the user assign CAN bus numbers, RS485 bus numbers and message channels to each channel row
 * of one device, and writes the assignments back through MySql. On Load, the device's channels are
 * fetched from the network client and the map rows are read from the server. Init then builds
 * three pools of still-free numbers: CAN and RS485 use 1..8, and message channels use 0..7. The
 * virtual-mode grid pulls its text from ListBusIndexMap on demand. The context menu's cancel,
 * clear, average and custom actions move numbers between a row's lists and these pools, then
 * repaint the grid. _isChanged records any edit so that closing can ask whether to save, while OK
 * saves without asking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonCtrl;
using Common;
using Resource = Common.Resource;

namespace Steps
{
    public partial class BusIndexMapWnd : Form
    {
        /// <summary>
        /// 有没有操作过数据
        /// </summary>
        bool _isChanged = false;

        /// <summary>
        /// Client passed to the constructor; GetListBusIndexMap asks it for the channels of the
        /// device given by DevTypee and DevID.
        /// </summary>
        Network.Client CurrentClient = null;

        /// <summary>
        /// 服务器IP
        /// </summary>
        public string SvrIP
        {
            get
            {
                return _svrIP;
            }
            set
            {
                _svrIP = value;
            }
        }
        /// <summary>
        /// Server address used for every MySql call here: creating the table, reading the rows and
        /// UpdateBusIndex. It must be set before the form loads, because Load reads it.
        /// </summary>
        private string _svrIP = string.Empty;

        /// <summary>
        /// 设备类型
        /// </summary>
        public DevType.type DevTypee
        {
            get
            {
                return _devType;
            }
            set
            {
                _devType = value;
            }
        }
        /// <summary>
        /// Device type half of the identity; it is passed to LookForChls together with _devID and
        /// packed into DevUid.
        /// </summary>
        private DevType.type _devType;

        /// <summary>
        /// 设备ID
        /// </summary>
        public ushort DevID
        {
            get
            {
                return _devID;
            }
            set
            {
                _devID = value;
            }
        }
        private ushort _devID;

        /// <summary>
        /// 设备的唯一标识
        /// </summary>
        public uint DevUid
        {
            set
            {
                // Setting the uid splits it into type and id. The getter rebuilds the uid from
                // those two fields on every read, so the pools keyed by DevUid follow whatever
                // DevTypee and DevID hold at that moment.
                DevTypee = (DevType.type)Common.ValueValidate.GetDevTypeFromDevUid(value);
                DevID = Common.ValueValidate.GetDevIDFromDevUid(value);
            }
            get
            {
                return Common.ValueValidate.MakeDevUid((byte)DevTypee, DevID);
            }
        }

        /// <summary>
        /// 记录每个设备未被映射的CAN总线序号
        /// </summary>
        Dictionary<UInt32, List<byte>> DicDevCanBusIndex = new Dictionary<UInt32, List<byte>>();
        /// <summary>
        /// 记录每个设备未被映射的报文通道序号
        /// </summary>
        Dictionary<UInt32, List<byte>> DicDevMsgChl = new Dictionary<UInt32, List<byte>>();
        /// <summary>
        /// 记录每个设备未被映射的RS485总线序号
        /// </summary>
        Dictionary<UInt32, List<byte>> DicDevRs485BusIndex = new Dictionary<UInt32, List<byte>>();

        /// <summary>
        /// Size of a full pool. It is also the upper bound SetBusIndex accepts and the most
        /// drop-down items SetMenuItemBusIndex inspects.
        /// </summary>
        const int MaxBus = 8;
        /// <summary>
        /// One entry per grid row, in grid order, so a row index from the grid indexes this list
        /// directly. The number lists inside each entry are edited in place, and this same list is
        /// what UpdateBusIndex receives on save.
        /// </summary>
        List<BusIndexMap> ListBusIndexMap = new List<BusIndexMap>();

        public BusIndexMapWnd(Network.Client client)
        {
            CurrentClient = client;
            InitializeComponent();
            // InitializeComponent has to run before RefreshLanguage, which overwrites the texts
            // the designer set.
            this.Icon = ProgramImage.Icon;
            RefreshLanguage();
        }

        private void BusIndexMapWnd_Load(object sender, EventArgs e)
        {
            // Loading must come first: Init sizes the grid from ListBusIndexMap and derives the
            // free pools from the numbers the rows already hold.
            GetListBusIndexMap();
            Init();
        }

        private void BusIndexMapWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only an edited form prompts; an unchanged one closes with no question.
                if (_isChanged)
                {
                    DialogResult res = MessageBox.Show(Resource.Resource.saveQuery, Resource.Resource.ask, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (res == DialogResult.Cancel)
                    {
                        // Choosing Cancel aborts the close and keeps the edits in memory.
                        e.Cancel = true;
                        return;
                    }
                    else if (res == DialogResult.Yes)
                    {
                        // The close is held cancelled while UpdateBusIndex runs and is released
                        // only after it returns, so a throwing save never lets the close go
                        // through.
                        e.Cancel = true;
                        MySql.UpdateBusIndex(SvrIP, ListBusIndexMap);
                        e.Cancel = false;
                        _isChanged = false;
                        // Marks the dialog result as OK once the save has succeeded. Answering No
                        // falls through with e.Cancel untouched, so the form closes and the edits
                        // are dropped.
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed save is logged, and the dialog stays open with the edits intact.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 刷新多语言
        /// </summary>
        private void RefreshLanguage()
        {
            // Headers and menu texts come from the resource strings. The CAN and RS485 column
            // headers keep their designer text, and the average and custom item texts join a
            // shared prefix with the bus name.
            this.colDevID.HeaderText = Resource.Resource.devID;
            this.colUnitID.HeaderText = Resource.Resource.unitID;
            this.colChlID.HeaderText = Resource.Resource.chlID;
            this.colMsgChl.HeaderText = Resource.Resource.MsgChl;
            this.MenuItemCancelMap.Text = Resource.Resource.CancelMap;
            this.MenuItemCancelCanMap.Text = Resource.Resource.CancelCanMap;
            this.MenuItemCancelMsgChlMap.Text = Resource.Resource.CancelMSGChlMap;
            this.MenuItemCancelRs485Map.Text = Resource.Resource.CancelRS485Map;
            this.MenuItemClearMap.Text = Resource.Resource.clearAll;
            this.MenuItemAverageMap.Text = Resource.Resource.mapAvg;
            this.MenuItemAverageMapCan.Text = Resource.Resource.mapAvg + "CAN";
            this.MenuItemAverageMapMsgChl.Text = Resource.Resource.mapAvg + Resource.Resource.MsgChl;
            this.MenuItemAverageMapRs485.Text = Resource.Resource.mapAvg + "RS485";
            this.MenuItemCustomMapCan.Text = Resource.Resource.custom + "CAN";
            this.MenuItemCustomMapMsgChl.Text = Resource.Resource.custom + Resource.Resource.MsgChl;
            this.MenuItemCustomMapRs485.Text = Resource.Resource.custom + "RS485";
            this.Text = Resource.Resource.BusIndexMap;
            this.btnOK.Text = Resource.Resource.ok;
            this.btnCancel.Text = Resource.Resource.cancel;
        }

        /// <summary>
        /// 获取列表BusIndexMap
        /// </summary>
        private void GetListBusIndexMap()
        {
            try
            {
                // The device's channel list is what GetAllListBusIndexMap turns into map rows. The
                // table-creation call runs before that read.
                List<Channel> lstchl = CurrentClient.LookForChls(_devType, _devID);
                MySql.CreateBusIndexMapTable(_svrIP);
                ListBusIndexMap = MySql.GetAllListBusIndexMap(_svrIP, lstchl);
                
            }
            catch (Exception ex)
            {
                // If any step throws, ListBusIndexMap keeps its previous value, which is empty on
                // the first load, and the grid then shows no rows.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 动态生成总线序号映射表并进行初始化
        /// </summary>
        private void Init()
        {
            try
            {
                // Dropping to zero rows first and then resizing makes the virtual grid ask
                // CellValueNeeded for every visible cell again, instead of showing old text.
                this.dataGridViewBusIndexMap.RowCount = 0;
                this.dataGridViewBusIndexMap.RowCount = ListBusIndexMap.Count;
                //记录每个设备未被映射的CAN总线序号，DicDevCanBusIndex
                DicDevCanBusIndex = new Dictionary<UInt32, List<byte>>();
                // All three pools are rebuilt from scratch on every Init, so stale free numbers
                // from an earlier load never survive.
                DicDevMsgChl = new Dictionary<UInt32, List<byte>>();
                DicDevRs485BusIndex = new Dictionary<UInt32, List<byte>>();
                // For each row, a pool is created full the first time its uid is seen, and then
                // the numbers the row already holds are removed. Example: if rows hold CAN {1,2}
                // and {5}, the CAN pool goes from 1..8 to {3,4,6,7,8}.
                foreach(BusIndexMap busIndexMap in ListBusIndexMap)
                {
                    if(!DicDevCanBusIndex.ContainsKey(busIndexMap.DevUid))
                    {
                        // The new pool is stored under the form's DevUid, which is the key every
                        // handler below reads.
                        DicDevCanBusIndex[DevUid] = new List<byte>();
                        for (int i = 0; i < MaxBus; i++)
                        {
                            DicDevCanBusIndex[DevUid].Add((byte)(i + 1));
                        }
                    }
                    // A number is removed only when it is present. A number listed twice, or one
                    // outside 1..8, therefore leaves the pool unchanged instead of throwing.
                    foreach(byte n in busIndexMap.ListCanBusIndex)
                    {
                        if(DicDevCanBusIndex[DevUid].Contains(n))
                        {
                            DicDevCanBusIndex[DevUid].Remove(n);
                        }
                    }

                    if (!DicDevMsgChl.ContainsKey(busIndexMap.DevUid))
                    {
                        DicDevMsgChl[DevUid] = new List<byte>();
                        for (int i = 0; i < MaxBus; i++)
                        {
                            // Message channels are zero-based, so this pool holds 0..7, unlike the
                            // 1..8 of the two bus pools.
                            DicDevMsgChl[DevUid].Add((byte)i);
                        }
                    }
                    foreach (byte n in busIndexMap.ListMsgChl)
                    {
                        if (DicDevMsgChl[DevUid].Contains(n))
                        {
                            DicDevMsgChl[DevUid].Remove(n);
                        }
                    }

                    if (!DicDevRs485BusIndex.ContainsKey(busIndexMap.DevUid))
                    {
                        DicDevRs485BusIndex[DevUid] = new List<byte>();
                        for (int i = 0; i < MaxBus; i++)
                        {
                            DicDevRs485BusIndex[DevUid].Add((byte)(i + 1));
                        }
                    }
                    foreach (byte n in busIndexMap.ListRs485BusIndex)
                    {
                        if (DicDevRs485BusIndex[DevUid].Contains(n))
                        {
                            DicDevRs485BusIndex[DevUid].Remove(n);
                        }
                    }
                }
               
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void dataGridViewBusIndexMap_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // This skips header cells and any row beyond the list, for example while RowCount
                // and the list briefly differ.
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= ListBusIndexMap.Count)
                {
                    return;
                }
                BusIndexMap busIndexMap = ListBusIndexMap[e.RowIndex];
                if (e.ColumnIndex == this.colDevID.Index)
                {
                    e.Value = busIndexMap.DevID.ToString();
                }
                else if (e.ColumnIndex == this.colUnitID.Index)
                {
                    // Unit and channel columns show the entry's display values rather than raw
                    // ids.
                    e.Value = busIndexMap.UnitIDDisplay.ToString();
                }
                else if (e.ColumnIndex == this.colChlID.Index)
                {
                    e.Value = busIndexMap.ChlIDDisplay.ToString();
                }
                else if (e.ColumnIndex == this.colCan.Index)
                {
                    // A list shows as comma-joined text; for example {1,3} becomes "1,3", and an
                    // empty list gives an empty cell. colFill matches no branch and stays blank.
                    e.Value = string.Join(",", busIndexMap.ListCanBusIndex);
                }
                else if (e.ColumnIndex == this.colMsgChl.Index)
                {
                    e.Value = string.Join(",", busIndexMap.ListMsgChl);
                }
                else if (e.ColumnIndex == this.colRs485.Index)
                {
                    e.Value = string.Join(",", busIndexMap.ListRs485BusIndex);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Row and column of the last left click on a data cell. Every menu action edits
        /// ListBusIndexMap[nCurrentRow], and before any click that is row 0.
        /// </summary>
        int nCurrentRow = 0;
        int nCurrentCol = 0;
        private void dataGridViewBusIndexMap_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if(e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                nCurrentRow = e.RowIndex;
                nCurrentCol = e.ColumnIndex;
                // Moving the current cell makes the highlighted row the same one the context menu
                // will act on.
                this.dataGridViewBusIndexMap.CurrentCell = this.dataGridViewBusIndexMap.Rows[nCurrentRow].Cells[nCurrentCol];
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 右键处理
        /// </summary>
        private void contextMenuStripBusIndex_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // When MsgSigEdit.MenuStripIsCancel returns true, the menu is suppressed before
                // any item state is computed.
                if (MsgSigEdit.MenuStripIsCancel(sender, true))
                {
                    e.Cancel = true;
                    return;
                }
                //撤销映射
                EnableMenuItemCancelMap(DicDevCanBusIndex[DevUid], this.MenuItemCancelCanMap);
                // Each kind's cancel item is enabled unless its pool is full, meaning none of that
                // kind is assigned. The combined cancel item is enabled when any one of the three
                // is.
                EnableMenuItemCancelMap(DicDevMsgChl[DevUid], this.MenuItemCancelMsgChlMap);
                EnableMenuItemCancelMap(DicDevRs485BusIndex[DevUid], this.MenuItemCancelRs485Map);
                bool bIsCancel = false;
                if (this.MenuItemCancelCanMap.Enabled
                    || this.MenuItemCancelMsgChlMap.Enabled
                    || this.MenuItemCancelRs485Map.Enabled)
                {
                    bIsCancel = true;
                }
                EnableMenuItem(this.MenuItemCancelMap, bIsCancel, Resource.Resource.NoSetBusIndex);

                //平均映射
                EnableMenuItemAverageMap(DicDevCanBusIndex[DevUid], this.MenuItemAverageMapCan);
                // Each average item is enabled when its pool still has at least one free number.
                // The combined average item below follows only the CAN and RS485 items.
                EnableMenuItemAverageMap(DicDevMsgChl[DevUid], this.MenuItemAverageMapMsgChl);
                EnableMenuItemAverageMap(DicDevRs485BusIndex[DevUid], this.MenuItemAverageMapRs485);
                bIsCancel = false;
                if (this.MenuItemAverageMapCan.Enabled
                    || this.MenuItemAverageMapRs485.Enabled)
                {
                    bIsCancel = true;
                }
                EnableMenuItem(this.MenuItemAverageMap, bIsCancel, Resource.Resource.NoUseBusIndex);

                //自定义映射 
                if (DicDevCanBusIndex != null && DicDevCanBusIndex.ContainsKey(DevUid))
                {
                    // Custom sub-items are filtered so that only numbers still in the pool are
                    // offered.
                    SetMenuItemBusIndex(DicDevCanBusIndex[DevUid], this.MenuItemCustomMapCan);
                }
                if (DicDevRs485BusIndex != null && DicDevRs485BusIndex.ContainsKey(DevUid))
                {
                    SetMenuItemBusIndex(DicDevRs485BusIndex[DevUid], this.MenuItemCustomMapRs485);
                }
                if (DicDevMsgChl != null && DicDevMsgChl.ContainsKey(DevUid) && DicDevMsgChl[DevUid] != null)
                {
                    // Message channels are numbered 0..7, so they are shifted to the 1..8 item numbering.
                    SetMenuItemBusIndex(DicDevMsgChl[DevUid].Select(n => (byte)(n + 1)).ToList(), this.MenuItemCustomMapMsgChl);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }

        }

        /// <summary>
        /// 对撤销映射菜单项进行启用和禁用
        /// </summary>
        private void EnableMenuItemCancelMap(List<byte> listBusIndex, ToolStripMenuItem menuItem)
        {
            try
            {
                bool bEnable = true;
                // A pool holding all MaxBus numbers means nothing of that kind is assigned, so
                // cancelling has nothing to do. A null pool leaves the item enabled.
                if (listBusIndex != null && listBusIndex.Count == MaxBus)
                {
                    bEnable = false;
                }
                EnableMenuItem(menuItem, bEnable, Resource.Resource.NoSetBusIndex);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 平均映射菜单项启用和禁用
        /// </summary>
        private void EnableMenuItemAverageMap(List<byte> listBusIndex, ToolStripMenuItem menuItem)
        {
            try
            {
                bool bEnable = true;
                // With no free numbers, averaging has nothing to hand out, so the item is disabled
                // and shows the tooltip.
                if (listBusIndex == null || listBusIndex.Count == 0)
                {
                    bEnable = false;
                }
                EnableMenuItem(menuItem, bEnable, Resource.Resource.NoUseBusIndex);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 设置菜单项Enable
        /// </summary>
        private void EnableMenuItem(ToolStripMenuItem menuItem, bool bEnabled, string strTip)
        {
            try
            {
                // A disabled item carries the tooltip that explains why; enabling it again clears
                // the tooltip.
                if(!bEnabled)
                {
                    menuItem.Enabled = false;
                    menuItem.ToolTipText = strTip;
                }
                else
                {
                    menuItem.Enabled = true;
                    menuItem.ToolTipText = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 根据列表TotalBusIndex来隐藏和显示菜单项的下拉项
        /// </summary>
        private void SetMenuItemBusIndex(List<byte> listIndex, ToolStripMenuItem menuItem)
        {
            try
            {
                if(listIndex == null)
                {
                    return;
                }
                // 若BusIndex已被映射，则菜单BusIndex隐藏
                int nHideNum = 0;
                // Drop-down item i stands for number i+1, and items whose number is missing from
                // the list are hidden. Example: list {2,5} shows items "2" and "5" and hides the
                // other six. The message-channel caller shifts its 0..7 pool up by one, so item i
                // still maps to channel i.
                for(int i=0; i<Math.Min(MaxBus, menuItem.DropDownItems.Count); i++)
                {
                    if (!listIndex.Contains((byte)(i + 1)))
                    {
                        menuItem.DropDownItems[i].Visible = false;
                        nHideNum++;
                    }
                    else
                    {
                        menuItem.DropDownItems[i].Visible = true;
                    }
                }
                // 若所有菜单都隐藏，则Disable菜单MenuItemCustomMap
                bool bHideAll = (nHideNum == menuItem.DropDownItems.Count);
                EnableMenuItem(menuItem, !bHideAll, Resource.Resource.NoUseBusIndex);
            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 撤销映射CAN、报文通道、RS485
        /// </summary>
        private void MenuItemCancelMap_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns all three kinds of the current row to their pools. Only that row's
                // rectangle is invalidated, because no other row changes.
                CancelMap(colCan.Index);
                CancelMap(colRs485.Index);
                CancelMap(colMsgChl.Index);
                this.dataGridViewBusIndexMap.Invalidate(this.dataGridViewBusIndexMap.GetRowDisplayRectangle(nCurrentRow, false));
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 撤销CAN映射
        /// </summary>
        private void MenuItemCancelCanMap_Click(object sender, EventArgs e)
        {
            try
            {
                CancelMap(colCan.Index);
                // Only the changed cell is repainted; CellValueNeeded then supplies its new, empty
                // text.
                this.dataGridViewBusIndexMap.Invalidate(this.dataGridViewBusIndexMap.GetCellDisplayRectangle(colCan.Index, nCurrentRow, false));
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 撤销报文通道映射
        /// </summary>
        private void MenuItemCancelMsgChlMap_Click(object sender, EventArgs e)
        {
            try
            {
                CancelMap(colMsgChl.Index);
                this.dataGridViewBusIndexMap.Invalidate(this.dataGridViewBusIndexMap.GetCellDisplayRectangle(colMsgChl.Index, nCurrentRow, false));
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 撤销RS485映射
        /// </summary>
        private void MenuItemCancelRs485Map_Click(object sender, EventArgs e)
        {
            try
            {
                CancelMap(colRs485.Index);
                this.dataGridViewBusIndexMap.Invalidate(this.dataGridViewBusIndexMap.GetCellDisplayRectangle(colRs485.Index, nCurrentRow, false));
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 撤销映射的响应函数
        /// </summary>
        /// <param name="nCol">列索引</param>
        private void CancelMap(int nCol)
        {
            try
            {
                // The current row's numbers of the chosen kind go back to the pool, which is then
                // sorted, and the row's list is emptied. Example: pool {3,4} and row CAN {1,2}
                // give pool {1,2,3,4} and an empty row list.
                BusIndexMap busIndexMap = ListBusIndexMap[nCurrentRow];
                if (nCol == this.colCan.Index)
                {
                    List<byte> bytesCanBusIndex = new List<byte>();
                    if (DicDevCanBusIndex.ContainsKey(DevUid))
                    {
                        // When a pool exists it is extended in place; otherwise a new list becomes
                        // the pool.
                        bytesCanBusIndex = DicDevCanBusIndex[DevUid];
                    }
                    bytesCanBusIndex.AddRange(busIndexMap.ListCanBusIndex);
                    bytesCanBusIndex.Sort();
                    DicDevCanBusIndex[DevUid] = bytesCanBusIndex;

                    // _isChanged is set only when the row actually held something, so cancelling
                    // an empty cell does not trigger a save prompt.
                    if (busIndexMap.ListCanBusIndex.Count > 0)
                    {
                        _isChanged = true;
                    }
                    // Clearing must come after AddRange has copied the numbers into the pool; done
                    // earlier, nothing would be returned.
                    busIndexMap.ListCanBusIndex.Clear();
                }
                else if (nCol == this.colMsgChl.Index)
                {
                    List<byte> bytesMsgChl = new List<byte>();
                    if (DicDevMsgChl.ContainsKey(DevUid))
                    {
                        bytesMsgChl = DicDevMsgChl[DevUid];
                    }
                    bytesMsgChl.AddRange(busIndexMap.ListMsgChl);
                    bytesMsgChl.Sort();
                    DicDevMsgChl[DevUid] = bytesMsgChl;
                    if (busIndexMap.ListMsgChl.Count > 0)
                    {
                        _isChanged = true; 
                    }
                    busIndexMap.ListMsgChl.Clear();
                }
                else if (nCol == this.colRs485.Index)
                {
                    List<byte> bytesRs485BusIndex = new List<byte>();
                    if (DicDevRs485BusIndex.ContainsKey(DevUid))
                    {
                        bytesRs485BusIndex = DicDevRs485BusIndex[DevUid];
                    }
                    bytesRs485BusIndex.AddRange(busIndexMap.ListRs485BusIndex);
                    bytesRs485BusIndex.Sort();
                    DicDevRs485BusIndex[DevUid] = bytesRs485BusIndex;
                    if (busIndexMap.ListRs485BusIndex.Count > 0)
                    {
                        _isChanged = true;
                    }
                    busIndexMap.ListRs485BusIndex.Clear();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 全部清空
        /// </summary>
        private void MenuItemClearMap_Click(object sender, EventArgs e)
        {
            try
            {
                // Empties every row. _isChanged is set only if at least one row held a number.
                foreach (BusIndexMap busIndexMap in ListBusIndexMap)
                {
                    if (busIndexMap.ListCanBusIndex.Count > 0
                        || busIndexMap.ListMsgChl.Count > 0
                        || busIndexMap.ListRs485BusIndex.Count > 0)
                    {
                        _isChanged = true;
                    }
                    busIndexMap.ListCanBusIndex.Clear();
                    busIndexMap.ListMsgChl.Clear();
                    busIndexMap.ListRs485BusIndex.Clear();
                }
                // The whole grid is repainted because every row may have changed.
                this.dataGridViewBusIndexMap.Invalidate();

                // Runs once per distinct DevUid among the rows, and each pass writes full pools
                // under the form's DevUid.
                foreach(UInt32 uDevUid in ListBusIndexMap.Select(p => p.DevUid).Distinct().ToList())
                {
                    DicDevCanBusIndex[DevUid] = new List<byte>();
                    DicDevMsgChl[DevUid] = new List<byte>();
                    DicDevRs485BusIndex[DevUid] = new List<byte>();
                    for (int i = 0; i < MaxBus; i++)
                    {
                        DicDevCanBusIndex[DevUid].Add((byte)(i + 1));
                        // The message-channel pool is refilled with 0..7, matching Init, while the
                        // bus pools get 1..8.
                        DicDevMsgChl[DevUid].Add((byte)i);
                        DicDevRs485BusIndex[DevUid].Add((byte)(i + 1));
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemAverageMap_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation comes first; a No answer leaves both the rows and the pools
                // untouched.
                if (!CheckAverageMap(true, true, true))
                {
                    return;
                }
                // Each kind is averaged independently from its own pool.
                AverageMap(colCan.Index);
                AverageMap(colMsgChl.Index);
                AverageMap(colRs485.Index);
                this.dataGridViewBusIndexMap.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemAverageMapCan_Click(object sender, EventArgs e)
        {
            try
            {
                if(!CheckAverageMap(true, false, false))
                {
                    return;
                }
                AverageMap(colCan.Index);
                this.dataGridViewBusIndexMap.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemAverageMapMsgChl_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckAverageMap(false, true, false))
                {
                    return;
                }
                AverageMap(colMsgChl.Index);
                this.dataGridViewBusIndexMap.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void MenuItemAverageMapRs485_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckAverageMap(false, false, true))
                {
                    return;
                }
                AverageMap(colRs485.Index);
                this.dataGridViewBusIndexMap.Invalidate();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 平均映射
        /// </summary>
        /// <param name="nCol">列索引</param>
        private void AverageMap(int nCol)
        {
            try
            {
                // The share per row is the free count divided by the row count, using integer
                // division and raised to at least 1. Rows take that many numbers from the front of
                // the pool, in order, until the pool runs short. Example: 8 free and 3 rows gives
                // a share of 2, so rows get {1,2}, {3,4}, {5,6} and {7,8} stay free. With 10 rows
                // the share is 1 and rows 9 and 10 get nothing.
                int nTotalBusIndexMap = ListBusIndexMap.Count;
                int nMapNum = 0;//每个设备BusIndexMap平均映射的数目 = 剩余的TotalBusIndex数目 / 剩余的BusIndexMap数目
                List<byte> bytesIndex = new List<byte>();
                if (nCol == colCan.Index)
                {
                    if (DicDevCanBusIndex.ContainsKey(DevUid) && DicDevCanBusIndex[DevUid] != null)
                    {
                        // With an empty row list this division throws, and the catch below logs
                        // the exception.
                        nMapNum = DicDevCanBusIndex[DevUid].Count / nTotalBusIndexMap;
                        // bytesIndex is the pool list itself, not a copy, so the RemoveRange below
                        // takes the handed-out numbers out of the pool.
                        bytesIndex = DicDevCanBusIndex[DevUid];
                    }        
                }
                else if (nCol == colMsgChl.Index)
                {
                    if (DicDevMsgChl.ContainsKey(DevUid) && DicDevMsgChl[DevUid] != null)
                    {
                        nMapNum = DicDevMsgChl[DevUid].Count / nTotalBusIndexMap;
                        bytesIndex = DicDevMsgChl[DevUid];
                    }
                }
                else if (nCol == colRs485.Index)
                {
                    if (DicDevRs485BusIndex.ContainsKey(DevUid) && DicDevRs485BusIndex[DevUid] != null)
                    {
                        nMapNum = DicDevRs485BusIndex[DevUid].Count / nTotalBusIndexMap;
                        bytesIndex = DicDevRs485BusIndex[DevUid];
                    }
                }
                // A missing or empty pool means there is nothing to hand out.
                if(bytesIndex.Count == 0)
                {
                    return;
                }
                if(nMapNum < 1)
                {
                    nMapNum = 1;
                }
                for(int i=0; i<nTotalBusIndexMap; i++)
                {
                    BusIndexMap busIndexMap = ListBusIndexMap[i];
                    List<byte> bytesBusIndex = new List<byte>();
                    if(nCol == colCan.Index)
                    {
                        // bytesBusIndex is the row's own list, so AddRange edits the entry in
                        // place.
                        bytesBusIndex = busIndexMap.ListCanBusIndex;
                    }
                    else if(nCol == colMsgChl.Index)
                    {
                        bytesBusIndex = busIndexMap.ListMsgChl;
                    }
                    else if(nCol == colRs485.Index)
                    {
                        bytesBusIndex = busIndexMap.ListRs485BusIndex;
                    }

                    if (bytesIndex.Count >= nMapNum)
                    {
                        // The new numbers are appended to what the row already holds and then
                        // sorted, so earlier custom picks are kept.
                        bytesBusIndex.AddRange(bytesIndex.GetRange(0, nMapNum));
                        bytesBusIndex.Sort();
                        bytesIndex.RemoveRange(0, nMapNum);
                        _isChanged = true;
                    }
                    else
                    {
                        // Once fewer free numbers remain than the share, the later rows are left
                        // as they are.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        
        /// <summary>
        /// 检查是否可以进行映射
        /// </summary>
        /// <param name="bCan">是否映射Can</param>
        /// <param name="bMsgChl">是否映射MsgChl</param>
        /// <param name="bRs485">是否映射Rs485</param>
        private bool CheckAverageMap(bool bCan, bool bMsgChl, bool bRs485)
        {
            // Warns when a pool will not split evenly across the rows. When all three kinds are
            // requested and none splits evenly, one general question is asked. Otherwise the
            // question concerns the first uneven kind in the order CAN, message channel, RS485, so
            // the user sees at most one question. A missing pool counts as uneven. The method
            // returns true with no question when every requested kind splits evenly.
            try
            {
                bool bIsMapCan = false;
                bool bIsMapMsgChl = false;
                bool bIsMapRs485 = false;
                if (bCan && DicDevCanBusIndex.ContainsKey(DevUid) && DicDevCanBusIndex[DevUid] != null)
                {
                    bIsMapCan = IsAverageMap(DicDevCanBusIndex[DevUid].Count);
                }
                if (bMsgChl && DicDevMsgChl.ContainsKey(DevUid) && DicDevMsgChl[DevUid] != null)
                {
                    bIsMapMsgChl = IsAverageMap(DicDevMsgChl[DevUid].Count);
                }
                if (bRs485 && DicDevRs485BusIndex.ContainsKey(DevUid) && DicDevRs485BusIndex[DevUid] != null)
                {
                    bIsMapRs485 = IsAverageMap(DicDevRs485BusIndex[DevUid].Count);
                }

                if(bCan && bMsgChl && bRs485)
                {
                    if (!bIsMapCan && !bIsMapRs485 && !bIsMapMsgChl)
                    {
                        if (MessageBox.Show(Resource.Resource.IsMapPortionBusIndex, Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (!bIsMapCan)
                    {
                        if (MessageBox.Show(Resource.Resource.IsCanMapPortionBusIndex, Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (!bIsMapMsgChl)
                    {
                        if (MessageBox.Show(Resource.Resource.IsMsgChlMapPortionBusIndex, Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return false;
                        }
                        return true;
                    }
                    else if (!bIsMapRs485)
                    {
                        if (MessageBox.Show(Resource.Resource.IsRs485MapPortionBusIndex, Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return false;
                        }
                        return true;
                    }
                }
                else
                {
                    if (bCan && !bIsMapCan)
                    {
                        if (MessageBox.Show(Resource.Resource.IsCanMapPortionBusIndex, Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return false;
                        }
                        return true;
                    }
                    else if(bMsgChl && !bIsMapMsgChl)
                    {
                        if (MessageBox.Show(Resource.Resource.IsMsgChlMapPortionBusIndex, Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return false;
                        }
                        return true;
                    }
                    else if(bRs485 && !bIsMapRs485)
                    {
                        if (MessageBox.Show(Resource.Resource.IsRs485MapPortionBusIndex, Resource.Resource.ask, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return false;
                        }
                        return true;
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                // Any exception blocks the averaging.
                return false;
            }
        }

        private bool IsAverageMap(int nEnabledBusIndexCount)
        {
            try
            {
                // True when the free count is a multiple of the row count. Examples: 8 free and 4
                // rows is true, 8 free and 3 rows is false, and 0 free is true. An empty row list
                // throws here, which makes the method return false.
                if(nEnabledBusIndexCount % ListBusIndexMap.Count == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        private void MenuItemCanBusIndex_Click(object sender, EventArgs e)
        {
            // All drop-down items of one kind share a handler; the item itself, passed as sender,
            // tells which number was chosen.
            SetBusIndex(sender, colCan.Index);
        }

        private void MenuItemMsgChl_Click(object sender, EventArgs e)
        {
            SetBusIndex(sender, colMsgChl.Index);
        }

        private void MenuItemRs485BusIndex_Click(object sender, EventArgs e)
        {
            SetBusIndex(sender, colRs485.Index);
        }

        private void SetBusIndex(object sender, int nCol)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if (menuItem == null)
                {
                    return;
                }
                byte nBus = 0;
                // The number comes from the item's text: "1".."8" for the buses and "0".."7" for
                // message channels, matching the pool values directly. A failed parse leaves 0.
                byte.TryParse(menuItem.Text, out nBus);
                if (nBus <= MaxBus)
                {
                    BusIndexMap busIndexMap = ListBusIndexMap[nCurrentRow];
                    if (nCol == colCan.Index)
                    {
                        busIndexMap.ListCanBusIndex.Add(nBus);
                        busIndexMap.ListCanBusIndex.Sort();

                        // Taking the number out of the pool hides its item the next time the menu
                        // opens.
                        DicDevCanBusIndex[DevUid].Remove(nBus);
                    }
                    else if(nCol == colMsgChl.Index)
                    {
                        busIndexMap.ListMsgChl.Add(nBus);
                        busIndexMap.ListMsgChl.Sort();
                        DicDevMsgChl[DevUid].Remove(nBus);
                    }
                    else if (nCol == colRs485.Index)
                    {
                        busIndexMap.ListRs485BusIndex.Add(nBus);
                        busIndexMap.ListRs485BusIndex.Sort();
                        DicDevRs485BusIndex[DevUid].Remove(nBus);
                    }
                    // Any pick counts as an edit, so closing will prompt.
                    _isChanged = true;
                }
                // Only the edited cell is repainted.
                this.dataGridViewBusIndexMap.Invalidate(this.dataGridViewBusIndexMap.GetCellDisplayRectangle(nCol, nCurrentRow, false));
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing goes through FormClosing, which offers to save when there are edits.
                this.Close();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves without asking. _isChanged is cleared before Close so FormClosing does not
                // prompt again. If the save throws, the form stays open with the edits intact.
                MySql.UpdateBusIndex(SvrIP, ListBusIndexMap);
                _isChanged = false;
                this.Close();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
