// Stand-in for Windows API Code Pack (Microsoft.WindowsAPICodePack.Shell): the open-file/folder dialog,
// shown through the WinForms FolderBrowserDialog (IsFolderPicker) or OpenFileDialog.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonOpenFileDialog : IDisposable
    {
        /// <summary>
        /// 选择文件夹而不是文件
        /// </summary>
        public bool IsFolderPicker { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultFileName { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// 选中的文件或文件夹
        /// </summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.Description = Title ?? "";
                    dlg.SelectedPath = string.IsNullOrEmpty(InitialDirectory) ? (DefaultFileName ?? "") : InitialDirectory;
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return CommonFileDialogResult.Cancel;
                    }
                    FileName = dlg.SelectedPath;
                    return CommonFileDialogResult.Ok;
                }
            }
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = Title ?? "";
                dlg.InitialDirectory = InitialDirectory ?? "";
                dlg.FileName = DefaultFileName ?? "";
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return CommonFileDialogResult.Cancel;
                }
                FileName = dlg.FileName;
                return CommonFileDialogResult.Ok;
            }
        }

        /// <summary>
        /// Does nothing in this stub, whereas the library's Dispose releases the native shell
        /// dialog object it holds.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
