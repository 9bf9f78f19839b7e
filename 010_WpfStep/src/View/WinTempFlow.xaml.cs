/*
 * Edits a temperature flow of up to MAX_ROWS rows in a data grid that binds to this window. On
 * load it fills the type choices, creates the blank row models and copies the leading items of
 * _tempFlow into them as display text. OK checks every row that holds any text, requires all eight
 * fields of such a row, parses them into a new TempFlow and replaces _tempFlow, which TempFloww
 * then returns; any failure keeps the dialog open and the old flow. The Value column header
 * follows the type of the row holding the current cell. TempFlowItemModel is one editable row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Common;
using Common.Resource;
using WpfCommon;
using WpfControl.Controls;
using WpfControl.Utils;
using ComboBox = System.Windows.Controls.ComboBox;

namespace WpfStep.View
{
    public partial class WinTempFlow : WindowPopup, INotifyPropertyChanged
    {
        public WinStartType StartType
        {
            get => _startType;
            set
            {
                if (_startType == value)
                {
                    return;
                }

                _startType = value;
                OnPropertyChanged(nameof(StartType));
            }
        }

        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                if (_isReadOnly == value)
                {
                    return;
                }

                _isReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }

        /// <summary>
        /// The flow shown on load and, after a successful OK, the flow built from the grid. Set it
        /// before the window loads; null leaves every row blank. OK replaces the field directly,
        /// bypassing this setter, so no change notification is raised then.
        /// </summary>
        public TempFlow TempFloww
        {
            get => _tempFlow;
            set {
                if (Equals(_tempFlow, value))
                {
                    return;
                }

                _tempFlow = value;
                OnPropertyChanged(nameof(TempFloww));
            }
        }

        /// <summary>
        /// Rows the grid shows; Loaded adds MAX_ROWS models to whatever the collection already
        /// holds.
        /// </summary>
        public ObservableCollection<TempFlowItemModel> ListTempFlow
        {
            get => _listTempFlow;
            set {
                if (Equals(ListTempFlow, value))
                {
                    return;
                }

                _listTempFlow = value;
                OnPropertyChanged(nameof(ListTempFlow));
            }
        }

        public TempFlowItemModel SelectedTempFlow
        {
            get => _selectedTempFlow;
            set {
                if (Equals(_selectedTempFlow, value))
                {
                    return;
                }

                _selectedTempFlow = value;
                OnPropertyChanged(nameof(SelectedTempFlow));
            }
        }

        /// <summary>
        /// Type texts offered for each row. This is a plain List that raises no item notifications,
        /// so Loaded fills it before setting DataContext.
        /// </summary>
        public List<string> TemplateFlowTypes
        {
            get => _templateFlowTypes;
            set {
                if (Equals(TemplateFlowTypes, value))
                {
                    return;
                }

                _templateFlowTypes = value;
                OnPropertyChanged(nameof(TemplateFlowTypes));
            }
        }

        private SysConfigParam _sysConfig = RuntimeData.SysConfig;
        private TempFlow _tempFlow = new TempFlow();
        private ObservableCollection<TempFlowItemModel> _listTempFlow = new ObservableCollection<TempFlowItemModel>();
        private List<string> _templateFlowTypes = new List<string>();
        private WinStartType _startType;
        private bool _isReadOnly;

        /// <summary>
        /// Rows in the grid. A flow with more items is cut on load, and OK writes back only the
        /// rows, so a five-item flow comes back with at most three items.
        /// </summary>
        private const int MAX_ROWS = 3;
        TempFlowItemModel _selectedTempFlow;

        public event PropertyChangedEventHandler PropertyChanged;

        public WinTempFlow()
        {
            InitializeComponent();
            Loaded += WinTempFlow_Loaded;
            MouseDown += WinTempFlow_MouseDown;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Commits any pending cell edit so the typed text reaches the row model before focus moves
        /// to txtFocus.
        /// </summary>
        private void WinTempFlow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            mainDataGrid.CommitEdit();
            Keyboard.ClearFocus();
            txtFocus.Focus();
        }

        private void WinTempFlow_Loaded(object sender, RoutedEventArgs e)
        {
            // These two texts are the only types offered; OK maps the chosen text back with
            // TextToType.
            TemplateFlowTypes.Add(TempFlowItem.Text(TempFlowItem.type.Incr));
            TemplateFlowTypes.Add(TempFlowItem.Text(TempFlowItem.type.Mantain));

            // Rows are created before copying so every row exists even when the flow is shorter or
            // null.
            for (int i = 0; i < MAX_ROWS; i++)
            {
                ListTempFlow.Add(new TempFlowItemModel() { Index = i + 1 });
            }
            if (_tempFlow != null)
            {
                // Math.Min bounds the copy by both limits: a flow with two items fills rows 1 and
                // 2 and leaves row 3 blank.
                for (int i = 0; i < Math.Min(MAX_ROWS, _tempFlow.ListItem.Count); i++)
                {
                    TempFlowItem item = _tempFlow.ListItem[i];
                    TempFlowItemModel tempFlow = ListTempFlow[i];
                    tempFlow.Index = i + 1;
                    // Temperatures are converted with the DegC unit index into display values; OK
                    // reverses this with ToBaseValue.
                    tempFlow.TempL = SystemUnit.ToDisplayValue(item.TempL, Unit.UnitIndex.DegC).ToString();
                    tempFlow.TempH = SystemUnit.ToDisplayValue(item.TempH, Unit.UnitIndex.DegC).ToString();
                    tempFlow.TempFlowTypeStr = TempFlowItem.Text(item.T);
                    tempFlow.Value = item.Value.ToString();
                    tempFlow.AuxID = item.AuxID.ToString();
                    tempFlow.DevID = item.DevID.ToString();
                    tempFlow.UnitID = item.UnitID.ToString();
                    tempFlow.ChlID = item.ChlID.ToString();
                }
            }
            // Set last so bindings first read the lists after they are filled.
            DataContext = this;
        }
        #region Event

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TempFlow tempFlow = new TempFlow();
                // A row with every field blank or whitespace is skipped, so blank rows add no
                // item; a row with any text must be complete.
                for (int i = 0; i < ListTempFlow.Count; i++)
                {
                    TempFlowItemModel itemModel = ListTempFlow[i];
                    if (!string.IsNullOrWhiteSpace(itemModel.TempH) ||
                        !string.IsNullOrWhiteSpace(itemModel.TempL) ||
                        !string.IsNullOrWhiteSpace(itemModel.TempFlowTypeStr) ||
                        !string.IsNullOrWhiteSpace(itemModel.Value) ||
                        !string.IsNullOrWhiteSpace(itemModel.AuxID) ||
                        !string.IsNullOrWhiteSpace(itemModel.DevID) ||
                        !string.IsNullOrWhiteSpace(itemModel.UnitID) ||
                        !string.IsNullOrWhiteSpace(itemModel.ChlID))
                    {
                        TempFlowItem flowItem = new TempFlowItem();
                        // Checks run in a fixed order and stop at the first gap, naming the
                        // one-based row and the column header. Example: row 2 holding only a Value
                        // reports row 2 and the TempL header, returns with the dialog open and
                        // leaves _tempFlow untouched.
                        if (string.IsNullOrWhiteSpace(itemModel.TempL))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.SectionEmpty,i+1, colTempL.Header), Resource.error);
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(itemModel.TempH))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.SectionEmpty, i + 1, colTempH.Header), Resource.error);
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(itemModel.TempFlowTypeStr))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.SectionEmpty, i + 1, colType.Header), Resource.error);
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(itemModel.Value))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.SectionEmpty, i + 1, colValue.Header), Resource.error);
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(itemModel.DevID))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.SectionEmpty, i + 1, colDevID.Header), Resource.error);
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(itemModel.UnitID))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.SectionEmpty, i + 1, colUnitID.Header), Resource.error);
                            return;
                        }
                        if (string.IsNullOrWhiteSpace(itemModel.ChlID))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.SectionEmpty, i + 1, colChlID.Header), Resource.error);
                            return;
                        }
                        // AuxID is checked last even though it is the fifth field tested for text
                        // above, so a row missing both DevID and AuxID reports DevID.
                        if (string.IsNullOrWhiteSpace(itemModel.AuxID))
                        {
                            MessageBoxEx.ShowError(string.Format(Resource2.SectionEmpty, i + 1, colAuxID.Header), Resource.error);
                            return;
                        }
                        // ToBaseValue turns the display text back into the stored value, the
                        // reverse of the conversion done on load; the result is narrowed to float.
                        flowItem.TempL = (float)SystemUnit.ToBaseValue(itemModel.TempL, Unit.UnitIndex.DegC);
                        flowItem.TempH = (float)SystemUnit.ToBaseValue(itemModel.TempH, Unit.UnitIndex.DegC);
                        flowItem.T = TempFlowItem.TextToType(itemModel.TempFlowTypeStr);
                        // float.Parse reads the text with the current culture and throws on text
                        // that is not a number, which the catch below reports.
                        flowItem.Value = float.Parse(itemModel.Value);
                        // Ids are bytes, so text that is not a number or lies outside 0 to 255
                        // throws here. The catch below logs and shows it, which leaves the dialog open.
                        flowItem.AuxID = byte.Parse(itemModel.AuxID);
                        flowItem.DevID = byte.Parse(itemModel.DevID);
                        flowItem.UnitID = byte.Parse(itemModel.UnitID);
                        flowItem.ChlID = byte.Parse(itemModel.ChlID);

                        tempFlow.ListItem.Add(flowItem);
                    }
                }
                // The new flow replaces the old only after every row has parsed, so a failure
                // anywhere leaves the previous flow in place.
                this._tempFlow = tempFlow;

                // WPF throws if DialogResult is set on a window not opened with ShowDialog; a
                // read-only or modeless window just closes with no result set.
                if (IsModal(this) && !IsReadOnly)
                {
                    DialogResult = true;
                }
                Close();
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log and only its message to the user; the
                // window is not closed.
                LogFile.LogErr(ex.ToString());
                MessageBoxEx.ShowError(ex.Message, Resource.error);
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void DataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // Moving to another cell can bring a row of a different type into focus, so the header
            // is rebuilt.
            RefreshValueHeader();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new type choice in the current row changes the unit, so the header is rebuilt.
            RefreshValueHeader();
        }

        /// <summary>
        /// Titles the Value column after the type of the row holding the current cell, since each
        /// type has its own unit. With no type chosen the header is just SetValue; otherwise the
        /// unit text from UnitStr is appended in parentheses.
        /// </summary>
        private void RefreshValueHeader()
        {
            try
            {
                // The cast yields null when there is no current cell or its item is not a row
                // model, and the header is then left as it is.
                TempFlowItemModel currentItem = mainDataGrid.CurrentCell.Item as TempFlowItemModel;
                if (currentItem == null)
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(currentItem.TempFlowTypeStr))
                {
                    colValue.Header = Resource.SetValue;
                }
                else
                {
                    var type = TempFlowItem.TextToType(currentItem.TempFlowTypeStr);
                    colValue.Header = Resource.SetValue + "(" + TempFlowItem.UnitStr(type) + ")";
                }
            }
            catch (Exception e)
            {
                // Errors from mapping the type text or its unit are only logged, leaving the
                // header unchanged.
                LogFile.LogErr(e.ToString());
            }
        }
        #endregion
    }

    /// <summary>
    /// One grid row. Every field is text so cells can be blank or half typed; parsing waits until
    /// OK, which turns a fully filled row into a TempFlowItem.
    /// </summary>
    public class TempFlowItemModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One-based row number set by Loaded.
        /// </summary>
        public int Index
        {
            get => _index;
            set
            {
                if (_index == value)
                {
                    return;
                }

                _index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        public string TempFlowTypeStr
        {
            get => _tempFlowTypeStr;
            set
            {
                // string.Equals compares ordinally and treats two nulls as equal, so only a real
                // change in text raises a notification.
                if (string.Equals(_tempFlowTypeStr, value))
                {
                    return;
                }

                _tempFlowTypeStr = value;
                OnPropertyChanged(nameof(TempFlowTypeStr));
            }
        }

        public string TempL
        {
            get => _tempL;
            set
            {
                if (string.Equals(_tempL, value))
                {
                    return;
                }

                _tempL = value;
                OnPropertyChanged(nameof(TempL));
            }
        }

        public string TempH
        {
            get => _tempH;
            set
            {
                if (string.Equals(_tempH, value))
                {
                    return;
                }

                _tempH = value;
                OnPropertyChanged(nameof(TempH));
            }
        }

        public string Value
        {
            get => _value;
            set
            {
                if (string.Equals(_value, value))
                {
                    return;
                }

                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        public string AuxID
        {
            get => _auxId;
            set
            {
                if (string.Equals(_auxId, value))
                {
                    return;
                }

                _auxId = value;
                OnPropertyChanged(nameof(AuxID));
            }
        }

        public string DevID
        {
            get => _devID;
            set
            {
                if (string.Equals(_devID, value))
                {
                    return;
                }

                _devID = value;
                OnPropertyChanged(nameof(DevID));
            }
        }

        public string UnitID
        {
            get => _unitID;
            set
            {
                if (string.Equals(_unitID, value))
                {
                    return;
                }

                _unitID = value;
                OnPropertyChanged(nameof(UnitID));
            }
        }

        public string ChlID
        {
            get => _chlID;
            set
            {
                if (string.Equals(_chlID, value))
                {
                    return;
                }

                _chlID = value;
                OnPropertyChanged(nameof(ChlID));
            }
        }

        private int _index;
        private string _tempL;
        private string _tempH;
        private string _tempFlowTypeStr;
        private string _value;
        private string _auxId;
        private string _devID;
        private string _unitID;
        private string _chlID;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
