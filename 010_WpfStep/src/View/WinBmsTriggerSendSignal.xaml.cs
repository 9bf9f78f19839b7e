/*
 * Popup that edits a list of signal-name/value rows for a triggered send. On Loaded it turns the
 * given BmsTriggerSendSignal into rows plus one empty row. The menu adds or deletes rows when
 * editing is allowed. OK drops rows with no signal chosen and rejects blank values or an empty
 * list. It then builds a new BmsTriggerSendSignal from the rows and stores it in BmsSendSignal for
 * the caller.
 */
using Common;
using Common.Resource;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using WpfControl.Controls;
using WpfControl.Utils;

namespace WpfStep.View
{
    /// <summary>
    /// 设置信号值并触发发送: 每行一个目标信号(ListGotoSignal 中的 DBC/SMBUS 信号)与其值
    /// </summary>
    public partial class WinBmsTriggerSendSignal : WindowPopup, INotifyPropertyChanged
    {
        /// <summary>
        /// 表格的一行
        /// </summary>
        public class SignalRow : INotifyPropertyChanged
        {
            /// <summary>
            /// Declared but never raised, so bindings see only the values present when a row is
            /// created or edited in the grid.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            public string SignalName { get; set; }
            public string Value { get; set; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copied into EditSrc of the object built on OK.
        /// </summary>
        public BmsTriggerSendSignal.SrcType EditType { get; set; }

        /// <summary>
        /// Names the signals that can be chosen in a row.
        /// </summary>
        public List<string> ListGotoSignal { get; set; } = new List<string>();

        public bool EnableEdit { get; set; } = true;

        public bool IsReadOnly => !EnableEdit;

        /// <summary>
        /// 打开前设置; 确定后为新建的参数
        /// </summary>
        public BmsTriggerSendSignal BmsSendSignal { get; set; }

        public ObservableCollection<SignalRow> Rows { get; set; } = new ObservableCollection<SignalRow>();

        public WinBmsTriggerSendSignal()
        {
            InitializeComponent();
            this.Loaded += Win_Loaded;
        }

        /// <summary>
        /// 已有的信号各占一行, 另加一个空行用于添加
        /// </summary>
        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            // Cleared first so that loading again does not duplicate rows.
            Rows.Clear();
            if (BmsSendSignal != null)
            {
                foreach (BmsSignalLimit item in BmsSendSignal.ListSignal)
                {
                    Rows.Add(new SignalRow { SignalName = item.SignalName, Value = item.Value });
                }
            }
            Rows.Add(new SignalRow());
            this.DataContext = this;
        }

        private void MenuItemAdd_Click(object sender, RoutedEventArgs e)
        {
            if (EnableEdit)
            {
                Rows.Add(new SignalRow());
            }
        }

        private void MenuItemDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!EnableEdit)
            {
                return;
            }
            // Copied to a list first, because removing rows changes SelectedItems during the loop.
            foreach (SignalRow row in dataGrid.SelectedItems.OfType<SignalRow>().ToList())
            {
                Rows.Remove(row);
            }
        }

        /// <summary>
        /// 没有选信号的行不保存; 选了信号而没有值的行与一个信号都没有时提示并留在窗口
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // In read-only mode, OK closes without building anything, and BmsSendSignal keeps what
            // the caller passed.
            if (!EnableEdit)
            {
                this.Close();
                return;
            }
            // Commits the cell being edited so its text is seen in the filter below.
            this.dataGrid.CommitEdit();
            List<SignalRow> rows = Rows.Where(r => !string.IsNullOrWhiteSpace(r.SignalName)).ToList();
            // Example: rows ("A","1"), ("",""), ("B"," ") give two named rows, and B's blank value
            // shows the error.
            if (rows.Count == 0 || rows.Any(r => string.IsNullOrWhiteSpace(r.Value)))
            {
                MessageBoxEx.ShowError(Resource.valueEmpty, Resource.error);
                return;
            }
            BmsTriggerSendSignal signal = new BmsTriggerSendSignal();
            signal.EditSrc = EditType;
            // Values are trimmed and names are stored as chosen.
            signal.ListSignal = rows.Select(r => new BmsSignalLimit { SignalName = r.SignalName, Value = r.Value.Trim() }).ToList();
            // A new object replaces the property, so the caller's original instance is not
            // modified.
            BmsSendSignal = signal;

            // DialogResult may only be set on a window shown with ShowDialog.
            if (WindowBase.IsModal((Window)this))
            {
                this.DialogResult = true;
            }
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
