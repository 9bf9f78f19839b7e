/*
 * Code-behind for a WPF unit-configuration panel. The constructor fills the unit-set combo box
 * with three localized label/value pairs. When the user picks another set, the selection handler
 * asks the WinConfigPlatformViewModel in the DataContext to read that set's settings.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Common;
using Common.Resource;

namespace JalraVel.Views.UcConfigs
{
    /// <summary>
    /// UcUnitConfig.xaml 的交互逻辑
    /// </summary>
    public partial class UcUnitConfig : UserControl
    {
        public UcUnitConfig()
        {
            InitializeComponent();
            // The list is built once here, so the choices and their order are fixed; offering
            // another unit set means adding a pair here.
            unitSetCombo.ItemsSource = new List<KeyValuePair<string, Unit.UnitIndex>>()
            {
                new KeyValuePair<string, Unit.UnitIndex>(Resource.cfgUnitSetDefault, Unit.UnitIndex.Default),
                new KeyValuePair<string, Unit.UnitIndex>(Resource.cfgUnitSetPackData, Unit.UnitIndex.PackData),
                new KeyValuePair<string, Unit.UnitIndex>(Resource.cfgUnitSetUnitPower, Unit.UnitIndex.UnitPower),
            };
        }

        /// <summary>
        /// 换一套单位时读出这套单位的设置
        /// </summary>
        private void UnitSetCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 只响应用户的选择, 初始化时绑定引起的变化不重新读取
            if (e.AddedItems.Count > 0 && (unitSetCombo.IsDropDownOpen || unitSetCombo.IsKeyboardFocusWithin) && DataContext is ViewModels.WinConfigPlatformViewModel vm)
            {
                vm.SysUnitConfigModel.ChangedSysUnitCmd.Execute(null);
            }
        }
    }
}
