/*
 * Backs a WPF window that edits a DBC object, working on the copy the constructor gets from
 * dbc.Clone() and exposing its messages, network nodes and signals as ObservableCollections of
 * model objects. Each insert, delete, paste or clear command changes the lists in DbcEdit first,
 * then re-syncs the matching model list by position, renumbers its 1-based Index and restores a
 * focused row. The signal list holds only the signals of SelectedDbcMessage. It is rebuilt
 * whenever that selection changes and after each command that adds, removes or replaces signals,
 * and every rebuild is passed on to a UcDbcSigLayoutViewModel. That layout can add signals back
 * through AddSignalEvent. OnOk runs the MsgSigEdit checks and reports whether the edited data
 * passed them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Core;
using System.Windows;
using WpfControl.Utils;
using Common;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Common.Resource;
using WpfCommon.Models.NetComm;
using static WpfCommon.RuntimeData;
using WpfCommon.Helpers;
using Steps;
namespace WpfStep.ViewModel.NetComm
{
    using DBC = Common.DBC;

    /// <summary>
    /// Implements INotifyPropertyChanged by hand. Each setter compares with the stored value and
    /// returns early when they are equal; otherwise it stores the value and raises PropertyChanged
    /// through RaisePropertyChanged. Every setter except IsChanged's own also sets IsChanged to
    /// true. So IsChanged turns true on any property change, including selection and display flags,
    /// not only on edits to the DBC data.
    /// </summary>
    public class WinDbcDataEditViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Checked at the start of the insert, delete, copy and paste commands, which return
        /// without acting while it is false.
        /// </summary>
        private bool _enableEdit = true;
        /// <summary>
        /// Fixed by the constructor. It selects the column limits in InitCanFD and is passed to
        /// SigLayOutViewModel.InitLayout.
        /// </summary>
        private bool _isCanFD;
        private WpfCommon.WinStartType _StartType;
        /// <summary>
        /// Only stored and announced here; like the other setters, a change marks IsChanged.
        /// </summary>
        public WpfCommon.WinStartType StartType {
            get => _StartType;
            set {
                if (_StartType == value) {
                    return;
                }

                this._StartType = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(StartType));
            }
        }

        /// <summary>
        /// A change raises PropertyChanged for the message, signal and ECU command properties as
        /// well as for EnableEdit itself. Each read of a command property builds a new
        /// RelayCommand, so these notifications make bound controls fetch fresh command instances.
        /// The value is also pushed to SigLayOutViewModel, so the layout editor follows the same
        /// setting.
        /// </summary>
        public bool EnableEdit {
            get => _enableEdit;
            set {
                if (_enableEdit == value) {
                    return;
                }

                _enableEdit = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(MsgInsertUpCmd));
                RaisePropertyChanged(nameof(MsgInsertDownCmd));
                RaisePropertyChanged(nameof(MsgDeleteCmd));
                RaisePropertyChanged(nameof(MsgCopyCmd));
                RaisePropertyChanged(nameof(MsgPasteCmd));
                RaisePropertyChanged(nameof(MsgPasteNextLineCmd));

                RaisePropertyChanged(nameof(SigInsertUpCmd));
                RaisePropertyChanged(nameof(SigInsertDownCmd));
                RaisePropertyChanged(nameof(SigDeleteCmd));
                RaisePropertyChanged(nameof(SigCopyCmd));
                RaisePropertyChanged(nameof(SigPasteCmd));
                RaisePropertyChanged(nameof(SigPasteNextLineCmd));
                RaisePropertyChanged(nameof(EcuInsertUpCmd));
                RaisePropertyChanged(nameof(EcuInsertDownCmd));
                RaisePropertyChanged(nameof(EcuDeleteCmd));

                RaisePropertyChanged(nameof(EnableEdit));

                SigLayOutViewModel.EnableEdit = _enableEdit;
            }
        }
        private bool _IsChanged = false;
        /// <summary>
        /// Nothing in this class sets IsChanged back to false. After construction it is already
        /// true, because InitMessageList assigns a new collection to ListDbcMessage, which never
        /// equals the initial one by reference.
        /// </summary>
        public bool IsChanged {
            get => _IsChanged;
            set {
                if (_IsChanged == value) {
                    return;
                }

                _IsChanged = value;

                RaisePropertyChanged(nameof(IsChanged));
            }
        }

        private bool _IsAuxChl = false;
        /// <summary>
        /// Loaded from _dbcEdit.IsAuxChl by InitAuxCheck during construction.
        /// </summary>
        public bool IsAuxChl {
            get => _IsAuxChl;
            set {
                if (_IsAuxChl == value) {
                    return;
                }

                _IsAuxChl = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(IsAuxChl));
            }
        }

        private bool _IsAuxCheckEnable = true;
        /// <summary>
        /// IsAuxCheckEnable and IsAuxCheckVisible are set once by InitAuxCheck from the system
        /// setting and EnableEdit. Later changes to EnableEdit do not update them.
        /// </summary>
        public bool IsAuxCheckEnable {
            get => _IsAuxCheckEnable;
            set {
                if (_IsAuxCheckEnable == value) {
                    return;
                }

                _IsAuxCheckEnable = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(IsAuxCheckEnable));
            }
        }

        private bool _IsAuxCheckVisible = true;
        public bool IsAuxCheckVisible {
            get => _IsAuxCheckVisible;
            set {
                if (_IsAuxCheckVisible == value) {
                    return;
                }

                _IsAuxCheckVisible = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(IsAuxCheckVisible));
            }
        }

        /// <summary>
        /// The six column limits start with the values InitCanFD uses when CAN FD is off, and
        /// InitCanFD overwrites them in either case. Each ...MaxLen value equals the number of
        /// decimal digits of the matching maximum: 63 has 2 digits, 8 has 1 and 511 has 3.
        /// </summary>
        private double _ColStartMax = 63;
        public double ColStartMax {
            get => _ColStartMax;
            set {
                if (_ColStartMax == value) {
                    return;
                }

                _ColStartMax = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ColStartMax));
            }
        }

        private int _ColStartMaxLen = 2;
        public int ColStartMaxLen {
            get => _ColStartMaxLen;
            set {
                if (_ColStartMaxLen == value) {
                    return;
                }

                _ColStartMaxLen = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ColStartMaxLen));
            }
        }

        private double _ColLenMax = 64;
        public double ColLenMax {
            get => _ColLenMax;
            set {
                if (_ColLenMax == value) {
                    return;
                }

                _ColLenMax = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ColLenMax));
            }
        }

        private int _ColLenMaxLen = 2;
        public int ColLenMaxLen {
            get => _ColLenMaxLen;
            set {
                if (_ColLenMaxLen == value) {
                    return;
                }

                _ColLenMaxLen = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ColLenMaxLen));
            }
        }

        private double _ColDlcMax = 8;
        public double ColDlcMax {
            get => _ColDlcMax;
            set {
                if (_ColDlcMax == value) {
                    return;
                }

                _ColDlcMax = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ColDlcMax));
            }
        }

        private int _ColDlcMaxLen = 1;
        public int ColDlcMaxLen {
            get => _ColDlcMaxLen;
            set {
                if (_ColDlcMaxLen == value) {
                    return;
                }

                _ColDlcMaxLen = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ColDlcMaxLen));
            }
        }

        private DBC _dbcEdit;
        /// <summary>
        /// The constructor writes the clone straight into _dbcEdit, so no notifications fire then.
        /// Assigning a different object through this setter raises PropertyChanged for the commands
        /// that act on its messages, nodes and receivers. It does not rebuild ListDbcMessage or
        /// ListNetworkNode from the new object.
        /// </summary>
        public DBC DbcEdit {
            get => _dbcEdit;
            set {
                if (Equals(_dbcEdit, value)) {
                    return;
                }

                _dbcEdit = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(MsgInsertUpCmd));
                RaisePropertyChanged(nameof(MsgInsertDownCmd));
                RaisePropertyChanged(nameof(MsgDeleteCmd));
                RaisePropertyChanged(nameof(MsgPasteCmd));
                RaisePropertyChanged(nameof(MsgPasteNextLineCmd));
                RaisePropertyChanged(nameof(MsgClearCmd));

                RaisePropertyChanged(nameof(SigSetReceiverCmd));

                RaisePropertyChanged(nameof(EcuInsertUpCmd));
                RaisePropertyChanged(nameof(EcuInsertDownCmd));
                RaisePropertyChanged(nameof(EcuDeleteCmd));
                RaisePropertyChanged(nameof(EcuClearCmd));

                RaisePropertyChanged(nameof(DbcEdit));
            }
        }

        private List<string> _listFrameType = new List<string>();
        /// <summary>
        /// The list setters use Equals, which for List&lt;T&gt; and ObservableCollection&lt;T&gt;
        /// is reference equality. A new list with the same items still counts as a change, while
        /// adding to the current list in place raises nothing.
        /// </summary>
        public List<string> ListFrameType {
            get => _listFrameType;
            set {
                if (Equals(ListFrameType, value)) {
                    return;
                }

                _listFrameType = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ListFrameType));
            }
        }

        private List<string> _listFrameForamt = new List<string>();
        /// <summary>
        /// The property name stands as spelled, and bindings must use this exact name.
        /// </summary>
        public List<string> ListFrameForamt {
            get => _listFrameForamt;
            set {
                if (Equals(ListFrameForamt, value)) {
                    return;
                }

                _listFrameForamt = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ListFrameForamt));
            }
        }

        private List<string> _listEndianType = new List<string>();
        public List<string> ListEndianType {
            get => _listEndianType;
            set {
                if (Equals(ListEndianType, value)) {
                    return;
                }

                _listEndianType = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ListEndianType));
            }
        }

        private List<string> _listValueType = new List<string>();
        public List<string> ListValueType {
            get => _listValueType;
            set {
                if (Equals(ListValueType, value)) {
                    return;
                }

                _listValueType = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ListValueType));
            }
        }

        private List<string> _listCtrlType = new List<string>();
        public List<string> ListCtrlType {
            get => _listCtrlType;
            set {
                if (Equals(ListCtrlType, value)) {
                    return;
                }

                _listCtrlType = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ListCtrlType));
            }
        }

        private List<string> _listTransmitter = new List<string>();
        /// <summary>
        /// Filled by InitTransmitter at construction. The node commands change DbcEdit.Nodes and
        /// ListNetworkNode but do not refill this list.
        /// </summary>
        public List<string> ListTransmitter {
            get => _listTransmitter;
            set {
                if (Equals(ListTransmitter, value)) {
                    return;
                }

                _listTransmitter = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(ListTransmitter));
            }
        }

        private ObservableCollection<DBCMessageModel> _listDbcMessage = new ObservableCollection<DBCMessageModel>();
        /// <summary>
        /// Holds one DBCMessageModel per entry of DbcEdit.messages, in the same order.
        /// ReOrderMessageList keeps that pairing by position after each change to the messages
        /// list.
        /// </summary>
        public ObservableCollection<DBCMessageModel> ListDbcMessage {
            get => _listDbcMessage;
            set {
                if (Equals(ListDbcMessage, value)) {
                    return;
                }

                _listDbcMessage = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(MsgMenuOpeningCmd));
                RaisePropertyChanged(nameof(MsgInsertUpCmd));
                RaisePropertyChanged(nameof(MsgInsertDownCmd));
                RaisePropertyChanged(nameof(MsgDeleteCmd));
                RaisePropertyChanged(nameof(MsgPasteCmd));
                RaisePropertyChanged(nameof(MsgPasteNextLineCmd));
                RaisePropertyChanged(nameof(MsgClearCmd));

                RaisePropertyChanged(nameof(ListDbcMessage));
            }
        }

        private DBCMessageModel _SelectedDbcMessage;
        /// <summary>
        /// Raises the message and signal command notifications first. OnSelectedDbcMessageChanged
        /// then rebuilds ListDbcSignal for the new message before PropertyChanged for
        /// SelectedDbcMessage is raised, so listeners of that notification already see the new
        /// signal list.
        /// </summary>
        public DBCMessageModel SelectedDbcMessage {
            get => _SelectedDbcMessage;
            set {
                if (Equals(_SelectedDbcMessage, value)) {
                    return;
                }

                _SelectedDbcMessage = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(MsgInsertUpCmd));
                RaisePropertyChanged(nameof(MsgInsertDownCmd));
                RaisePropertyChanged(nameof(MsgDeleteCmd));

                RaisePropertyChanged(nameof(SigInsertUpCmd));
                RaisePropertyChanged(nameof(SigInsertDownCmd));
                RaisePropertyChanged(nameof(SigDeleteCmd));
                RaisePropertyChanged(nameof(SigPasteCmd));
                RaisePropertyChanged(nameof(SigPasteNextLineCmd));
                RaisePropertyChanged(nameof(SigClearCmd));

                OnSelectedDbcMessageChanged();

                RaisePropertyChanged(nameof(SelectedDbcMessage));
            }
        }

        private List<DBCMessageModel> _SelectedDbcMessages = new List<DBCMessageModel>();
        /// <summary>
        /// The multi-selection used by delete, copy and paste, as opposed to the single focused
        /// SelectedDbcMessage. Paste reads its First and Last entries to find where it starts, so
        /// the order of this list decides the paste position.
        /// </summary>
        public List<DBCMessageModel> SelectedDbcMessages {
            get => _SelectedDbcMessages;
            set {
                if (Equals(SelectedDbcMessages, value)) {
                    return;
                }

                _SelectedDbcMessages = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(MsgMenuOpeningCmd));
                RaisePropertyChanged(nameof(MsgDeleteCmd));
                RaisePropertyChanged(nameof(MsgCopyCmd));
                RaisePropertyChanged(nameof(MsgPasteCmd));
                RaisePropertyChanged(nameof(MsgPasteNextLineCmd));
                RaisePropertyChanged(nameof(MsgClearCmd));

                RaisePropertyChanged(nameof(SelectedDbcMessages));
            }
        }

        private ObservableCollection<DBCNetworkNodeModel> _listNetworkNode = new ObservableCollection<DBCNetworkNodeModel>();
        /// <summary>
        /// Holds one DBCNetworkNodeModel per entry of DbcEdit.Nodes, kept in step by position
        /// through ReOrderNetworkNodeList.
        /// </summary>
        public ObservableCollection<DBCNetworkNodeModel> ListNetworkNode {
            get => _listNetworkNode;
            set {
                if (Equals(ListNetworkNode, value)) {
                    return;
                }

                _listNetworkNode = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(EcuInsertUpCmd));
                RaisePropertyChanged(nameof(EcuInsertDownCmd));
                RaisePropertyChanged(nameof(EcuDeleteCmd));
                RaisePropertyChanged(nameof(EcuClearCmd));

                RaisePropertyChanged(nameof(ListNetworkNode));
            }
        }

        private DBCNetworkNodeModel _SelectedNetworkNode;
        public DBCNetworkNodeModel SelectedNetworkNode {
            get => _SelectedNetworkNode;
            set {
                if (Equals(_SelectedNetworkNode, value)) {
                    return;
                }

                _SelectedNetworkNode = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(EcuInsertUpCmd));
                RaisePropertyChanged(nameof(EcuInsertDownCmd));
                RaisePropertyChanged(nameof(EcuDeleteCmd));

                RaisePropertyChanged(nameof(SelectedNetworkNode));
            }
        }

        private List<DBCNetworkNodeModel> _SelectedNetworkNodes = new List<DBCNetworkNodeModel>();
        /// <summary>
        /// EcuDeleteCmd removes every node in this list. SelectedNetworkNode only decides which row
        /// is focused afterwards.
        /// </summary>
        public List<DBCNetworkNodeModel> SelectedNetworkNodes {
            get => _SelectedNetworkNodes;
            set {
                if (Equals(SelectedNetworkNodes, value)) {
                    return;
                }

                _SelectedNetworkNodes = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(EcuDeleteCmd));

                RaisePropertyChanged(nameof(SelectedNetworkNodes));
            }
        }

        private ObservableCollection<DBCSignalModel> _listDbcSignal = new ObservableCollection<DBCSignalModel>();
        /// <summary>
        /// Holds the signals of SelectedDbcMessage only. OnSelectedDbcMessageChanged clears and
        /// refills it instead of syncing it in place like the message list, so every rebuild
        /// replaces all DBCSignalModel objects with new ones.
        /// </summary>
        public ObservableCollection<DBCSignalModel> ListDbcSignal {
            get => _listDbcSignal;
            set {
                if (Equals(ListDbcSignal, value)) {
                    return;
                }

                _listDbcSignal = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(SigMenuOpeningCmd));
                RaisePropertyChanged(nameof(SigInsertUpCmd));
                RaisePropertyChanged(nameof(SigInsertDownCmd));
                RaisePropertyChanged(nameof(SigDeleteCmd));
                RaisePropertyChanged(nameof(SigPasteCmd));
                RaisePropertyChanged(nameof(SigPasteNextLineCmd));
                RaisePropertyChanged(nameof(SigClearCmd));

                RaisePropertyChanged(nameof(ListDbcSignal));
            }
        }

        private DBCSignalModel _SelectedDbcSignal;
        /// <summary>
        /// Calls OnSelectedDbcSignalChanged to highlight the signal in the layout. Setting it to
        /// null, as OnSelectedDbcMessageChanged does, passes null to UpdateSelectedLayout.
        /// </summary>
        public DBCSignalModel SelectedDbcSignal {
            get => _SelectedDbcSignal;
            set {
                if (Equals(_SelectedDbcSignal, value)) {
                    return;
                }

                _SelectedDbcSignal = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(SigInsertUpCmd));
                RaisePropertyChanged(nameof(SigInsertDownCmd));
                RaisePropertyChanged(nameof(SigDeleteCmd));
                OnSelectedDbcSignalChanged();

                RaisePropertyChanged(nameof(SelectedDbcSignal));
            }
        }

        private List<DBCSignalModel> _SelectedDbcSignals = new List<DBCSignalModel>();
        /// <summary>
        /// Target of the signal delete, copy and paste commands and of all three receiver commands.
        /// Changing it also refreshes the receiver command notifications.
        /// </summary>
        public List<DBCSignalModel> SelectedDbcSignals {
            get => _SelectedDbcSignals;
            set {
                if (Equals(SelectedDbcSignals, value)) {
                    return;
                }

                _SelectedDbcSignals = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(SigMenuOpeningCmd));
                RaisePropertyChanged(nameof(SigDeleteCmd));
                RaisePropertyChanged(nameof(SigCopyCmd));
                RaisePropertyChanged(nameof(SigPasteCmd));
                RaisePropertyChanged(nameof(SigPasteNextLineCmd));

                RaisePropertyChanged(nameof(SigSetReceiverCmd));
                RaisePropertyChanged(nameof(SigSetReceiverChildCmd));
                RaisePropertyChanged(nameof(SigDelReceiverCmd));

                RaisePropertyChanged(nameof(SelectedDbcSignals));
            }
        }

        private bool _IsMsgPasteEnable = false;
        /// <summary>
        /// Computed only when MsgMenuOpeningCmd runs, so it reflects the copy buffer and selection
        /// at the moment the menu opened; IsSigPasteEnable works the same way for signals.
        /// </summary>
        public bool IsMsgPasteEnable {
            get => _IsMsgPasteEnable;
            set {
                if (_IsMsgPasteEnable == value) {
                    return;
                }

                _IsMsgPasteEnable = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(IsMsgPasteEnable));
            }
        }

        private bool _IsSigPasteEnable = false;
        public bool IsSigPasteEnable {
            get => _IsSigPasteEnable;
            set {
                if (_IsSigPasteEnable == value) {
                    return;
                }

                _IsSigPasteEnable = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(IsSigPasteEnable));
            }
        }

        private DbcDataEditMsgHeadDisplay _MsgMenuDisplay = new DbcDataEditMsgHeadDisplay();
        /// <summary>
        /// Both header-display objects are prepared through InitListHeadDisplay in InitMenuDisplay
        /// during construction.
        /// </summary>
        public DbcDataEditMsgHeadDisplay MsgMenuDisplay {
            get => _MsgMenuDisplay;
            set {
                if (Equals(_MsgMenuDisplay, value)) {
                    return;
                }

                _MsgMenuDisplay = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(MsgMenuDisplay));
            }
        }

        private DbcDataEditSigHeadDisplay _SigMenuDisplay = new DbcDataEditSigHeadDisplay();
        public DbcDataEditSigHeadDisplay SigMenuDisplay {
            get => _SigMenuDisplay;
            set {
                if (Equals(_SigMenuDisplay, value)) {
                    return;
                }

                _SigMenuDisplay = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(SigMenuDisplay));
            }
        }

        private UcDbcSigLayoutViewModel _SigLayOutViewModel = new UcDbcSigLayoutViewModel();
        /// <summary>
        /// Created along with this view model and wired up in Init. Replacing it through the setter
        /// does not move the AddSignalEvent subscription or the EnableEdit value to the new
        /// instance.
        /// </summary>
        public UcDbcSigLayoutViewModel SigLayOutViewModel {
            get => _SigLayOutViewModel;
            set {
                if (Equals(_SigLayOutViewModel, value)) {
                    return;
                }

                _SigLayOutViewModel = value;

                IsChanged = true;

                RaisePropertyChanged(nameof(SigInsertUpCmd));
                RaisePropertyChanged(nameof(SigInsertDownCmd));
                RaisePropertyChanged(nameof(SigDeleteCmd));
                RaisePropertyChanged(nameof(SigPasteCmd));
                RaisePropertyChanged(nameof(SigPasteNextLineCmd));
                RaisePropertyChanged(nameof(SigClearCmd));
                RaisePropertyChanged(nameof(SigLayOutViewModel));
            }
        }

        /// <summary>
        /// A public delegate field invoked after ECU delete and ECU clear, so a subscriber can
        /// rebuild whatever depends on the node list. It is null-checked before each call.
        /// </summary>
        public Action RefreshSigMenuEvent;

        /// <summary>
        /// Copy buffers that live as long as this view model and survive selection changes, and
        /// each copy command replaces their whole content. Only clones are stored, and paste clones
        /// them again, so the buffered objects themselves never enter DbcEdit.
        /// </summary>
        private List<DBCMessage> _listCopyMsg = new List<DBCMessage>();
        private List<DBCSignal> _listCopySig = new List<DBCSignal>();

        /// <summary>
        /// Edits go to the object returned by dbc.Clone() rather than to dbc itself. _dbcEdit and
        /// _isCanFD must be set before Init, because InitAuxCheck, InitCanFD, InitTransmitter and
        /// the list builders read them.
        /// </summary>
        public WinDbcDataEditViewModel(DBC dbc, bool bCanFD) {
            _dbcEdit = dbc.Clone();

            _isCanFD = bCanFD;

            Init();
        }

        /// <summary>
        /// Fills everything from _dbcEdit first, then configures the layout. EnableEdit is handed
        /// over before InitLayout, and OnAddSiganal is attached to AddSignalEvent last, after the
        /// message list exists. No message is focused yet, so the signal list stays empty until one
        /// is selected.
        /// </summary>
        private void Init() {
            InitMenuDisplay();
            InitAuxCheck();
            InitCanFD();
            InitComboBox();
            InitTransmitter();
            InitMessageList();
            InitNetworkNodeList();

            SigLayOutViewModel.EnableEdit = this.EnableEdit;
            SigLayOutViewModel.InitLayout(_isCanFD);
            SigLayOutViewModel.AddSignalEvent += OnAddSiganal;
        }

        private void InitMenuDisplay() {
            MsgMenuDisplay.InitListHeadDisplay();
            SigMenuDisplay.InitListHeadDisplay();
        }

        /// <summary>
        /// When SysConfig.sysSet.AllowEidtXWdbc is set, the checkbox is enabled exactly when
        /// editing is. Otherwise it is disabled, and also hidden unless the DBC already has
        /// IsAuxChl set, so a set flag stays visible but read-only.
        /// </summary>
        private void InitAuxCheck() {
            IsAuxChl = _dbcEdit.IsAuxChl;
            if (SysConfig.sysSet.AllowEidtXWdbc) {
                this.IsAuxCheckEnable = this.EnableEdit;
            }
            else {
                this.IsAuxCheckEnable = false;
                if (!IsAuxChl)
                    this.IsAuxCheckVisible = false;
            }
        }

        /// <summary>
        /// Each limit is assigned through its property, so every value that differs from the
        /// current one raises PropertyChanged and marks IsChanged. With CAN FD off the values equal
        /// the defaults and nothing is raised.
        /// </summary>
        private void InitCanFD() {
            if (_isCanFD) {
                ColStartMax = 511;
                ColStartMaxLen = 3;

                ColLenMax = 512;
                ColLenMaxLen = 3;

                ColDlcMax = 64;
                ColDlcMaxLen = 2;
            }
            else {
                ColStartMax = 63;
                ColStartMaxLen = 2;

                ColLenMax = 64;
                ColLenMaxLen = 2;

                ColDlcMax = 8;
                ColDlcMaxLen = 1;
            }
        }

        /// <summary>
        /// Fills the choice lists in place, so no PropertyChanged is raised for them; the order of
        /// entries in each list is fixed here.
        /// </summary>
        private void InitComboBox() {
            #region 报文类型
            ListFrameType.Clear();
            ListFrameType.Add(Resource.StandardFrame);
            ListFrameType.Add(Resource.ExtendFrame);
            #endregion

            #region 报文格式
            ListFrameForamt.Clear();
            ListFrameForamt.Add(Resource.DataFrame);
            ListFrameForamt.Add(Resource.RemoteFrame);
            #endregion

            #region 字节序
            ListEndianType.Clear();
            ListEndianType.Add("Motorola");
            ListEndianType.Add("Intel");
            #endregion

            #region 数据类型
            ListValueType.Clear();
            ListValueType.Add(Resource.Unsigned);
            ListValueType.Add(Resource.Signed);
            #endregion

            #region 控件类型
            ListCtrlType.Clear();
            // Adds one entry per value of DBC.DefaultCtrlSignalType, in that order, turned into
            // display text by DBC.CtrlSignalTypeStr.
            foreach (DBC.CtrlSignalType it in DBC.DefaultCtrlSignalType) {
                ListCtrlType.Add(DBC.CtrlSignalTypeStr(it));
            }
            #endregion
        }

        /// <summary>
        /// Lists the node names in DbcEdit.Nodes order, followed by DBC.DefVector as the last
        /// choice. With no nodes, DBC.DefVector is the only entry.
        /// </summary>
        private void InitTransmitter() {
            ListTransmitter.Clear();
            foreach (var ecu in DbcEdit.Nodes) {
                ListTransmitter.Add(ecu.Name);
            }

            ListTransmitter.Add(DBC.DefVector);
        }

        /// <summary>
        /// Builds every model first, then assigns a new ObservableCollection in one step, so the
        /// view sees a single collection replacement rather than one add per message. An exception
        /// while building the models is logged and leaves the previous collection in place.
        /// </summary>
        private void InitMessageList() {
            try {
                List<DBCMessageModel> listMsgNew = new List<DBCMessageModel>();
                foreach (DBCMessage item in _dbcEdit.messages) {
                    listMsgNew.Add(new DBCMessageModel(item));
                }

                this.ListDbcMessage = new ObservableCollection<DBCMessageModel>(listMsgNew);

                RefreshMessageListIndex();
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Brings ListDbcMessage back in line with DbcEdit.messages by position and then renumbers.
        /// Existing models are reused through SetMsg instead of being rebuilt, so a model object
        /// keeps its slot but may now show a different message. When messages outnumber models,
        /// shared positions are reset and extra models are appended: 4 messages and 3 models reset
        /// models 0 to 2 and add one.
        /// </summary>
        private void ReOrderMessageList() {
            try {
                if (DbcEdit.messages.Count >= ListDbcMessage.Count) {
                    for (int i = 0; i < DbcEdit.messages.Count; i++) {
                        if (ListDbcMessage.Count > i) {
                            ListDbcMessage[i].SetMsg(DbcEdit.messages[i]);
                        }
                        else {
                            ListDbcMessage.Add(new DBCMessageModel(DbcEdit.messages[i]));
                        }
                    }                    
                }
                else if (DbcEdit.messages.Count < ListDbcMessage.Count) {
                    // Walks from the end so RemoveAt never shifts an index still to be visited.
                    // With 3 messages and 5 models it removes positions 4 and 3, then resets
                    // models 2, 1 and 0 to messages 2, 1 and 0.
                    for (int i = ListDbcMessage.Count - 1; i >= 0; i--) {
                        if (DbcEdit.messages.Count <= i) {
                            ListDbcMessage.RemoveAt(i);
                        }
                        else {
                            ListDbcMessage[i].SetMsg(DbcEdit.messages[i]);
                        }
                    }
                }

                RefreshMessageListIndex();
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Works the same way as InitMessageList, for DbcEdit.Nodes. EcuClearCmd also uses it, and
        /// there it produces an empty collection.
        /// </summary>
        private void InitNetworkNodeList() {
            try {
                List<DBCNetworkNodeModel> listNodeNew = new List<DBCNetworkNodeModel>();
                foreach (NetworkNode item in _dbcEdit.Nodes) {
                    listNodeNew.Add(new DBCNetworkNodeModel(item));
                }

                this.ListNetworkNode = new ObservableCollection<DBCNetworkNodeModel>(listNodeNew);

                RefreshNetworkNodeListIndex();
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// The node counterpart of ReOrderMessageList: models are reused through SetNode, and extra
        /// rows are trimmed from the end after nodes were removed.
        /// </summary>
        private void ReOrderNetworkNodeList() {
            try {
                if (DbcEdit.Nodes.Count >= ListNetworkNode.Count) {
                    for (int i = 0; i < DbcEdit.Nodes.Count; i++) {
                        if (ListNetworkNode.Count > i) {
                            ListNetworkNode[i].SetNode(DbcEdit.Nodes[i]);
                        }
                        else {
                            ListNetworkNode.Add(new DBCNetworkNodeModel(DbcEdit.Nodes[i]));
                        }
                    }
                }
                else if (DbcEdit.Nodes.Count < ListNetworkNode.Count) {
                    for (int i = ListNetworkNode.Count - 1; i >= 0; i--) {
                        if (DbcEdit.Nodes.Count <= i) {
                            ListNetworkNode.RemoveAt(i);
                        }
                        else {
                            ListNetworkNode[i].SetNode(DbcEdit.Nodes[i]);
                        }
                    }
                }

                RefreshNetworkNodeListIndex();
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Both indices are zero-based. sigIndex is looked up in the signal list of the newly
        /// focused message, which the SelectedDbcMessage setter has already rebuilt. The explicit
        /// OnSelectedDbcMessageChanged call rebuilds that list again, which also covers a message
        /// that was already focused, where the setter returned early. Indices past the end are
        /// ignored; a negative index fails in the indexer and is only logged.
        /// </summary>
        public void SetSelectMsgSigIndex(int msgIndex, int sigIndex) {
            try {
                if (msgIndex < ListDbcMessage.Count) {// 设置Msg的选中
                    this.SelectedDbcMessage = ListDbcMessage[msgIndex];
                    OnSelectedDbcMessageChanged();

                    if (sigIndex < ListDbcSignal.Count) {// 设置Signal的选中
                        this.SelectedDbcSignal = ListDbcSignal[sigIndex];
                    }
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Index is 1-based for display, so three messages get 1, 2 and 3. It runs after every
        /// re-sync so the numbers stay in step with positions.
        /// </summary>
        private void RefreshMessageListIndex() {
            try {
                for (int i = 0; i < ListDbcMessage.Count; i++) {
                    ListDbcMessage[i].Index = i + 1;
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Node counterpart of RefreshMessageListIndex, returning early on a null collection.
        /// </summary>
        private void RefreshNetworkNodeListIndex() {
            try {
                if (ListNetworkNode == null) {
                    return;
                }

                for (int i = 0; i < ListNetworkNode.Count; i++) {
                    ListNetworkNode[i].Index = i + 1;
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Called by OnSelectedDbcMessageChanged after each rebuild, numbering the signals of the
        /// focused message from 1.
        /// </summary>
        private void RefreshSignalListIndex() {
            try {
                if (ListDbcSignal == null) {
                    return;
                }

                for (int i = 0; i < ListDbcSignal.Count; i++) {
                    ListDbcSignal[i].Index = i + 1;
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the signal side from scratch. It clears ListDbcSignal, drops the focused
        /// signal, creates one model per entry of SelectedDbcMessage.Message.vSignals, renumbers,
        /// and hands a snapshot to the layout. Commands that change vSignals call it afterwards, so
        /// the models and the layout match the data. With no message focused, both the list and the
        /// layout end up empty.
        /// </summary>
        private void OnSelectedDbcMessageChanged() {
            try {
                ListDbcSignal.Clear();

                // When a signal was focused, clearing it here runs OnSelectedDbcSignalChanged with
                // null, so the layout loses its highlight before the new signals are drawn.
                this.SelectedDbcSignal = null;

                if (this.SelectedDbcMessage != null) {
                    foreach (DBCSignal item in SelectedDbcMessage.Message.vSignals) {
                        ListDbcSignal.Add(new DBCSignalModel(item));
                    }
                }

                RefreshSignalListIndex();

                // ToList gives the layout its own list object, so adding or removing items in
                // ListDbcSignal later does not change what the layout received until the next
                // call.
                SigLayOutViewModel.UpdateLayout(
                    ListDbcSignal.ToList());
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Forwards the focused signal, possibly null, to the layout for highlighting. Failures are
        /// only logged.
        /// </summary>
        private void OnSelectedDbcSignalChanged() {
            try {
                SigLayOutViewModel.UpdateSelectedLayout(SelectedDbcSignal);
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        #region 菜单栏刷新
        /// <summary>
        /// Runs when the message context menu opens. Paste stays disabled while the buffer is
        /// empty; otherwise it follows what ListHelper.IsListSelectedSerial reports for
        /// SelectedDbcMessages within ListDbcMessage.
        /// </summary>
        public ICommand MsgMenuOpeningCmd => new RelayCommand(() =>
        {
            if (_listCopyMsg == null || _listCopyMsg.Count == 0) {
                IsMsgPasteEnable = false;
                return;
            }

            IsMsgPasteEnable = ListHelper.IsListSelectedSerial(ListDbcMessage, SelectedDbcMessages);
        });
        #endregion

        #region Message 菜单响应
        /// <summary>
        /// Inserts a blank DBCMessage at the focused row, which pushes that row down, or at the top
        /// when nothing is focused. ReOrderMessageList then maps the new message onto the model at
        /// that position, and that model is focused. Example: with row 2 of 4 focused, the new
        /// message takes position 2 and the old row moves to 3.
        /// </summary>
        public ICommand MsgInsertUpCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                int index = 0;
                if (SelectedDbcMessage != null) {
                    index = ListDbcMessage.IndexOf(SelectedDbcMessage);
                }

                // Count >= index also allows an index equal to Count, and List.Insert then
                // appends.
                if (DbcEdit.messages.Count >= index) {
                    DbcEdit.messages.Insert(index, new DBCMessage());

                    ReOrderMessageList();

                    if (ListDbcMessage.Count > index) {
                        SelectedDbcMessage = ListDbcMessage[index];
                    }
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Inserts below the focused row at index + 1, so with row 2 of 4 focused the new message
        /// takes position 3. With no focus the index is 0 + 1 = 1 when messages exist, and 0 when
        /// the list is empty.
        /// </summary>
        public ICommand MsgInsertDownCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                int index = 0;
                if (SelectedDbcMessage != null) {
                    index = ListDbcMessage.IndexOf(SelectedDbcMessage);
                }

                if (DbcEdit.messages.Count == 0) {
                    index = 0;
                }
                else {
                    index = index + 1;
                }

                DbcEdit.messages.Insert(index, new DBCMessage());

                ReOrderMessageList();

                if (ListDbcMessage.Count > index) {
                    SelectedDbcMessage = ListDbcMessage[index];
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        public ICommand MsgDeleteCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                // Any answer other than Yes cancels before any data is touched.
                if (MessageBoxEx.ShowQuestion(Resource.makeSureDelete, Resource.ask,
                                    null, MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                    return;
                }

                // The focused row's position is taken before removal so the row that moves into
                // that slot can be focused. Example: deleting rows 1 and 2 of 5 with row 1 focused
                // leaves three rows, and the former row 3 is focused.
                int index = ListDbcMessage.IndexOf(SelectedDbcMessage);

                foreach (DBCMessageModel item in SelectedDbcMessages) {
                    // List.Remove drops the first entry equal to item.Message; an entry that is
                    // already gone is skipped without error.
                    DbcEdit.messages.Remove(item.Message);
                }

                ReOrderMessageList();

                // Resetting to null first makes the next assignment take effect even when the
                // reused model at that position is the same object, so the signal list is rebuilt
                // for whatever message it now shows.
                SelectedDbcMessage = null;
                if (ListDbcMessage.Count > index) {
                    SelectedDbcMessage = ListDbcMessage[index];
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Replaces the buffer with clones of the selected messages, in SelectedDbcMessages order,
        /// and clears the Selected flag on each cloned signal. With nothing selected, the old
        /// buffer is kept.
        /// </summary>
        public ICommand MsgCopyCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                if (SelectedDbcMessages.Count == 0) {
                    return;
                }

                _listCopyMsg.Clear();

                foreach (DBCMessageModel item in SelectedDbcMessages) {
                    DBCMessage msg = item.Message.Clone();
                    foreach (DBCSignal it in msg.vSignals) {
                        it.Selected = false;
                    }
                    _listCopyMsg.Add(msg);
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Pastes starting at the first selected row.
        /// </summary>
        public ICommand MsgPasteCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                MessagePaste(true);
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Pastes starting just after the last selected row.
        /// </summary>
        public ICommand MsgPasteNextLineCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                MessagePaste(false);
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Overwrites rather than inserts: rows sIndex through sIndex + buffer count - 1 receive
        /// clones of the buffer, and positions past the end are appended. Example with 5 messages,
        /// rows 2 and 3 selected and 3 buffered: bCurrent replaces rows 2 to 4. Otherwise sIndex is
        /// 4, so row 4 is replaced and two messages are appended, giving 7.
        /// </summary>
        private void MessagePaste(bool bCurrent = true) {
            try {
                // Nothing happens without a selection to anchor the paste, or with an empty
                // buffer.
                if (SelectedDbcMessages.Count == 0 ||
                    _listCopyMsg.Count == 0) {
                    return;
                }

                int sIndex = ListDbcMessage.IndexOf(SelectedDbcMessages.First());
                if (!bCurrent) {
                    sIndex = ListDbcMessage.IndexOf(SelectedDbcMessages.Last()) + 1;
                }

                int eIndex = sIndex + _listCopyMsg.Count - 1;

                int cpIndex = 0;
                for (int i = sIndex; i <= eIndex; i++) {
                    if (DbcEdit.messages.Count > i) {
                        DbcEdit.messages[i] = _listCopyMsg[cpIndex].Clone();
                    }
                    else {
                        DbcEdit.messages.Add(_listCopyMsg[cpIndex].Clone());
                    }
                    cpIndex++;
                }

                // 刷新右侧层
                ReOrderMessageList();

                // Clearing focus also rebuilds the signal list to empty when a message was
                // focused. The pasted rows are then marked through their IsSelected flag.
                SelectedDbcMessage = null;
                for (int i = sIndex; i <= eIndex; i++) {
                    if (ListDbcMessage.Count > i) {
                        ListDbcMessage[i].IsSelected = true;
                    }
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Empties both the data list and the models and drops focus. SelectedDbcMessages is
        /// cleared in place, which raises no notification for that property.
        /// </summary>
        public ICommand MsgClearCmd => new RelayCommand(() => {
            try {
                DbcEdit.messages.Clear();
                ListDbcMessage.Clear();
                SelectedDbcMessage = null;
                SelectedDbcMessages.Clear();

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });
        #endregion

        #region Signal 菜单响应
        /// <summary>
        /// Signal counterpart of MsgMenuOpeningCmd, checking _listCopySig and SelectedDbcSignals
        /// within ListDbcSignal.
        /// </summary>
        public ICommand SigMenuOpeningCmd => new RelayCommand(() =>
        {
            if (_listCopySig == null || _listCopySig.Count == 0) {
                IsSigPasteEnable = false;
                return;
            }
            IsSigPasteEnable = ListHelper.IsListSelectedSerial(ListDbcSignal, SelectedDbcSignals);
        });

        /// <summary>
        /// Uses the same placement rule as MsgInsertUpCmd, within
        /// SelectedDbcMessage.Message.vSignals. A position in ListDbcSignal equals a position in
        /// vSignals, because the list is rebuilt from vSignals in order. The new signal starts with
        /// DBC.DefVector as its only receiver, and the signal side is rebuilt before it is focused.
        /// </summary>
        public ICommand SigInsertUpCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                int index = 0;
                if (SelectedDbcSignal != null) {
                    index = ListDbcSignal.IndexOf(SelectedDbcSignal);
                }

                if (SelectedDbcMessage.Message.vSignals.Count >= index) {
                    DBCSignal sig = new DBCSignal();
                    sig.Receiver = new List<string>() { DBC.DefVector };
                    SelectedDbcMessage.Message.vSignals.Insert(index, sig);

                    OnSelectedDbcMessageChanged();
                    if (ListDbcSignal.Count > index) {
                        SelectedDbcSignal = ListDbcSignal[index];
                    }
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Places a new signal after the focused one. When the focused signal has a length, the new
        /// one starts where that signal ends and copies its byte order and signedness; otherwise it
        /// keeps its default fields.
        /// </summary>
        public ICommand SigInsertDownCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                int index = 0;
                if (SelectedDbcSignal != null) {
                    index = ListDbcSignal.IndexOf(SelectedDbcSignal);
                }

                DBCSignal sig = new DBCSignal();
                if (SelectedDbcMessage.Message.vSignals.Count > 0) {
                    DBCSignal sigSel = SelectedDbcMessage.Message.vSignals[index];
                    if (sigSel.iLength > 0) {
                        List<uint> lstIndex = sigSel.GetBitIndex();
                        // For Intel order the new signal begins one bit past the last index
                        // GetBitIndex returns: if that list ends at 7, the start bit is 8.
                        if (sigSel.Order == (byte)DBC.Order.INTEL) {
                            sig.iStartBit = lstIndex.Last() + 1;
                        }
                        else {
                            // For the other order the start is normally the bit just below the
                            // first index, so 13 gives 12. When the first index is a multiple of
                            // 8, adding 15 gives bit 7 of the following byte: 8 gives 23 and 16
                            // gives 31.
                            if ((lstIndex.First() % 8) == 0) { //启示位在第一个，需要插入到下一个高字节的位置
                                sig.iStartBit = lstIndex.First() + 15;
                            }
                            else {
                                sig.iStartBit = lstIndex.First() - 1;
                            }
                        }
                        sig.Order = sigSel.Order;
                        sig.IsSigned = sigSel.IsSigned;
                    }

                    // The index is raised by one only when signals exist; in an empty message the
                    // new signal goes to position 0.
                    index = index + 1;
                }
                sig.Receiver = new List<string>() { DBC.DefVector };
                SelectedDbcMessage.Message.vSignals.Insert(index, sig);

                OnSelectedDbcMessageChanged();
                if (ListDbcSignal.Count > index) {
                    SelectedDbcSignal = ListDbcSignal[index];
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Mirrors MsgDeleteCmd on the focused message's signals. Because the rebuild creates new
        /// models, the model focused afterwards is the new one at the old position.
        /// </summary>
        public ICommand SigDeleteCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                if (MessageBoxEx.ShowQuestion(Resource.makeSureDelete, Resource.ask,
                                    null, MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                    return;
                }

                int index = ListDbcSignal.IndexOf(SelectedDbcSignal);

                foreach (DBCSignalModel item in SelectedDbcSignals) {
                    SelectedDbcMessage.Message.vSignals.Remove(item.Signal);
                }

                OnSelectedDbcMessageChanged();

                SelectedDbcSignal = null;
                if (ListDbcSignal.Count > index) {
                    SelectedDbcSignal = ListDbcSignal[index];
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Fills the buffer with clones whose Selected flag is cleared. The buffer is not tied to
        /// any message, so its signals can be pasted into a different message.
        /// </summary>
        public ICommand SigCopyCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                if (SelectedDbcSignals.Count == 0) {
                    return;
                }

                _listCopySig.Clear();

                foreach (DBCSignalModel item in SelectedDbcSignals) {
                    DBCSignal sig = item.Signal.Clone();
                    sig.Selected = false;
                    _listCopySig.Add(sig);
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        public ICommand SigPasteCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                SignalPaste(true);
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        public ICommand SigPasteNextLineCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                SignalPaste(false);
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Uses the same overwrite-or-append rule as MessagePaste, applied to
        /// SelectedDbcMessage.Message.vSignals. Example: 2 signals with the first selected and 3
        /// buffered; bCurrent replaces positions 0 and 1 and appends one, giving 3.
        /// </summary>
        private void SignalPaste(bool bCurrent = true) {
            try {
                if (SelectedDbcSignals.Count == 0 ||
                    _listCopySig.Count == 0) {
                    return;
                }

                int sIndex = ListDbcSignal.IndexOf(SelectedDbcSignals.First());
                if (!bCurrent) {
                    sIndex = ListDbcSignal.IndexOf(SelectedDbcSignals.Last()) + 1;
                }

                int eIndex = sIndex + _listCopySig.Count - 1;

                int cpIndex = 0;
                for (int i = sIndex; i <= eIndex; i++) {
                    if (SelectedDbcMessage.Message.vSignals.Count > i) {
                        SelectedDbcMessage.Message.vSignals[i] = _listCopySig[cpIndex].Clone();
                    }
                    else {
                        SelectedDbcMessage.Message.vSignals.Add(_listCopySig[cpIndex].Clone());
                    }
                    cpIndex++;
                }

                // 刷新右侧
                OnSelectedDbcMessageChanged();

                // After the rebuild SelectedDbcSignal is already null, and the pasted rows are
                // flagged through IsSelected on the new models.
                SelectedDbcSignal = null;
                for (int i = sIndex; i <= eIndex; i++) {
                    if (ListDbcSignal.Count > i) {
                        ListDbcSignal[i].IsSelected = true;
                    }
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Adds one receiver to each selected signal that lacks it: the first node's name, or
        /// DBC.DefVector when there are no nodes. Adding a node name also removes DBC.DefVector, so
        /// receivers {DefVector} with first node N become {N}. Each changed model is refreshed, and
        /// IsChanged is set only when at least one signal changed.
        /// </summary>
        public ICommand SigSetReceiverCmd => new RelayCommand(() => {
            try {
                bool bValue = false;
                string strName = DBC.DefVector;
                if (DbcEdit.Nodes != null && DbcEdit.Nodes.Count > 0) {
                    strName = DbcEdit.Nodes.First().Name;
                }
                foreach (DBCSignalModel model in SelectedDbcSignals) {
                    if (model.Signal.Receiver.FindIndex(p => {
                            return p.Equals(strName);
                        }) == -1) {
                        model.Signal.Receiver.Add(strName);

                        // vector不能和其他共存，若用softdic则类似逻辑
                        if (model.Signal.Receiver.Contains(DBC.DefVector) &&
                            !strName.Equals(DBC.DefVector)) {
                            model.Signal.Receiver.Remove(DBC.DefVector);
                        }

                        bValue = true;
                        model.Refresh();
                    }
                }

                if (bValue) {
                    IsChanged = true;
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Works like SigSetReceiverCmd but adds the node name passed as the command parameter.
        /// Here DBC.DefVector is removed whenever it is present after the add.
        /// </summary>
        public ICommand SigSetReceiverChildCmd => new RelayCommand<string>(strName => {
            try {
                bool bValue = false;

                foreach (DBCSignalModel model in SelectedDbcSignals) {
                    DBCSignal sig = model.Signal;

                    if (sig.Receiver.FindIndex(p => {
                            return p.Equals(strName);
                        }) == -1) {
                        sig.Receiver.Add(strName);

                        // vector不能和其他共存，若用softdic则类似逻辑
                        if (sig.Receiver.Contains(DBC.DefVector)) {
                            sig.Receiver.Remove(DBC.DefVector);
                        }

                        bValue = true;
                        model.Refresh();
                    }
                }

                if (bValue) {
                    IsChanged = true;
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Resets each selected signal's receivers to DBC.DefVector alone. A signal whose list is
        /// empty, or that holds only DBC.DefVector, is left untouched and does not count as a
        /// change.
        /// </summary>
        public ICommand SigDelReceiverCmd => new RelayCommand(() => {
            try {
                bool bValue = false;

                foreach (DBCSignalModel model in SelectedDbcSignals) {
                    DBCSignal sig = model.Signal;
                    if (sig.Receiver.Count > 0) {
                        if (!(sig.Receiver.Count == 1 &&
                                sig.Receiver[0].Equals(DBC.DefVector))) {
                            sig.Receiver.Clear(); //清空的话会有默认Vecotr，下面不会进行非法处理
                            sig.Receiver.Add(DBC.DefVector);

                            bValue = true;
                            model.Refresh();
                        }
                    }
                }

                if (bValue) {
                    IsChanged = true;
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Removes every signal of the focused message and rebuilds the signal side; with no
        /// message focused it does nothing.
        /// </summary>
        public ICommand SigClearCmd => new RelayCommand(() => {
            try {
                if (SelectedDbcMessage != null) {
                    SelectedDbcMessage.Message.vSignals.Clear();
                    OnSelectedDbcMessageChanged();
                    IsChanged = true;
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });
        #endregion

        #region Ecu 菜单响应
        /// <summary>
        /// Uses the same placement as MsgInsertUpCmd, for DbcEdit.Nodes. The new node gets an empty
        /// name, and ListTransmitter is not refilled.
        /// </summary>
        public ICommand EcuInsertUpCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                int index = 0;
                if (SelectedNetworkNode != null) {
                    index = ListNetworkNode.IndexOf(SelectedNetworkNode);
                }

                if (DbcEdit.Nodes.Count >= index) {
                    DbcEdit.Nodes.Insert(index, new NetworkNode(string.Empty));

                    ReOrderNetworkNodeList();

                    if (ListNetworkNode.Count > index) {
                        SelectedNetworkNode = ListNetworkNode[index];
                    }
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Inserts below the focused node, or at position 0 in an empty list, as MsgInsertDownCmd
        /// does for messages.
        /// </summary>
        public ICommand EcuInsertDownCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                int index = 0;
                if (SelectedNetworkNode != null) {
                    index = ListNetworkNode.IndexOf(SelectedNetworkNode);
                }

                if (DbcEdit.Nodes.Count == 0) {
                    index = 0;
                }
                else {
                    index = index + 1;
                }

                DbcEdit.Nodes.Insert(index, new NetworkNode(string.Empty));

                ReOrderNetworkNodeList();

                if (ListNetworkNode.Count > index) {
                    SelectedNetworkNode = ListNetworkNode[index];
                }

                IsChanged = true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Removes the nodes behind SelectedNetworkNodes and focuses the row that moves into the
        /// old slot. Signal receivers naming the removed nodes are not changed here;
        /// RefreshSigMenuEvent is raised afterwards.
        /// </summary>
        public ICommand EcuDeleteCmd => new RelayCommand(() => {
            try {
                if (!EnableEdit) {
                    return;
                }

                if (MessageBoxEx.ShowQuestion(Resource.makeSureDelete, Resource.ask,
                                    null, MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                    return;
                }

                int index = ListNetworkNode.IndexOf(SelectedNetworkNode);

                foreach (DBCNetworkNodeModel item in SelectedNetworkNodes) {
                    DbcEdit.Nodes.Remove(item.Node);
                }

                ReOrderNetworkNodeList();

                SelectedNetworkNode = null;
                if (ListNetworkNode.Count > index) {
                    SelectedNetworkNode = ListNetworkNode[index];
                }

                IsChanged = true;

                RefreshSigMenuEvent?.Invoke();
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });

        /// <summary>
        /// Empties DbcEdit.Nodes, rebuilds ListNetworkNode as a new empty collection through
        /// InitNetworkNodeList, and then raises RefreshSigMenuEvent.
        /// </summary>
        public ICommand EcuClearCmd => new RelayCommand(() => {
            try {
                DbcEdit.Nodes.Clear();
                InitNetworkNodeList();

                IsChanged = true;
                
                RefreshSigMenuEvent?.Invoke();
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        });
        #endregion

        /// <summary>
        /// Runs MsgSigEdit.CheckAllMsg, CheckEcu and CheckAllSignal in that order, stopping at the
        /// first one that returns non-blank text. That text is shown as an error and the result is
        /// false. True means all three returned null, empty or whitespace text. An exception is
        /// logged and also gives false.
        /// </summary>
        public bool OnOk() {
            try {
                string info = MsgSigEdit.CheckAllMsg(_dbcEdit);
                if (string.IsNullOrWhiteSpace(info)) {
                    info = MsgSigEdit.CheckEcu(_dbcEdit);
                }

                if (string.IsNullOrWhiteSpace(info)) {
                    info = MsgSigEdit.CheckAllSignal(_dbcEdit);
                }

                if (!string.IsNullOrWhiteSpace(info)) {
                    MessageBoxEx.ShowError(info, Resource.error, null);
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        #region 新增信号
        /// <summary>
        /// Handles SigLayOutViewModel.AddSignalEvent, attached in Init. The picked bits must pass
        /// MsgSigEdit.IsIntelMode or IsMotorolaMode for the given order, and that check also yields
        /// the start bit; bits that fail, or any other order, add nothing. The new signal gets
        /// DBC.DefVector as its receiver and is appended to the focused message. The signal side is
        /// then rebuilt and the last row focused.
        /// </summary>
        private void OnAddSiganal(List<int> listBit, DBC.Order order) {
            try {
                int iStartBit = 0;
                if (order == DBC.Order.INTEL) {
                    if (!MsgSigEdit.IsIntelMode(listBit, out iStartBit)) {
                        return;
                    }
                }
                else if (order == DBC.Order.MOTOROLA) {
                    if (!MsgSigEdit.IsMotorolaMode(listBit, out iStartBit)) {
                        return;
                    }
                }
                else {
                    return;
                }

                DBCSignal sig = new DBCSignal();

                sig.Order = (byte)order;
                sig.iStartBit = (uint)iStartBit;
                // The length is the number of bits picked, so 12 bits give an iLength of 12.
                sig.iLength = (uint)listBit.Count;
                sig.Receiver = new List<string>() { DBC.DefVector };

                // Appended at the end of vSignals, so after the rebuild it is
                // ListDbcSignal.Last().
                SelectedDbcMessage.Message.vSignals.Add(sig);

                OnSelectedDbcMessageChanged();
                if (ListDbcSignal.Count > 0) {
                    SelectedDbcSignal = ListDbcSignal.Last();
                }
            }
            catch (Exception ex) {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses a null-conditional call, so nothing happens while PropertyChanged has no
        /// subscribers.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
