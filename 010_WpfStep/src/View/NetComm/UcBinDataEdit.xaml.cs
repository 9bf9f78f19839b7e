/*
 * Code-behind for a user control with two data grids and a hex text box. It pushes grid selections
 * and per-edit choice lists into the UcBinDataEditViewModel held in DataContext, and reformats
 * typed text in place. Each handler casts DataContext itself and skips the view model when the
 * cast yields null. The selection handlers replace the view model's lists on each change, the edit
 * handler rebuilds the length choices just before a length cell opens, and the text handler
 * rewrites the text and moves the caret after each change.
 */
using System;
using System.Windows.Controls;
using Common;
using WpfStep.ViewModel.NetComm;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// UcBinDataEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UcBinDataEdit : UserControl
    {
        public UcBinDataEdit()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 修改单元格前事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件对象</param>
        private void dataGridAdd_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            UcBinDataEditViewModel viewModel = this.DataContext as UcBinDataEditViewModel;

            // Only the length column gets a rebuilt list; edits in other columns leave AddLenList
            // untouched.
            if (e.Column == colAddLen)
            {
                WpfCommon.Models.NetComm.DataAddModel addModel = this.dataGridAdd.SelectedItem as WpfCommon.Models.NetComm.DataAddModel;
                if (addModel != null)
                {
                    var lenVal = addModel.Len;
                    // Lengths run from 1 up to DataAddIndexMax, reduced by the start byte so that
                    // start plus length stays within DataAddIndexMax.
                    int lenMin = 1, lenMax = WpfCommon.Models.NetComm.DataAddModel.DataAddIndexMax;
                    if (!string.IsNullOrWhiteSpace(addModel.StartByte))
                    {
                        // If StartByte is not a valid byte, TryParse leaves start at 0 and the
                        // full range stays. For example, StartByte "3" gives lengths 1 to
                        // DataAddIndexMax - 3. When start is at least DataAddIndexMax, the list
                        // ends up empty.
                        Byte.TryParse(addModel.StartByte, out var start);
                        lenMax = WpfCommon.Models.NetComm.DataAddModel.DataAddIndexMax - start;
                    }
                    var lenList = new System.Collections.Generic.List<string>();
                    for (int i = lenMin; i <= lenMax; i++)
                    {
                        lenList.Add(i.ToString());
                    }
                    if (viewModel != null)
                    {
                        viewModel.AddLenList = new System.Collections.Generic.List<string>(lenList);
                    }
                }
            }
        }

        /// <summary>
        /// 发送数据选择改变
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        private void dataGridSend_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = this.DataContext as UcBinDataEditViewModel;
            if (viewModel != null)
            {
                var templist = new System.Collections.Generic.List<WpfCommon.Models.NetComm.BinMsgModel>();
                // Items that are not BinMsgModel become null entries through the as cast. A new
                // list is built each time, so the view model gets a fresh reference rather than
                // the live SelectedItems collection.
                foreach (var item in this.dataGridSend.SelectedItems)
                {
                    templist.Add(item as WpfCommon.Models.NetComm.BinMsgModel);
                }
                viewModel.SelectBinMsgModels = templist;
            }
        }

        /// <summary>
        /// 数据增加选择改变
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        private void dataGridAdd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = this.DataContext as UcBinDataEditViewModel;
            if (viewModel != null)
            {
                var templist = new System.Collections.Generic.List<WpfCommon.Models.NetComm.DataAddModel>();
                // Same pattern as the send grid, applied to DataAddModel rows.
                foreach (var item in this.dataGridAdd.SelectedItems)
                {
                    templist.Add(item as WpfCommon.Models.NetComm.DataAddModel);
                }
                viewModel.SelectDataAddModels = templist;
            }
        }

        /// <summary>
        /// 文本变化
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        private void TextBoxData_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                var txtData = sender as TextBox;
                if (txtData == null)
                    return;

                var cursor = txtData.SelectionStart;
                //要放到当前光标位置
                string curLeft = DBCMessage.GetHexEmptyHexStr(txtData.Text.Substring(0, cursor));
                string curRight = txtData.Text.Substring(cursor);
                string cur = DBCMessage.GetHexEmptyHexStr(txtData.Text);

                // 使光标位置正确
                cursor = curLeft.Length;
                // Worked case: if the formatted left part is 4 characters and text remains to the
                // right, the caret goes to 6. At position 0, or with nothing to its right, the
                // caret stays at the formatted length.
                if (cursor > 0 && cursor % 2 == 0 && !string.IsNullOrWhiteSpace(curRight))
                    cursor = cursor + 2;
                // When the formatted text differs from the current text, this assignment raises
                // TextChanged again, so the handler runs once more on its own output.
                txtData.Text = cur;
                txtData.SelectionStart = cursor;
            }
            catch (Exception ex)
            {
                // Failures are only logged, so an error here does not propagate out of the event
                // handler.
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
