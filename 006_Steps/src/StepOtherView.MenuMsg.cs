using System;
using System.Windows.Forms;
using Common;


namespace Steps
{
    public partial class StepOtherView : Form
    {
        // 菜单事件
        public delegate void MenuMsg(Object sender, MenuEvent e);
    }
}
