/*
 * Abstract base for an editor page over one xml file. Derived pages supply FilePath and the clear,
 * load and save steps; this class runs New, Open, Save and Save As around them. Before New or Open
 * it offers to save unsaved changes. The title is kept as the prefix, the path and a trailing *
 * while edits are unsaved. Derived pages must call OnEdit after every change so the dirty state
 * and title follow.
 */
using System;
using System.Windows;
using Common;
using Common.Resource;
using Microsoft.Win32;
using WpfControl.Utils;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// 一个 xml 文件(bin 数据、SMBUS 寄存器表)的编辑页: 新建、打开、保存、另存为, 标题带路径与未保存的 *
    /// </summary>
    public abstract class BinFileViewModel : BinDataViewModelBase
    {
        /// <summary>
        /// These fields hold the title prefix, the key passed to AskFileName for both dialogs, and
        /// the question shown before unsaved edits would be dropped.
        /// </summary>
        private readonly string _titlePrefix;
        private readonly string _fileKey;
        private readonly string _changedAsk;
        /// <summary>
        /// 文件未保存的改动
        /// </summary>
        private bool _isDirty;

        protected BinFileViewModel(string titlePrefix, string fileKey, string changedAsk)
        {
            _titlePrefix = titlePrefix;
            _fileKey = fileKey;
            _changedAsk = changedAsk;
        }

        public bool EnableEdit { get; set; } = true;
        /// <summary>
        /// 页里的数据被改过(新建、打开也算)
        /// </summary>
        public bool IsChanged { get; set; }
        /// <summary>
        /// Receives the rebuilt title each time it changes.
        /// </summary>
        public Action<string> RefreshTitleEvent;

        protected abstract string FilePath { get; set; }
        /// <summary>
        /// 清成新文件
        /// </summary>
        protected abstract void NewFile();
        /// <summary>
        /// 读文件, 失败时自己提示并返回 false
        /// </summary>
        protected abstract bool LoadFile(string fileName);
        /// <summary>
        /// 检查后写到 FilePath
        /// </summary>
        protected abstract bool SaveToFile();

        protected void OnEdit()
        {
            _isDirty = true;
            IsChanged = true;
            RefreshTitle();
        }

        protected void RefreshTitle()
        {
            // For example, prefix "Bin", path "a.xml" and unsaved edits give "Bin  a.xml*", with
            // two spaces. With an empty path, only the prefix and any * remain.
            Title = $"{_titlePrefix}  {FilePath}" + (_isDirty ? "*" : "");
            RefreshTitleEvent?.Invoke(Title);
        }

        public override void OnNew()
        {
            if (!CheckSave())
            {
                return;
            }
            // The path is cleared before NewFile, so the title shows no path and the first save
            // asks for a file.
            FilePath = string.Empty;
            NewFile();
            Loaded();
        }

        public override void OnOpen()
        {
            if (!CheckSave())
            {
                return;
            }
            string fileName = AskFileName(new OpenFileDialog(), "*.xml|*.xml", _fileKey);
            // A cancelled dialog (null) or a failed load keeps the current path and dirty flag.
            if (fileName != null && LoadFile(fileName))
            {
                FilePath = fileName;
                Loaded();
            }
        }

        private void Loaded()
        {
            // After New or Open nothing is unsaved, but IsChanged is still set to true.
            _isDirty = false;
            IsChanged = true;
            RefreshTitle();
        }

        public override void OnSave()
        {
            SaveFile(false);
        }

        public override void OnSaveAs()
        {
            SaveFile(true);
        }

        /// <summary>
        /// 保存; bSaveAs、没有路径或文件已不在时先选文件
        /// </summary>
        protected bool SaveFile(bool bSaveAs)
        {
            try
            {
                // A file chosen earlier but deleted since then is also asked for again.
                if (bSaveAs || string.IsNullOrWhiteSpace(FilePath) || !System.IO.File.Exists(FilePath))
                {
                    string fileName = AskFileName(new SaveFileDialog { Title = Resource.save }, "*.xml|*.xml", _fileKey);
                    if (fileName == null)
                    {
                        return false;
                    }
                    FilePath = fileName;
                }
                if (!SaveToFile())
                {
                    return false;
                }
                // The * is removed only after SaveToFile succeeds. A cancelled dialog, a failed
                // check or an exception keeps it.
                _isDirty = false;
                RefreshTitle();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as a failed save, so callers only see false.
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        private bool CheckSave()
        {
            // Returns true, meaning go ahead, when nothing is unsaved or the user answers anything
            // but Yes, which drops the edits. On Yes, the go-ahead depends on the save, so
            // cancelling its file dialog also stops New or Open.
            if (!_isDirty || MessageBoxEx.ShowQuestion(_changedAsk, Resource.ask) != MessageBoxResult.Yes)
            {
                return true;
            }
            return SaveFile(false);
        }
    }
}
