/*
 * Holds one shared PropertyChangedEventArgs per bindable property of the step editor's view model,
 * so a change notification reuses a prebuilt instance instead of allocating a new one each time.
 * Each instance carries only a property name string. WPF bindings match that string against the
 * property name, so the text must equal the property's name exactly, including case. The static
 * initializer builds every instance once, on first access to the class, and they never change
 * afterwards.
 */
using System.ComponentModel;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 工步编辑器属性变更通知的参数, 每个属性一个
    /// </summary>
    internal static class fj
    {
        /// <summary>
        /// Each field name repeats its string, but only the string reaches the binding. A typo in
        /// it still compiles and leaves the bound value stale. The fields are kept in ordinal order
        /// of the property name, uppercase before lowercase, which is why DBCEditCmd precedes
        /// DbcIfSetClickCmd. Keep new entries in that order so duplicates are easy to spot.
        /// </summary>
        public static readonly PropertyChangedEventArgs AddDbcIfStepItemCmd = new PropertyChangedEventArgs("AddDbcIfStepItemCmd");
        public static readonly PropertyChangedEventArgs AddExistedStepFileCmd = new PropertyChangedEventArgs("AddExistedStepFileCmd");
        public static readonly PropertyChangedEventArgs AddIfStepItemCmd = new PropertyChangedEventArgs("AddIfStepItemCmd");
        public static readonly PropertyChangedEventArgs AddNewStepItemCmd = new PropertyChangedEventArgs("AddNewStepItemCmd");
        public static readonly PropertyChangedEventArgs AddSmbusIfStepItemCmd = new PropertyChangedEventArgs("AddSmbusIfStepItemCmd");
        public static readonly PropertyChangedEventArgs AttributeStepItemEnable = new PropertyChangedEventArgs("AttributeStepItemEnable");
        public static readonly PropertyChangedEventArgs CellEditEndingCmd = new PropertyChangedEventArgs("CellEditEndingCmd");
        public static readonly PropertyChangedEventArgs CopyStepItemEnabled = new PropertyChangedEventArgs("CopyStepItemEnabled");
        public static readonly PropertyChangedEventArgs CopyStepItems = new PropertyChangedEventArgs("CopyStepItems");
        public static readonly PropertyChangedEventArgs CreateStepCmd = new PropertyChangedEventArgs("CreateStepCmd");
        public static readonly PropertyChangedEventArgs CreateStepFileCmd = new PropertyChangedEventArgs("CreateStepFileCmd");
        /// <summary>
        /// The capitals in ID are part of the match. A notification spelled CurrStepId would not
        /// refresh bindings to CurrStepID.
        /// </summary>
        public static readonly PropertyChangedEventArgs CurrStepID = new PropertyChangedEventArgs("CurrStepID");
        public static readonly PropertyChangedEventArgs DBCEditCmd = new PropertyChangedEventArgs("DBCEditCmd");
        public static readonly PropertyChangedEventArgs DbcIfSetClickCmd = new PropertyChangedEventArgs("DbcIfSetClickCmd");
        public static readonly PropertyChangedEventArgs DeleteAllStepRecordEnabled = new PropertyChangedEventArgs("DeleteAllStepRecordEnabled");
        public static readonly PropertyChangedEventArgs DeleteStepItemEnabled = new PropertyChangedEventArgs("DeleteStepItemEnabled");
        public static readonly PropertyChangedEventArgs ExpressionClickCmd = new PropertyChangedEventArgs("ExpressionClickCmd");
        public static readonly PropertyChangedEventArgs IfExpressionClickCmd = new PropertyChangedEventArgs("IfExpressionClickCmd");
        public static readonly PropertyChangedEventArgs IfStepItemEnabled = new PropertyChangedEventArgs("IfStepItemEnabled");
        public static readonly PropertyChangedEventArgs InsertMenuItemCmd = new PropertyChangedEventArgs("InsertMenuItemCmd");
        public static readonly PropertyChangedEventArgs IsShowDetail = new PropertyChangedEventArgs("IsShowDetail");
        public static readonly PropertyChangedEventArgs IsVisibleMenuSetCustomVar = new PropertyChangedEventArgs("IsVisibleMenuSetCustomVar");
        public static readonly PropertyChangedEventArgs MenuItemCmd = new PropertyChangedEventArgs("MenuItemCmd");
        public static readonly PropertyChangedEventArgs MenuSetCustomVarHeader = new PropertyChangedEventArgs("MenuSetCustomVarHeader");
        public static readonly PropertyChangedEventArgs OpenStepCmd = new PropertyChangedEventArgs("OpenStepCmd");
        public static readonly PropertyChangedEventArgs OtherParamClickCmd = new PropertyChangedEventArgs("OtherParamClickCmd");
        public static readonly PropertyChangedEventArgs PasteStepFileCmd = new PropertyChangedEventArgs("PasteStepFileCmd");
        public static readonly PropertyChangedEventArgs PasteStepItemEnabled = new PropertyChangedEventArgs("PasteStepItemEnabled");
        public static readonly PropertyChangedEventArgs SaveAsStepCmd = new PropertyChangedEventArgs("SaveAsStepCmd");
        public static readonly PropertyChangedEventArgs SaveStepCmd = new PropertyChangedEventArgs("SaveStepCmd");
        public static readonly PropertyChangedEventArgs SelectAllSameStepStepItemEnabled = new PropertyChangedEventArgs("SelectAllSameStepStepItemEnabled");
        public static readonly PropertyChangedEventArgs SelectedStepItem = new PropertyChangedEventArgs("SelectedStepItem");
        public static readonly PropertyChangedEventArgs ShowDbcSetCustomVarCmd = new PropertyChangedEventArgs("ShowDbcSetCustomVarCmd");
        public static readonly PropertyChangedEventArgs SmbusEditCmd = new PropertyChangedEventArgs("SmbusEditCmd");
        public static readonly PropertyChangedEventArgs SmbusIfSetClickCmd = new PropertyChangedEventArgs("SmbusIfSetClickCmd");
        /// <summary>
        /// Replacing the object behind this property needs this notification, because bindings
        /// otherwise keep showing the old object.
        /// </summary>
        public static readonly PropertyChangedEventArgs StepItemList = new PropertyChangedEventArgs("StepItemList");
        public static readonly PropertyChangedEventArgs StepPanelContextMenuOpeningCmd = new PropertyChangedEventArgs("StepPanelContextMenuOpeningCmd");
        public static readonly PropertyChangedEventArgs StepParamClickCmd = new PropertyChangedEventArgs("StepParamClickCmd");
        public static readonly PropertyChangedEventArgs StepTypeChangedCmd = new PropertyChangedEventArgs("StepTypeChangedCmd");
        /// <summary>
        /// Unlike its neighbours, this name starts with a lowercase letter, and the string must
        /// stay lowercase to match the property. Ordinal sorting puts it after every uppercase
        /// name, hence its place at the end.
        /// </summary>
        public static readonly PropertyChangedEventArgs isReadOnly = new PropertyChangedEventArgs("isReadOnly");
    }
}
