// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Dialogs), which no registry serves:
// the open dialog with folder picking, shown through the WinForms dialogs.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonOpenFileDialog : IDisposable
    {
        public string InitialDirectory { get; set; }

        public bool IsFolderPicker { get; set; }

        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (var dlg = new FolderBrowserDialog { SelectedPath = InitialDirectory ?? string.Empty })
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return CommonFileDialogResult.Cancel;
                    FileName = dlg.SelectedPath;
                    return CommonFileDialogResult.Ok;
                }
            }
            using (var dlg = new OpenFileDialog { InitialDirectory = InitialDirectory ?? string.Empty })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return CommonFileDialogResult.Cancel;
                FileName = dlg.FileName;
                return CommonFileDialogResult.Ok;
            }
        }

        public void Dispose()
        {
        }
    }
}
