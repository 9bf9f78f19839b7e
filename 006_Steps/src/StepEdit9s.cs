/*
 * A form that holds one Step9 object and lists its steps in a read-only grid, one row per step
 * with the step ID and the step type text. SetStep is the only path that replaces the held object,
 * and every such change rebuilds the grid through RefreshGrid. _filePath links the object to a
 * file: LoadStep sets it only when loading succeeds, NewStep clears it, and SaveStep asks for a
 * file whenever it is empty or a save-as is requested.
 */
using System;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 9 系列设备的工步编辑窗口：持有一个 9 系列工步文件，新建、打开、保存与另存
    /// </summary>
    public class StepEdit9s : Form
    {
        /// <summary>
        /// Never null. It starts as an empty Step9, and SetStep replaces a null argument with a new
        /// one.
        /// </summary>
        private Step9 _step = new Step9();
        /// <summary>
        /// An empty path means the step is not yet tied to a file, so the next SaveStep opens a
        /// save dialog instead of writing.
        /// </summary>
        private string _filePath = string.Empty;
        private readonly DataGridView dataGridViewStep = new DataGridView();

        /// <summary>
        /// Copied into Creator by NewStep.
        /// </summary>
        public string UserName { get; set; } = string.Empty;
        public float CurrRange { get; set; }
        public int VoltRange { get; set; }
        /// <summary>
        /// Passed to XmlStep9.SaveStep on every save.
        /// </summary>
        public string ClientVersion { get; set; } = string.Empty;

        public StepEdit9s()
        {
            dataGridViewStep.Dock = DockStyle.Fill;
            dataGridViewStep.ReadOnly = true;
            dataGridViewStep.AllowUserToAddRows = false;
            // RefreshGrid fills rows in the same order as these columns: step ID first, then type
            // text.
            dataGridViewStep.Columns.Add("colStepID", Common.Resource.Resource.stepID);
            dataGridViewStep.Columns.Add("colStepType", Common.Resource.Resource.step);
            Controls.Add(dataGridViewStep);
            FormClosing += StepEdit9s_FormClosing;
        }

        public Step9 GetStep()
        {
            // This returns the held object itself. Changes a caller makes to it do not show in the
            // grid until SetStep or ResetConfig runs.
            return _step;
        }

        public void SetStep(Step9 step)
        {
            // A null argument gives an empty step, so GetStep and RefreshGrid always have a list
            // to read.
            _step = step ?? new Step9();
            RefreshGrid();
        }

        public void NewStep()
        {
            // Clearing the path first makes the next SaveStep ask for a file, so the new step
            // cannot overwrite the previously loaded one.
            _filePath = string.Empty;
            SetStep(new Step9 { Creator = UserName });
        }

        /// <summary>
        /// 换了设备配置后重新开始：清空工步
        /// </summary>
        public void ResetConfig()
        {
            // The list is cleared in place, so a Step9 obtained earlier through GetStep is emptied
            // as well. The file path is kept, so a later SaveStep overwrites the same file.
            _step.ListStep.Clear();
            RefreshGrid();
        }

        public void LoadStep()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Both .xmlx and .xml can be opened, but the save dialog offers only .xmlx.
                dlg.Filter = "Step|*.xmlx;*.xml";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                XmlStep9 xml = new XmlStep9();
                Step9 step = xml.LoadFile(dlg.FileName);
                // On a failed load the current step and path stay as they were, and only
                // XmlStep9's ErrCode is shown.
                if (step != null)
                {
                    _filePath = dlg.FileName;
                    SetStep(step);
                }
                else
                {
                    MessageBox.Show(xml.ErrCode, Common.Resource.Resource.error);
                }
            }
        }

        /// <summary>
        /// 保存到打开的文件；还没有文件或 bSaveAs 时先选文件
        /// </summary>
        public bool SaveStep(bool bSaveAs)
        {
            // A whitespace-only path counts as having no file. Example: after NewStep,
            // SaveStep(false) still shows the dialog.
            if (bSaveAs || string.IsNullOrWhiteSpace(_filePath))
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = "Step|*.xmlx";
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                    // The path is stored before writing, so it points at the chosen file even if
                    // the write below returns false.
                    _filePath = dlg.FileName;
                }
            }
            // False comes both from a cancelled dialog and from a failed write, so a caller cannot
            // tell the two apart from the result.
            return new XmlStep9().SaveStep(_filePath, _step, ClientVersion);
        }

        public bool SaveAsStep()
        {
            return SaveStep(true);
        }

        public void dataGridViewStepLoseFouse()
        {
            // Commits any pending cell edit before the selection is cleared.
            dataGridViewStep.EndEdit();
            dataGridViewStep.ClearSelection();
        }

        public void StepEdit9s_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close so that no edit is left uncommitted and no selection is kept.
            dataGridViewStepLoseFouse();
        }

        private void RefreshGrid()
        {
            // The grid is rebuilt from scratch each time, so rows always match ListStep one to one
            // and in the same order.
            dataGridViewStep.Rows.Clear();
            foreach (StepItem9 item in _step.ListStep)
            {
                dataGridViewStep.Rows.Add(item.StepID, StepType.Text(item.StepTypee));
            }
        }
    }
}
