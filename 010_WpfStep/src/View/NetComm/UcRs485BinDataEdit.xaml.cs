/*
 * Code-behind for a user control that edits RS-485 binary data in two grids; most grid handlers
 * are empty, and only a committed edit of the send grid's data-type column notifies the view
 * model.
 */
using System.Windows;
using System.Windows.Controls;

using WpfStep.ViewModel.NetComm;


namespace WpfStep.View.NetComm {
    /// <summary>
    /// UcRs485BinDataEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UcRs485BinDataEdit : UserControl {

        #region 构造函数

		public UcRs485BinDataEdit() {
			InitializeComponent();
		}

		#endregion


		#region 列表相关-发送数据列表

        private void dataGridSend_SelectionChanged(object sender, SelectionChangedEventArgs e) {

		}

		#endregion


		#region 列表相关-子报文DataGrid列表编辑处理

		private void dataGridAdd_BeginningEdit(object sender, DataGridBeginningEditEventArgs e) {

		}

		private void dataGridAdd_SelectionChanged(object sender, SelectionChangedEventArgs e) {

		}

		#endregion


		private void dataGridSend_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e) {
		    if (this.DataContext is UcRs485BinDataEditViewModel vm)
		    {
		        if (e.Column == colDataType && e.EditAction == DataGridEditAction.Commit)
		        {
		            // CellEditEnding runs before the edited value reaches the bound item, so the
		            // call is queued on the dispatcher to run after the commit.
		            this.Dispatcher.BeginInvoke(new System.Action(() => vm.OnSelectBinMsgModelChanged()));
		        }
		    }
		}
	}
}
