/*
 * Lets the user pick a report export type and two auxiliary-channel options, seeded from
 * properties the caller sets before showing the dialog and written back to those properties only
 * by OK, and only when editing is allowed. Load copies the properties onto the controls, locks out
 * some types for ExcelFile sources, and disables every choice when editing is off. Each type radio
 * button's CheckedChanged calls SetAuxVisible, which shows or hides the two check boxes and
 * resizes the window. Choosing the custom type opens a companion ExportCustom window docked to
 * this dialog's top-right corner; it edits a clone of CustomReport and is disposed when this
 * dialog closes.
 */
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Common;
using CommonCtrl;
using static Common.BackupParam;
using static Common.SystemDA;
using static Common.SystemSet;

namespace Steps
{
    /// <summary>
    /// Wraps a CustomReportParam.ChlInfo so that list-style controls, which call ToString for
    /// display text, show the value through CustomReportParam.Text.
    /// </summary>
    internal class ChlInfoCell
    {
        private CustomReportParam.ChlInfo _t;
        public CustomReportParam.ChlInfo T
        {
            get
            {
                return _t;
            }

            set
            {
                _t = value;
            }
        }

        public override string ToString()
        {
            // The display text is computed from the stored value on every call, so assigning T
            // changes what a control shows the next time it repaints.
            return CustomReportParam.Text(_t);
        }
    }

    /// <summary>
    /// 报表输出设置窗口。
    /// </summary>
    public partial class ExportSet : FormEx
    {
        private bool _enableEdit = true;  // 导出设置是否可编辑。查看历史数据时，设置无意义。
        /// <summary>
        /// Unless the caller sets ExportTypee, Load checks the custom radio button, which opens the
        /// companion window as soon as the dialog loads.
        /// </summary>
        private ExportType _exportType = ExportType.CustomReport;   // 导出类型，常规、分层或者自定义。
        private bool _exportAux = true;                             // 是否导出辅助通道数据。
        private bool _exportMainAuxMerge = true;                    // 是否合并主辅通道数据。
        /// <summary>
        /// An ExcelFile value makes Load disable the layer, huacheng, simulation and cycle types,
        /// and selects the mode passed to the companion window's SetTxtMode.
        /// </summary>
        private FileType _fileType = FileType.BTSFile;              // BTS数据文件类型。为了处理BSA的分层报表。
        /// <summary>
        /// Created lazily by ShowCustomWnd, hidden rather than disposed when another type is
        /// chosen, and disposed and cleared in FormClosing.
        /// </summary>
        private ExportCustom _customWnd;                            // 自定义输出设置。
        /// <summary>
        /// Init runs in the constructor; OK replaces this object with a clone of the companion
        /// window's copy, so Cancel leaves it unchanged.
        /// </summary>
        private CustomReportParam _customReport = new CustomReportParam();  // 用户自定义报表。
        /// <summary>
        /// This and _is9s are copied to the companion window only when it is created, so later
        /// changes do not reach an existing window.
        /// </summary>
        private StartMode _startMode;   // 启动模式
        private bool _is9s;             // 9S电芯

        /// <summary>
        /// 是否可编辑。
        /// </summary>
        public bool EnableEdit
        {
            get { return _enableEdit; }
            set { _enableEdit = value; }
        }

        /// <summary>
        /// 导出类型。
        /// </summary>
        public ExportType ExportTypee
        {
            get { return _exportType; }
            set { _exportType = value; }
        }

        /// <summary>
        /// 是否导出辅助通道数据。
        /// </summary>
        public bool ExportAux
        {
            get { return _exportAux; }
            set { _exportAux = value; }
        }

        /// <summary>
        /// 合并主辅通道数据。
        /// </summary>
        public bool ExportMainAuxMerge
        {
            get { return _exportMainAuxMerge; }
            set { _exportMainAuxMerge = value; }
        }
        
