/*
 * Edits one custom variable in a popup window. The user enters a name, an expression, a default
 * value, a value type and a unit; on OK these are checked and packed into a VarCustom, which is
 * wrapped in a custom9 VarItem and left in _varItem after the window closes. The constructor
 * stores the window kind, which picks the button, title and description captions, and fills the
 * type and unit lists. Loaded clears _varItem and binds the window to itself. DicVarTypeItem feeds
 * both the duplicate-name check and the variable picker that opens when the expression box is
 * double-clicked.
 */
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using WpfCommon;
using WpfControl.Controls;
using WpfControl.Utils;
using Steps;
using System.Windows.Controls;
using Common;
using Common.Resource;
using static Steps.ViewGlobalPrt;
using static Common.VarItem;
using static Steps.VarWnd;

namespace WpfStep.View
{
    /// <summary>
    /// WinVarEdit9s.xaml 的交互逻辑
    /// </summary>

    [AddINotifyPropertyChangedInterface]
    public partial class WinVarEdit9s : WindowPopup
    {
        public WinStartType StartType { get; set; }

        public string VarName { get; set; } = "";

        public string DefaultValue { get; set; } = "";

        public string Description { get; set; } = "";

        public Common.ValueType.Type ValueType { get; set; }

        public Common.Unit.UnitIndex Unit { get; set; }

        public List<Common.ValueType.Type> ValueTypeList { get; set; }

        public List<Common.Unit.UnitIndex> UnitList { get; set; }

        /// <summary>
        /// The constructor sets this to false; when true, the duplicate-name check is skipped and
        /// the OK caption reads ok instead of add.
        /// </summary>
        public bool IsModifyCustomVar;

        /// <summary>
        /// Window kind, fixed in the constructor and read by every caption property.
        /// </summary>
        private Steps.VarWnd.Type _t;

        /// <summary>
        /// Known variables grouped by kind; while it stays empty no name counts as a duplicate and
        /// the picker gets no entries.
        /// </summary>
        public Dictionary<VarItem.Types, List<VarItem>> DicVarTypeItem = new Dictionary<VarItem.Types, List<VarItem>>();

        /// <summary>
        /// Only a custom window that is not modifying an existing variable shows add; every other
        /// case shows ok.
        /// </summary>
        public string BtnOkStr
        {
            get
            {
                if (_t == Steps.VarWnd.Type.Custom)
                {
                    if (!IsModifyCustomVar)
                    {
                        return Resource.add;
                    }
                    return Resource.ok;
                }
                return Resource.ok;
            }
        }
        public string TitleStr
        {
            get
            {
                if (_t == Steps.VarWnd.Type.Custom)
                {
                    return Resource.varCustom;
                }
                return Resource.varBuildIn;
            }
        }
        public string DesStr
        {
            get
            {
                if (_t == Steps.VarWnd.Type.Custom)
                {
                    return Resource.editExpression;
                }
                return Resource.variableDescriable;
            }
        }
        public bool IsBulidIn
        {
            get
            {
                return _t == Steps.VarWnd.Type.BuildIn;
            }
        }
        public WinVarEdit9s(Steps.VarWnd.Type t)
        {
            InitializeComponent();
            _t = t;
            IsModifyCustomVar = false;
            ValueTypeList = Common.ValueType.AllType;
            UnitList = VarCustom.AllUnit;
            this.Loaded += WinVarEdit9s_Loaded;
        }

        private void WinVarEdit9s_Loaded(object sender, RoutedEventArgs e)
        {
            // Clearing here means a result from an earlier showing is not reported; setting
            // DataContext on Loaded lets bindings see properties assigned after construction.
            _varItem = null;
            this.DataContext = this;
        }

        /// <summary>
        /// Stays null unless OK passes validation, so a null value after closing means the edit was
        /// cancelled or failed.
        /// </summary>
        public VarItem _varItem;
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            VarCustom varCustom = new VarCustom();
            // On a false result the window stays open so the user can correct the input.
            if (Save_CustomerVar(ref varCustom))
            {
                VarItem item = new VarItem(Types.custom9);
                item.SetVarCustom(varCustom);
                _varItem = item;
                System.Windows.Window window = System.Windows.Window.GetWindow(this);
                window.Close();
            }
        }

