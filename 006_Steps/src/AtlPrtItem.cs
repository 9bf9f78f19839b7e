/*
 * Form page for a step's ATL protection, shown borderless inside other parameter windows. SetPrt
 * stores the protection to edit, Init enables the page only when editing is allowed, and GetPrt
 * copies the Atl value into the given object and always returns true.
 */
using System;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 工步的 ATL 保护编辑页（嵌在其他参数窗口里）
    /// </summary>
    public class AtlPrtItem : Form
    {
        private readonly StepType.type _stepType;
        private readonly bool _enableEdit;
        private StepAtlPrt _prt = new StepAtlPrt();

        public bool HasSafe { get; set; }
        public bool HasSafe2 { get; set; }
        public bool HasSafeGroup { get; set; }

        public AtlPrtItem(StepType.type stepType, bool enableEdit, bool singleStep, object owner)
        {
            _stepType = stepType;
            _enableEdit = enableEdit;
            FormBorderStyle = FormBorderStyle.None;
        }

        public void Init(SystemSet.StartMode startMode, bool bGlobal, SystemSet.AdvancedType advancedType)
        {
            Enabled = _enableEdit;
        }

        public void SetPrt(StepAtlPrt prt)
        {
            // Null becomes an empty StepAtlPrt, so GetPrt never reads through null.
            _prt = prt ?? new StepAtlPrt();
        }

        /// <summary>
        /// 取出编辑的保护
        /// </summary>
        public bool GetPrt(StepAtlPrt prt)
        {
            prt.Atl = _prt.Atl;
            return true;
        }
    }
}