        /// <summary>
        /// BTS数据文件类型。为了处理BSA的分层报表。
        /// </summary>
        public FileType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        /// <summary>
        /// 自定义报表属性。
        /// </summary>
        public CustomReportParam CustomReport
        {
            get { return _customReport; }
            set { _customReport = value; }
        }

        public StartMode StartMode
        {
            get { return _startMode; }
            set { _startMode = value; }
        }

        public bool Is9s
        {
            get { return _is9s; }
            set { _is9s = value; }
        }

        /// <summary>
        /// 构造。
        /// </summary>
        public ExportSet()
        {
            // Must run before RefreshLanguage, which writes the texts of controls that
            // InitializeComponent creates.
            this.InitializeComponent();

            // 设置窗口图标。
            this.Icon = ProgramImage.Icon;
            this.Image = ProgramImage.Image;

            // 自定义报表要初始化。
            _customReport.Init();

            // Overwrites the designer texts with resource strings; the caption, the title label
            // and the settings group box all use the same exportSet string.
            RefreshLanguage();
        }

        private void RefreshLanguage()
        {
            this.Text = Common.Resource.Resource.exportSet;

            this.lblTitle.Text = Common.Resource.Resource.exportSet;
            this.groupBoxExoprtType.Text = Common.Resource.Resource.exportType;
            this.rbExportLayer.Text = Common.Resource.Resource.layerRpt;
            this.rbExportHuacheng.Text = Common.Resource.Resource.exportForm;
            this.rbExportGeneral.Text = Common.Resource.Resource.exportGeneral;
            this.rbExportSim.Text = Common.Resource.Resource.exportSim;
            this.rbExportCustom.Text = Common.Resource.Resource.customRpt;
            this.rbExportCycle.Text = Common.Resource.Resource.cycleReport;
            this.groupBoxExportFile.Text = Common.Resource.Resource.exportSet;
            this.checkBoxAux.Text = Common.Resource.Resource.exportAuxData;
            this.checkBoxMainAuxMerge.Text = Common.Resource.Resource.mainAuxMerge;
            this.btnOK.Text = Common.Resource.Resource.ok;
            this.btnCancel.Text = Common.Resource.Resource.cancel;
        }

        /// <summary>
        /// 窗口加载事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportSet_Load(object sender, EventArgs e)
        {
            // 导出辅助通道数据。
            checkBoxAux.Checked = ExportAux;

            // 合并主辅数据。
            checkBoxMainAuxMerge.Checked = ExportMainAuxMerge;

            // Excel文件不支持分层报表、化成报表、工况模拟报表和循环报表。
            if (FileType == FileType.ExcelFile)
            {
                rbExportLayer.Enabled = false;
                rbExportHuacheng.Enabled = false;
                rbExportSim.Enabled = false;
                rbExportCycle.Enabled = false;

                // Because the property itself is rewritten, a caller that passed a layer,
                // huacheng, simulation or cycle type for an ExcelFile source sees CustomReport
                // afterwards even if the dialog is cancelled.
                if (ExportTypee != ExportType.CustomReport && ExportTypee != ExportType.CommonReport)
                {
                    ExportTypee = ExportType.CustomReport;
                }
            }

            // 报表类型。
            switch (ExportTypee)
            {
                // Checking a button raises CheckedChanged on it and on the designer-checked layer
                // button, so SetAuxVisible runs here. For LayerReport the layer button is already
                // checked, no event fires, and the designer layout, which already shows both check
                // boxes, stays.
                case ExportType.CustomReport:
                    rbExportCustom.Checked = true;
                    break;
                case ExportType.CommonReport:
                    rbExportGeneral.Checked = true;
                    break;
                case ExportType.LayerReport:
                    rbExportLayer.Checked = true;
                    break;
                case ExportType.HuaChengReport:
                    rbExportHuacheng.Checked = true;
                    break;
                case ExportType.SimReport:
                    rbExportSim.Checked = true;
                    break;
                case ExportType.CycleReport:
                    rbExportCycle.Checked = true;                    
                    break;
                default:
                    break;
            }

            // 不可以编辑。
            if (!_enableEdit)
            {
                // Only the choices are locked; OK still works but skips saving and just closes.
                rbExportCustom.Enabled = false;
                rbExportGeneral.Enabled = false;
                rbExportLayer.Enabled = false;
                rbExportHuacheng.Enabled = false;
                rbExportSim.Enabled = false;
                rbExportCycle.Enabled = false;
                checkBoxAux.Enabled = false;
                checkBoxMainAuxMerge.Enabled = false;
            }
        }

