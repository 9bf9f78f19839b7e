/*
 * Modeless window that lists adapter parameter errors by their descriptions. ShowErr refills the
 * list on every call. A newly created window is shown with the given owner; an existing one is
 * only brought to the front.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 外部适配器参数检查出的错误列表, 不模态显示, 改正后再检查时复用
    /// </summary>
    public class AdapterErrWnd : Form
    {
        private readonly ListBox _listBox = new ListBox { Dock = DockStyle.Fill };

        public AdapterErrWnd()
        {
            Text = Common.Resource.Resource.error;
            Width = 500;
            Height = 300;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_listBox);
        }

        /// <summary>
        /// bNew 为刚建的窗口时随 owner 显示, 否则只刷新内容并激活
        /// </summary>
        public void ShowErr(List<AdapterErr> listErr, IWin32Window owner, bool bNew)
        {
            // Clearing first makes each check replace the previous errors instead of adding to
            // them.
            _listBox.Items.Clear();
            foreach (AdapterErr err in listErr)
            {
                _listBox.Items.Add(err.Desc);
            }
            if (bNew)
                Show(owner);
            else
                Activate();
        }
    }
}
