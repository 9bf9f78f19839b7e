/*
 * Sidebar popup that, on each activation, brings the parameter-setting window held in its
 * DataContext to the front; a null or other DataContext is ignored.
 */
using System;
using System.Windows;

namespace WpfStep.View.FlowChart
{
	/// <summary>
	/// WinFlowStepParamSetSidebar.xaml 的交互逻辑
	/// </summary>
	public partial class WinFlowStepParamSetSidebar : WpfControl.Controls.WindowPopup
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public WinFlowStepParamSetSidebar()
		{
			InitializeComponent();
			// Runs on every activation, not just the first.
			Activated += WinFlowStepParamSetSidebar_Activated;
		}

		/// <summary>
		/// 窗口激活事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WinFlowStepParamSetSidebar_Activated(object sender, EventArgs e)
		{
			if (DataContext != null)
			{
				if (DataContext is WinFlowStepParamSet)
				{
					WinFlowStepParamSet win = DataContext as WinFlowStepParamSet;
					if (win != null)
					{
						// Toggling Topmost on then off raises the window in z-order without
						// leaving it pinned above other windows.
						win.Topmost = true;
						win.Topmost = false;
					}
				}
				else if (DataContext is WinFlowStepParamSet9s)
				{
					WinFlowStepParamSet9s win = DataContext as WinFlowStepParamSet9s;
					if (win != null)
					{
						win.Topmost = true;
						win.Topmost = false;
					}
				}
			}
		}
	}
}
