using System.Windows.Forms;
using Common;

namespace CommonCtrl
{
    /// <summary>
    /// 启动模式选项: 选中时表示启动模式 T
    /// </summary>
    public class CheckBoxStartMode : RadioButton
    {
        public SystemSet.StartMode T { get; set; }
    }
}