        /// <summary>
        /// 窗口关闭中事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_customWnd != null)
            {
                // The companion window is disposed only after its EnableDispose flag is set, then
                // the field is cleared so nothing refers to the disposed window.
                _customWnd.EnableDispose = true;
                _customWnd.Dispose();
                _customWnd = null;
            }
        }

        /// <summary>
        /// 常规报表。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbExportGeneral_CheckedChanged(object sender, EventArgs e)
        {
            SetAuxVisible();
        }

        /// <summary>
        /// 分层报表。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbExportLayer_CheckedChanged(object sender, EventArgs e)
        {
            SetAuxVisible();
        }

        /// <summary>
        /// 化成报表。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbExportHuacheng_CheckedChanged(object sender, EventArgs e)
        {
            SetAuxVisible();
        }

        /// <summary>
        /// 自定义报表。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbExportCustom_CheckedChanged(object sender, EventArgs e)
        {
            SetAuxVisible();

            // On uncheck the companion window is only hidden, so its edits survive and checking
            // custom again re-shows the same instance.
            if (rbExportCustom.Checked)
            {
                ShowCustomWnd();
                SetAuxVisible();
            }
            else
            {
                if (_customWnd != null) _customWnd.Visible = false;
            }
        }
        
        /// <summary>
        /// 自定义报表事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbExportCustom_Click(object sender, EventArgs e)
        {
            // Clicking an already checked custom button raises no CheckedChanged, so this handler
            // reopens or activates the window and re-docks it. On a first click it runs after
            // CheckedChanged, finds the window visible, and only activates it.
            if (rbExportCustom.Checked)
            {
                ShowCustomWnd();

                UpdataChildrenPos();
            }
        }

        /// <summary>
        /// 工况模拟报表。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbExportSim_CheckedChanged(object sender, EventArgs e)
        {
            SetAuxVisible();
        }

        /// <summary>
        /// 循环报表。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbExportCycle_CheckedChanged(object sender, EventArgs e)
        {
            SetAuxVisible();
        }

