/*
 * Abstract base for binary-data view models, shared through INotifyPropertyChanged: it keeps a
 * Title that raises PropertyChanged only on a real change and leaves the New, Open, Save, Save As
 * and OK actions to subclasses. Subclasses can call a shared file-dialog helper that remembers the
 * last directory under a caller-chosen key.
 */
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
        /// The field target puts NonSerialized on the compiler-generated delegate field, so
        /// serializers that honor it skip the subscribers.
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
                // The comparison is ordinal and case-sensitive, so "a" to "A" raises the event,
                // while null to null does not.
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
        /// 打开/保存对话框从 BTS.ini 记下的目录(DefaultDir 下的 key)开始, 选定后记下新目录; 取消时为 null
        /// </summary>
        protected static string AskFileName(Microsoft.Win32.FileDialog dlg, string filter, string key)
        {
            dlg.Filter = filter;
            // If the stored value is missing, blank or no longer exists, the dialog keeps its own
            // starting directory.
            string strDefaultDir = Common.IniFile.ReadDocuments("BTS.ini", "DefaultDir", key, string.Empty, 1024);
            if (!string.IsNullOrWhiteSpace(strDefaultDir) && System.IO.Directory.Exists(strDefaultDir))
            {
                dlg.InitialDirectory = strDefaultDir;
            }
            if (dlg.ShowDialog() != true)
            {
                return null;
            }
            // Only the folder part is written back, under the same key, so the next call with that
            // key opens there.
            Common.IniFile.WriteDocuments("BTS.ini", "DefaultDir", key, System.IO.Path.GetDirectoryName(dlg.FileName));
            return dlg.FileName;
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The local copy keeps a handler removed on another thread from nulling the field
            // between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
