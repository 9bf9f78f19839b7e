/*
 * Shows a popup whose bindings resolve against the window itself, exposing StartType and
 * IsReadOnly with change notification. A mouse press anywhere moves keyboard focus to txtFocus. OK
 * closes the window and reports DialogResult true only when shown modally and not read-only;
 * Cancel closes without setting it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using WpfCommon;
using WpfControl.Controls;

namespace WpfStep.View
{
    public partial class WinPopupTemplate : WindowPopup, INotifyPropertyChanged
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

        private SysConfigParam _sysConfig = RuntimeData.SysConfig;
        private WinStartType _startType;
        private bool _isReadOnly;

        public event PropertyChangedEventHandler PropertyChanged;

        public WinPopupTemplate()
        {
            InitializeComponent();
            MouseDown += Win_MouseDown;
            Loaded += Win_Loaded;
        }


        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            // Setting the context on Loaded, after InitializeComponent has built the controls,
            // makes their bindings read this window's properties.
            DataContext = this;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        #region Event
        private void Win_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clearing focus first takes it away from whatever control is being edited before
            // txtFocus receives it.
            Keyboard.ClearFocus();
            txtFocus.Focus();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // WPF throws if DialogResult is set on a window not opened with ShowDialog, hence the
            // modal check.
            if (IsModal(this) && !IsReadOnly)
            {
                DialogResult = true;
            }
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion
    }
}