        /// <summary>
        /// 根据导出类型设置辅通道控件可见性。
        /// </summary>
        private void SetAuxVisible()
        {
            // Aux is visible for layer and general, merge for layer and custom. Example: custom
            // hides aux, shows merge and moves merge to aux's spot at (19, 26). Huacheng,
            // simulation and cycle hide both, shrink the group box to zero and set the height to
            // 200; every other case sets 268.
            try
            {
                // 辅通道。
                if (rbExportLayer.Checked           // 分层报表。
                    || rbExportGeneral.Checked      // 常规报表。
                    )
                {
                    checkBoxAux.Visible = true;
                }
                else
                {
                    checkBoxAux.Visible = false;
                }


                // 合并。
                if (rbExportLayer.Checked           // 分层报表。
                    || rbExportCustom.Checked       // 自定义报表。
                    )
                {
                    checkBoxMainAuxMerge.Visible = true;
                }
                else
                {
                    checkBoxMainAuxMerge.Visible = false;
                }


                // 可见性不一样，自动换行。
                if (checkBoxMainAuxMerge.Visible && !checkBoxAux.Visible)
                {
                    checkBoxMainAuxMerge.Location = checkBoxAux.Location;
                }
                else
                {
                    // Restores the designer position so merge returns beside aux when both are
                    // visible again.
                    checkBoxMainAuxMerge.Location = new Point(186, 26);
                }
                

                if (!checkBoxMainAuxMerge.Visible && !checkBoxAux.Visible)
                {
                    groupBoxExportFile.Size = new System.Drawing.Size(0, 0);
                    this.Height = 200;
                }
                else
                {
                    groupBoxExportFile.Size = new System.Drawing.Size(377, 54);
                    this.Height = 268;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the layout can be left partly updated.
                LogFile.LogErr(String.Format("SetAuxVisible {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 显示自定义导出窗口。在初始化时一方面相应导出类型单选框的事件，另一方面关闭后又自动打开。造成报错，加多一个过滤条件。
        /// </summary>
        private void ShowCustomWnd()
        {
            if (_customWnd == null)
            {
                // The window opens at this dialog's right edge and edits a clone, so CustomReport
                // changes only when OK copies the result back.
                _customWnd = new ExportCustom(new Point(this.Right, this.Top), CustomReport.Clone(), null);
                _customWnd.EnableEdit = _enableEdit;
                _customWnd.StartMode = _startMode;
                _customWnd.Is9s = _is9s;

                // An ExcelFile source passes ExportFileType.Txt and every other file type passes
                // ExportFileType.Excel.
                if (FileType == FileType.ExcelFile)
                {
                    _customWnd.SetTxtMode(ExportFileType.Txt);
                }
                else
                {
                    _customWnd.SetTxtMode(ExportFileType.Excel);
                }
            }

            if (!_customWnd.Visible)
            {
                // Passing this makes the dialog the owner of the companion window.
                _customWnd.Show(this);
            }
            else
            {
                _customWnd.Activate();
            }
        }

        /// <summary>
        /// 更新子窗口位置。
        /// </summary>
        private void UpdataChildrenPos()
        {
            if (_customWnd != null)
            {
                // Called on every Move and on custom clicks so the companion window stays docked
                // to the dialog's top-right corner.
                _customWnd.MovingFormPos(new Point(this.Right, this.Top));
            }
        }

        /// <summary>
        /// 窗口移动事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportSet_Move(object sender, EventArgs e)
        {
            UpdataChildrenPos();
        }
        
        /// <summary>
        /// 确定按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // 可以编辑。
            if (_enableEdit)
            {
                // 设置导出类型。
                if (rbExportCustom.Checked)
                {
                    // The radio buttons share one group box, so at most one is checked; if none
                    // is, the final branch falls back to LayerReport.
                    ExportTypee = ExportType.CustomReport;
                }
                else if (rbExportGeneral.Checked)
                {
                    ExportTypee = ExportType.CommonReport;
                }
                else if (rbExportLayer.Checked)
                {
                    ExportTypee = ExportType.LayerReport;
                }
                else if (rbExportHuacheng.Checked)
                {
                    ExportTypee = ExportType.HuaChengReport;
                }
                else if (rbExportSim.Checked)
                {
                    ExportTypee = ExportType.SimReport;
                }
                else if (rbExportCycle.Checked)
                {
                    ExportTypee = ExportType.CycleReport;
                }
                else
                {
                    ExportTypee = ExportType.LayerReport;
                }


                // Hidden check boxes keep their Checked state, and both values are stored whether
                // or not they are visible.
                ExportAux = checkBoxAux.Checked;
                ExportMainAuxMerge = checkBoxMainAuxMerge.Checked;


                // 自定义报表导出。
                if (_customWnd != null)
                {
                    // SaveConfig runs first so the window's latest edits are in its CustomReport
                    // before the clone is taken; if the window was never opened, CustomReport
                    // keeps its previous value.
                    _customWnd.SaveConfig();
                    CustomReport = _customWnd.CustomReport.Clone();
                }

                // Set only when editing is allowed, so a read-only dialog closes with a result
                // other than OK.
                this.DialogResult = DialogResult.OK;
            }

            this.Close();
        }

        /// <summary>
        /// 取消按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves every property untouched; FormClosing still disposes the companion window,
            // discarding its edits.
            this.Close();
        }
    }
}
