using Common;
using System;
using System.Windows;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 9系工步编辑器: 其余分部中调用而未写出的成员
    /// </summary>
    public partial class WinStepEditer9sViewModel
    {
        /// <summary>
        /// 9系工步没有子工步, 不打开子工步编辑器, subStep 不变
        /// </summary>
        public System.Windows.Forms.DialogResult OnSubStep(ref Step subStep, int nCurrStepID)
        {
            return System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// 工步引用的文件下载完后重新显示工步
        /// </summary>
        public void RefreshDisplayStep(object step)
        {
            Application.Current?.Dispatcher.Invoke(new Action(() => LoadStep(step as Step9)));
        }
    }
}
