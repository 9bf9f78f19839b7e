/*
 * Edits one of two kinds of assignment in a dialog. With IsSetView set, it edits an online
 * assignment of a global name (UserN), taken either from another global or from a formula.
 * Otherwise it edits a step formula and its name. The constructor fills two variable grids from
 * Common.Expression.DefaultValue. The focus handlers record which text box was used last, so
 * double-clicking a grid row writes that row's ValueName into that field. Button_Click validates
 * the active path and compiles any formula through ExpressionFile.Complit. It closes with
 * DialogResult true only if every check passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System ;
using System.Collections.Generic ;
using System.Linq ;
using Common;
using Common.Resource;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using WpfControl.Controls;
using WpfControl.Utils;

namespace WpfStep.View
{
    /// <summary>
    /// WinExpressionSetting.xaml 的交互逻辑
    /// </summary>
	public partial class WinExpressionSetting : WindowPopup, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public bool IsSetView { get; set; } = false ;

		public bool IsSetByGlobal { get; set; } = false ;

		/// <summary>
		/// 用户自定义全局变量
		/// </summary>
		public bool IsSetUserN { get; set; } = false ;

		/// <summary>
		/// 赋值为全局变量
		/// </summary>
		public bool IsSetGlobalVar { get; set; } = false ;

		/// <summary>
		/// 选择公式名
		/// </summary>
		public bool IsSetExpressionName { get; set; } = false ;

		/// <summary>
		/// 公式编辑
		/// </summary>
		public bool IsSetExpression { get; set; } = false ;

		/// <summary>
		/// 自定义全局变量Name
		/// </summary>
		public string UserN { get; set; }

		public string BeSetGlobalVar { get; set; }

		/// <summary>
		/// 赋值为公式的名称
		/// </summary>
		public string ExpressionName { get; set; }

		/// <summary>
		/// 公式
		/// </summary>
		public string Expression { get; set; }

		/// <summary>
		/// 编译结果
		/// </summary>
		public string CompileMsg { get; set; }

		/// <summary>
		/// Holds one row for every entry of Common.Expression.DefaultValue, numbered from 1 in that
		/// order.
		/// </summary>
		public List<VarItemModel> ExpressionList { get; set; }

		/// <summary>
		/// Holds only the DefaultValue entries whose enum value is at or above ValueType.UserN.
		/// </summary>
		public List<VarItemModel> UserNList { get; set; }

		public VarItemModel SelectedItem { get; set; }
		#region constructor
		public WinExpressionSetting()
		{
			InitializeComponent();

            // The lambda captures this counter, so rows get 1-based Index values in sequence;
            // ToList runs the lambda once per item.
            int index = 1 ;
            ExpressionList = Common.Expression.DefaultValue.Select((item) =>
            {
                VarItemModel varItem = new VarItemModel();
                varItem.Index = index++;
                varItem.ValueType = item;
                varItem.ValueName = Common.Expression.Key(item);
                varItem.Description = GetDescription(item);
                return varItem;
            }).ToList();

            // The counter is reset so the filtered list also starts at 1, independent of
            // ExpressionList numbering.
            index = 1;
            UserNList = Common.Expression.DefaultValue.Where(item => ((int)item) >= (int)Common.Expression.ValueType.UserN).Select((item) =>
            {
                VarItemModel varItem = new VarItemModel();
                varItem.Index = index++;
                varItem.ValueType = item;
                varItem.ValueName = Common.Expression.Key(item);
                varItem.Description = GetDescription(item);
                return varItem;
            }).ToList();

            this.DataContext = this ;
		}
		#endregion constructor

		#region

		/// <summary>
		/// Builds a row description from the keyword's text, with its unit in parentheses appended
		/// when the keyword has a unit other than None.
		/// </summary>
		private string GetDescription(Common.Expression.ValueType vType)
		{
			Common.Unit.UnitIndex unitIndex = Common.Expression.Unit(vType);//获取关键字相关的单位

			if (unitIndex != Common.Unit.UnitIndex.None)
				return $"{ Common.Expression.Text(vType) }({ Common.Unit.GetUnit(unitIndex) })";
			else
				return Common.Expression.Text(vType);
		}
		#endregion

		#region functions clicked
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// IsSetView chooses between the global-assignment validation and the step-formula
			// validation; both end at the same close below.
			if (IsSetView)
			{
				//在线 整体变量赋值 界面

				#region UserN
				if (string.IsNullOrWhiteSpace(UserN))
				{
					MessageBoxEx.Show(Common.Resource.Resource.globalNameEmpty, Common.Resource.Resource.tip);
					txb_UserN.Focus();
					return;
				}

				if (IsSetByGlobal)
				{
					if (string.IsNullOrWhiteSpace(BeSetGlobalVar))
					{
						MessageBoxEx.Show(Common.Resource.Resource.globalNameSetEmpty, Common.Resource.Resource.tip);
						txb_BeSetGlobalVar.Focus();
						return;
					}
				}
				else
				{
					if (string.IsNullOrWhiteSpace(ExpressionName))
					{
						MessageBoxEx.Show(Common.Resource.Resource.expressionNameEmpty, Common.Resource.Resource.tip);
						txb_ExpressionName.Focus();
						return;
					}
				}

				// The target name must map into one of three inclusive writable ranges:
				// UserN..G_UserN, TMP0..TMP19 or W0..W49.
				Common.Expression.ValueType vType = Common.Expression.KeyToType(UserN);
				if (!((vType >= Common.Expression.ValueType.UserN && vType <= Common.Expression.ValueType.G_UserN) || (vType >= Common.Expression.ValueType.TMP0 && vType <= Common.Expression.ValueType.TMP19) || (vType >= Common.Expression.ValueType.W0 && vType <= Common.Expression.ValueType.W49)))
				{
					MessageBoxEx.Show(Common.Resource.Resource.unableGlobalName, Common.Resource.Resource.tip);
					txb_UserN.Focus();
					return;
				}
				#endregion UserN

				#region int ... for(i...)
				// A plain number typed as the source is read as a row Index in ExpressionList and
				// replaced by that row's ValueName, so "3" becomes the third row's name; a number
				// with no matching row stays as typed.
				if (IsSetByGlobal && int.TryParse(BeSetGlobalVar, out int result))
				{
					VarItemModel model = ExpressionList.Where(item => (item.Index == result)).FirstOrDefault();
					if (model != null)
						BeSetGlobalVar = model.ValueName;
				}
				#endregion int ... for(i...)

				#region  SetByGlobal
				if (IsSetByGlobal)
				{
					Common.Expression.ValueType vType2 = Common.Expression.KeyToType(BeSetGlobalVar);
					// Because && binds tighter than ||, the source is rejected when it is at or
					// above MesSucRate, or falls in any of the three writable ranges.
					if (vType2 >= Common.Expression.ValueType.MesSucRate || vType2 >= Common.Expression.ValueType.UserN && vType2 <= Common.Expression.ValueType.G_UserN || (vType2 >= Common.Expression.ValueType.TMP0 && vType2 <= Common.Expression.ValueType.TMP19) || (vType2 >= Common.Expression.ValueType.W0 && vType2 <= Common.Expression.ValueType.W49))
					{
						MessageBoxEx.Show(Common.Resource.Resource.unableGlobalName, Common.Resource.Resource.tip);
						txb_BeSetGlobalVar.Focus();
						return;
					}
				}
				#endregion

				#region Expression
				else
				{
					if (string.IsNullOrWhiteSpace(Expression))
					{
						MessageBoxEx.Show(Common.Resource.Resource.expressionEmpty, Common.Resource.Resource.tip);
						txb_Expression.Focus();
						return;
					}

					string errMsg = string.Empty;
					// A null buffer keeps the dialog open; the compiler's message is copied to
					// CompileMsg either way, and the bytes are used only for this check.
					byte[] buffer = ExpressionFile.Complit(Expression, ref errMsg);
					this.CompileMsg = errMsg;
					if (buffer == null)
					{
						return;
					}
				}
				#endregion Expression
			}
			else
			{
				//步骤信息设置相关

				//公式名称
				if (string.IsNullOrWhiteSpace(ExpressionName))
				{
					MessageBoxEx.Show(Common.Resource.Resource.expressionNameEmpty, Common.Resource.Resource.tip);
					txb_ExpressionName.Focus();
					return;
				}

				//公式
				if (string.IsNullOrWhiteSpace(Expression))
				{
					MessageBoxEx.Show(Common.Resource.Resource.expressionEmpty, Common.Resource.Resource.tip);
					txb_Expression.Focus();
					return;
				}

				string errMsg = string.Empty;
				byte[] buffer = ExpressionFile.Complit(Expression, ref errMsg);
				this.CompileMsg = errMsg;
				if (buffer == null)
				{
					return;
				}
			}

			// This line is reached only after the active path's checks and compilation have
			// passed.
			DialogResult = true;
			Close();
		}

		#region  获取焦点
		/// <summary>
		/// Each focus handler sets exactly one of the four flags, recording the last-focused field
		/// as the target for a grid double-click.
		/// </summary>
		private void Txb_UserN_GotFocus(object sender, RoutedEventArgs e)
		{
			IsSetUserN = true;
			IsSetGlobalVar = false;
			IsSetExpressionName = false;
			IsSetExpression = false;
		}


		private void TextBox_Expression_GotFocus(object sender, RoutedEventArgs e)
		{
			IsSetUserN = false;
			IsSetGlobalVar = false;
			IsSetExpressionName = false;
			IsSetExpression = true;
		}

		private void TextBox_Global_GotFocus(object sender, RoutedEventArgs e)
		{
			IsSetUserN = false;
			IsSetGlobalVar = true;
			IsSetExpressionName = false;
			IsSetExpression = false;
		}

		private void TextBox_ExpressionName_GotFocus(object sender, RoutedEventArgs e)
		{
			IsSetUserN = false;
			IsSetGlobalVar = false;
			IsSetExpressionName = true;
			IsSetExpression = false;
		}

		#endregion 获取焦点

		/// <summary>
		/// Double-click replaces the name fields with the selected row's name, but appends it to
		/// the formula and returns focus to the formula box for further typing.
		/// </summary>
		private void DataGird_Var_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (SelectedItem == null)
				return;

			if (IsSetUserN)
			{
				UserN = SelectedItem.ValueName;
			}
			else if (IsSetGlobalVar)
			{
				BeSetGlobalVar = SelectedItem.ValueName;
			}
			else if (IsSetExpressionName)
			{
				ExpressionName = SelectedItem.ValueName;
			}
			else if (IsSetExpression)
			{
				Expression += SelectedItem.ValueName;//编辑框
				txb_Expression.Focus();
			}
		}
		#endregion

	}

	/// <summary>
	/// 数据项
	/// </summary>
	public class VarItemModel
	{
		/// <summary>
		/// This is the 1-based position within the row's own list, and it is what the numeric
		/// lookup in Button_Click matches against.
		/// </summary>
		public int Index { get; set; }

		public Common.Expression.ValueType ValueType { get; set; }

		public string ValueName { get; set; }

		public string Description { get; set; }
	}

}
