using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Network;

namespace WpfStep.ViewModel.NetComm
{
    public abstract class BinDataViewModelBase : INotifyPropertyChanged
    {
        private string title;

        /// <summary>
        /// The field target puts NonSerialized on the generated delegate field, so subscribers are
        /// not serialized with the view model.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected BinDataViewModelBase()
        {
        }

        public string Title
        {
            get => title;
            set
            {
                // Assigning equal text again, or null over null, raises no notification.
                if (string.Equals(title, value, StringComparison.Ordinal)) return;
                title = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Title)));
            }
        }

        public abstract void OnNew();
        public abstract void OnOpen();
        public abstract void OnSave();
        public abstract void OnSaveAs();
        public abstract bool OnOk();

        /// <summary>
        /// 文件对话框从 BTS.ini 记下的目录(DefaultDir 下的 key)开始
        /// </summary>
        protected static void SetDefaultDir(Microsoft.Win32.FileDialog dlg, string key)
        {
            string strDefaultDir = Common.IniFile.ReadDocuments("BTS.ini", "DefaultDir", key, string.Empty, 1024);
            if (!string.IsNullOrWhiteSpace(strDefaultDir) && System.IO.Directory.Exists(strDefaultDir))
            {
                dlg.InitialDirectory = strDefaultDir;
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