        private bool Save_CustomerVar(ref VarCustom varCustom)
        {
            try
            {
                string errMsg = "";
                string name = VarName;
                // Spaces are stripped before any check, so "a + 1" is validated and stored as
                // "a+1".
                string expr = Description.Replace(" ", "");

                if (name.Length <= 0)
                {
                    MessageBoxEx.ShowError(Resource.ValueNameErrorPleaseInputAgain, Resource.error, null);
                    return false;
                }

                // Rejects a name whose first character is any digit 0 to 9, e.g. "3x".
                for (int digit = 0; digit <= 9; digit++)
                {
                    if (name.StartsWith(digit.ToString()))
                    {
                        MessageBoxEx.ShowError(Resource.ValueNameErrorPleaseInputAgain, Resource.error, null);
                        return false;
                    }
                }

                // Flattens every group into one list for the duplicate-name scan.
                List<VarItem> allItems = new List<VarItem>();
                foreach (KeyValuePair<VarItem.Types, List<VarItem>> pair in DicVarTypeItem)
                {
                    if (pair.Value.Count > 0)
                    {
                        allItems.AddRange(pair.Value);
                    }
                }

                if (!IsModifyCustomVar)
                {
                    foreach (VarItem item in allItems)
                    {
                        if (item.Name == name)
                        {
                            MessageBoxEx.ShowError(Resource.ValueNameRepeatPleaseInputAgain, Resource.error, null);
                            return false;
                        }
                    }
                }

                Common.ValueType.Type dataType = ValueType;
                // Types at or below None return true without filling varCustom, so OK then wraps
                // an unfilled VarCustom.
                if (dataType <= Common.ValueType.Type.None)
                {
                    return true;
                }

                // For string types the expression is validated and then cut to the type's length,
                // e.g. a 20-character expression under Str16 keeps its first 16 characters.
                if (dataType == Common.ValueType.Type.Str16 || dataType == Common.ValueType.Type.Str32 || dataType == Common.ValueType.Type.Str64)
                {
                    // Here the prefixing changes expr itself, so the stored description is the
                    // prefixed form.
                    VarWnd.PreFixZeroToExpr(ref expr);
                    if (VarWnd.CheckVarSetValue(name, DicVarTypeItem, ref expr, ref errMsg))
                    {
                        int maxLength = 64;
                        if (dataType == Common.ValueType.Type.Str16)
                        {
                            maxLength = 16;
                        }
                        else if (dataType == Common.ValueType.Type.Str32)
                        {
                            maxLength = 32;
                        }
                        if (expr.Length >= maxLength)
                        {
                            expr = expr.Substring(0, maxLength);
                        }

                        varCustom.Description = expr;
                        varCustom.Unit = Unit;
                        ((VarBase)varCustom).VarID = 0;
                        varCustom.DefaultValue = ParseDefaultValue(DefaultValue);
                        ((VarBase)varCustom).DataType = dataType;
                        varCustom.Name = name;
                    }
                    else
                    {
                        MessageBoxEx.ShowError(Resource.ExpressionEditError + " " + errMsg, Resource.error, null);
                        return false;
                    }
                }
                else
                {
                    // Unlike the string branch, a copy is prefixed and checked while the
                    // unprefixed expression is stored.
                    string checkedExpr = expr;
                    VarWnd.PreFixZeroToExpr(ref checkedExpr);
                    if (!VarWnd.CheckVarSetValue(name, DicVarTypeItem, ref checkedExpr, ref errMsg))
                    {
                        MessageBoxEx.ShowError(Resource.ExpressionEditError + " " + errMsg, Resource.error, null);
                        return false;
                    }

                    varCustom.DefaultValue = ParseDefaultValue(DefaultValue);
                    varCustom.Unit = Unit;
                    ((VarBase)varCustom).DataType = dataType;
                    varCustom.Name = name;
                    varCustom.Description = expr;
                    // Returns false without showing a message, so the window simply stays open.
                    if (!VarWnd.CheckExprValid(varCustom))
                    {
                        return false;
                    }
                    ((VarBase)varCustom).VarID = 0;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into a false result, which keeps the window
                // open.
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Converts the text only when VarWnd.IsMinusNumber accepts it; any other text gives 0,
        /// e.g. "abc" yields 0.
        /// </summary>
        private static double ParseDefaultValue(string text)
        {
            double value = 0d;
            if (VarWnd.IsMinusNumber(text))
            {
                value = Convert.ToDouble(text);
            }
            return value;
        }

        private void TextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Opens the variable list over all variable kinds, sharing this window's variable
            // dictionary and start type.
            WinVarList9s varList = new WinVarList9s();
            varList.VarType = Step9VarType.ALL;
            varList.DicVarTypeItem = DicVarTypeItem;
            varList.StartType = StartType;
            if (varList.ShowDialog() == true)
            {
                // A positive auxiliary ID from the picker is copied onto the parameter; otherwise
                // the parameter keeps the one it was built with.
                VarParam param = new VarParam(varList.CurrVarItem, 0);
                if (varList.CurrAuxID > 0)
                {
                    param.AuxID = varList.CurrAuxID;
                }
                new ParamValueBase().SetValue(param);
                // The chosen variable's name is appended to the end of the expression, not
                // inserted at the caret.
                txtboxDes.AppendText(param.Name);
                // Moves the caret to the end so further typing continues after the inserted name.
                txtboxDes.SelectionStart = txtboxDes.Text.Length;
            }
        }
    }
}
