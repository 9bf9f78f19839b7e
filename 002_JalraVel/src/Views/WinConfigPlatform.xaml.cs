/*
 * Hosts one reusable settings window whose sections are ConfigContainer panels stacked in a scroll
 * viewer, with a navigation tree built from whichever panels are visible. LoadType picks the panel
 * groups to show and then rebuilds the tree. Selecting or clicking a node scrolls to its panel,
 * and scrolling selects the node of the topmost panel; two flags stop each direction from
 * triggering the other. An Enter-key search highlights matching TextBlocks, collapses panels
 * without matches and filters the tree. While the program is running, closing only hides and
 * resets the window, so Instance keeps handing out the same object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using JalraVel.ViewModels;
using Common;
using Common.Resource;
using PropertyChanged;
using WpfCommon;
using WpfCommon.Models;
using WpfControl.Controls;
using WpfControl.Helpers;
using WpfControl.Utils;

namespace JalraVel.Views
{
    /// <summary>
    /// WinConfigPlatform.xaml 的交互逻辑
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public partial class WinConfigPlatform : WpfControl.Controls.WindowPopup
    {
        /// <summary>
        /// 显示哪些配置页: 全部, 工步编辑(工步和单位), 流程图编辑(单位), 驱动(通道), 基本参数(基本、单位和分析), 清空
        /// </summary>
        public enum ConfigDisplayType
        {
            /// <summary>
            /// LoadType and SelectNodeByCurType compare CurType against these integers directly, so
            /// renumbering a member changes which panels are shown and which node is selected.
            /// </summary>
            Clear = -1,
            All = 0,
            Normal = 1,
            comConfig = 2,
            Drive = 3,
            BaseParam = 4
        }

        /// <summary>
        /// Creates the window lazily, with a fresh WinConfigPlatformViewModel as its DataContext.
        /// It builds a new one once the previous window reports IsClosed, and the lock stops
        /// concurrent callers from building two. OnClosing hides the window instead of closing it
        /// while the program is running, so the same window and view model normally come back
        /// between openings.
        /// </summary>
        public static WinConfigPlatform Instance
        {
            get
            {
                lock (asyncLock)
                {
                    if (_instance == null || _instance.IsClosed)
                    {
                        _instance = new WinConfigPlatform();
                        var viewModel = new WinConfigPlatformViewModel();
                        _instance.DataContext = viewModel;
                    }
                    return _instance;
                }
            }

        }

        /// <summary>
        ///     窗体执行结果
        /// </summary>
        public MessageBoxResult Result = MessageBoxResult.Cancel;
        /// <summary>
        /// ScrollToConfigItem sets this before a menu-driven scroll, and the one-shot
        /// Zsv_ScrollChangedTemp handler clears it. While it is set, ZScrollViewer_ScrollChanged
        /// does not reselect a tree node during the jump to the node the user chose.
        /// </summary>
        bool _ignoreScrollChanged = false;
        /// <summary>
        /// Raised only around the selection made in ZScrollViewer_ScrollChanged, so
        /// TreeViewItem_Selected does not answer that programmatic selection by scrolling again.
        /// </summary>
        bool _igonreSelectChanged = false;
        public static object asyncLock = new object();
        private static WinConfigPlatform _instance;
        /// <summary>
        /// Integer value of the last ConfigDisplayType passed to LoadType. SelectNodeByCurType
        /// reads it to decide whether the first or the last top-level node is selected.
        /// </summary>
        private int CurType;
        /// <summary>
        /// Private, so windows are only created through Instance.
        /// </summary>
        private WinConfigPlatform()
        {
            InitializeComponent();
            this.IsVisibleChanged += WinConfigPlatform_IsVisibleChanged;
            RuntimeData.LanguageChangedEvent += OnLanguageChanged;
        }

        /// <summary>
        /// Each time the window becomes visible, Result is reset to Cancel and every view-model
        /// section is re-initialised from RuntimeData.SysConfig. The node selection is deferred to
        /// a background task that sleeps 500 ms and then runs SelectNodeByCurType on the UI thread
        /// through Dispatcher.Invoke, not inside the visibility change itself.
        /// </summary>
        private void WinConfigPlatform_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                Result = MessageBoxResult.Cancel;
                RefreshConfig();
                Task.Run(() =>
                {
                    Thread.Sleep(500);
                    Dispatcher.Invoke((Action)(() =>
                    {
                        SelectNodeByCurType();
                    }));
                });
            }


        }

        /// <summary>
        /// Searches only two levels, top-level nodes and then each one's direct children, and
        /// selects the first match before returning. A matching child also expands its parent so
        /// that the selection can be seen. If no node has the type, nothing changes. ItemsSource
        /// must already hold the List&lt;ConfigTreeNode&gt; built by LoadConfigPanels, because the
        /// loop does not check for null.
        /// </summary>
        public void ToSelectItem(SysConfigType configType)
        {
            //这里从上往下选择，根据不同的Type选择对应treeviewtitem
            //有上往下依次检查
            var items = this.navTree.ItemsSource as List<ConfigTreeNode>;

            foreach (var item in items)
            {
                if (item.ConfigType == configType)
                {
                    item.IsSelected = true;
                    return;
                }
                else
                {
                    if (item.Children != null && item.Children.Any())
                    {
                        foreach (var cItem in item.Children)
                        {
                            if (cItem.ConfigType == configType)
                            {
                                cItem.ParentNode.IsExpanded = true;
                                cItem.IsSelected = true;
                                return;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 菜单树(用于导航)
        /// </summary>
        private void ConfigStackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // The tree is first built only once the stack of panels has loaded, because
            // LoadConfigPanels finds the panels by walking the visual tree.
            LoadConfigPanels();
        }

        /// <summary>
        /// Builds a two-level tree from the ConfigContainer panels found under ConfigStackPanel, in
        /// the order the search yields them. A visible panel marked IsConfigTitle starts a new
        /// group, and each later visible non-title panel becomes a child of the latest group. A
        /// non-title panel seen before any title is dropped, because curParentNode is still null.
        /// </summary>
        private void LoadConfigPanels()
        {
            var items = new List<ConfigTreeNode>();

            var panels = ElementTreeUtil.FindVisualChildren<ConfigContainer>(this.ConfigStackPanel);

            ConfigTreeNode curParentNode = null;

            foreach (var item in panels)
            {
                if (item.Visibility == Visibility.Visible)
                {
                    if (item.IsConfigTitle == true)
                    {
                        // The panel's Tag becomes the node's ConfigType only when it is exactly a
                        // SysConfigType; otherwise the enum's default value is stored.
                        // ConfigElement keeps the panel itself, and scrolling, searching and
                        // header refreshes later match on that reference.
                        curParentNode = new ConfigTreeNode()
                        {
                            IsGroup = true,
                            ConfigType = item.Tag != null && item.Tag.GetType() == typeof(SysConfigType) ? (SysConfigType)item.Tag : default(SysConfigType),
                            Header = item.ConfigHeader,
                            ConfigElement = item,
                        };
                        items.Add(curParentNode);
                    }
                    else
                    {
                        //二级
                        curParentNode?.Children.Add(new ConfigTreeNode()
                        {
                            IsGroup = false,
                            ParentNode = curParentNode,
                            ConfigType = item.Tag != null && item.Tag.GetType() == typeof(SysConfigType) ? (SysConfigType)item.Tag : default(SysConfigType),
                            Header = item.ConfigHeader,
                            ConfigElement = item,
                        }); ;
                    }
                }
            }

            // Assigning a new list replaces every node object, so selection, expansion and search
            // counts held by the previous nodes are not carried over.
            navTree.ItemsSource = items;
        }
        /// <summary>
        /// All (0) and types 2, 3 and 4 open on the first group; Normal (1) opens on the last
        /// group; Clear (-1) and any other value select nothing. IsSelected is set false and then
        /// true, so a node that was already selected is deselected and reselected rather than left
        /// unchanged.
        /// </summary>
        private void SelectNodeByCurType()
        {
            var items = this.navTree.ItemsSource as List<ConfigTreeNode>;
            if (items != null && items.Any())
            {
                if (CurType == 0 || CurType == 2 || CurType == 3 || CurType == 4)
                {
                    //默认选择第一个
                    items.First().IsExpanded = true;
                    items.First().IsSelected = false;
                    items.First().IsSelected = true;
                }
                else if (CurType == 1)
                {
                    //默认选择最后一个
                    items.Last().IsExpanded = true;
                    items.Last().IsSelected = false;
                    items.Last().IsSelected = true;
                }
            }
        }


        /// <summary>
        /// The work runs through the application dispatcher, so it touches the view model and the
        /// tree on the UI thread whichever thread raised the event. Three view-model sections
        /// redraw their text, and then the tree headers are reread from the panels.
        /// </summary>
        private void OnLanguageChanged()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                var vm = DataContext as WinConfigPlatformViewModel;
                if (vm != null)
                {
                    vm.StepConfigModel.RefreshDisplay();
                    vm.ChannelConfigModel.RefreshDisplay();
                    vm.DAToolConfig.RefreshDisplay();
                }
                // 刷新导航树标题
                RefreshNavTreeHeader();
            });
        }

        /// <summary>
        /// Copies each panel's current ConfigHeader into the node whose ConfigElement is that same
        /// panel object. A group's children are refreshed only when the group's own panel is still
        /// found under ConfigStackPanel, and a node whose panel is not found keeps its old header.
        /// Returns without doing anything if the tree has not been built yet.
        /// </summary>
        private void RefreshNavTreeHeader()
        {
            var items = this.navTree.ItemsSource as List<ConfigTreeNode>;
            if (items == null)
                return;

            var panels = ElementTreeUtil.FindVisualChildren<ConfigContainer>(this.ConfigStackPanel);

            foreach (var item in items)
            {
                if (panels.FirstOrDefault(c => c == (ConfigContainer)item.ConfigElement) != null)
                {
                    item.Header = panels.FirstOrDefault(c => c == (ConfigContainer)item.ConfigElement).ConfigHeader;
                    foreach (var cItem in item.Children)
                    {
                        var panel = panels.FirstOrDefault(c => c == (ConfigContainer)cItem.ConfigElement);
                        if (panel != null)
                        {
                            cItem.Header = panel.ConfigHeader;
                        }
                    }
                }
            }
        }
        /// <summary>
        ///     关闭窗体
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // While the program is running, the close is cancelled and becomes a hide. The search
            // text is cleared, which lets SearchTxb_TextChanged undo the highlights and filters.
            // All groups are collapsed except the first, which is selected. LoadType(Clear) hides
            // every panel group, the tree is rebuilt and the view returns to the top. When the
            // program is not running, the normal close goes ahead, and Instance will build a new
            // window next time.
            if (RuntimeData.ProgramRuning)
            {
                SearchTxb.Text = string.Empty;
                navTree.Focus();
                var items = this.navTree.ItemsSource as List<ConfigTreeNode>;
                if (items != null && items.Any())
                {
                    items.ForEach(item =>
                    {
                        item.IsExpanded = false;
                    });
                    //默认选择第一个
                    items.First().IsExpanded = true;
                    items.First().IsSelected = true;
                }
                LoadType(ConfigDisplayType.Clear);
                LoadConfigPanels();
                zScrollViewer.ScrollToTop();
                // The hide is queued from a background task after 200 ms instead of being called
                // inside OnClosing. It is skipped if the window is no longer active, and any
                // exception from the delayed call is swallowed.
                Task.Run(() =>
                {
                    try
                    {
                        Thread.Sleep(200);
                        Application.Current?.Dispatcher.Invoke(() =>
                        {
                            if (IsActive)
                                Hide();
                        });
                    }
                    catch
                    {

                    }
                });
                e.Cancel = true;
            }
            else
            {
                base.OnClosing(e);
            }

        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        /// <summary>
        /// Sets the Visibility of the six panel groups for the chosen type and records the type in
        /// CurType. It then rebuilds the tree and refreshes its headers. For example, BaseParam (4)
        /// shows the basics, unit and DA tool panels and collapses the step, channel and data-get
        /// panels. A value outside -1 to 4 leaves every panel as it was but still updates CurType
        /// and rebuilds the tree.
        /// </summary>
        public void LoadType(ConfigDisplayType displayType = ConfigDisplayType.All)
        {
            int type = (int)displayType;
            CurType = type;
            if (type == 0)
            {
                BasicsConfigPanel.Visibility = Visibility.Visible;
                StepConfigPanel.Visibility = Visibility.Visible;
                UnitConfigPanel.Visibility = Visibility.Visible;
                ChannelConfigPanel.Visibility = Visibility.Visible;
                DataGetConfigPanel.Visibility = Visibility.Visible;
                DAToolConfigPanel.Visibility = Visibility.Visible;
            }
            else if (type == 1)
            {
                BasicsConfigPanel.Visibility = Visibility.Collapsed;
                StepConfigPanel.Visibility = Visibility.Visible;
                UnitConfigPanel.Visibility = Visibility.Visible;
                ChannelConfigPanel.Visibility = Visibility.Collapsed;
                DataGetConfigPanel.Visibility = Visibility.Collapsed;
                DAToolConfigPanel.Visibility = Visibility.Collapsed;
            }
            else if (type == 2)//流程
            {
                BasicsConfigPanel.Visibility = Visibility.Collapsed;
                StepConfigPanel.Visibility = Visibility.Collapsed;
                UnitConfigPanel.Visibility = Visibility.Visible;
                ChannelConfigPanel.Visibility = Visibility.Collapsed;
                DataGetConfigPanel.Visibility = Visibility.Collapsed;
                DAToolConfigPanel.Visibility = Visibility.Collapsed;
            }
            else if (type == 3)//驱动
            {
                BasicsConfigPanel.Visibility = Visibility.Collapsed;
                StepConfigPanel.Visibility = Visibility.Collapsed;
                UnitConfigPanel.Visibility = Visibility.Collapsed;
                ChannelConfigPanel.Visibility = Visibility.Visible;
                DataGetConfigPanel.Visibility = Visibility.Collapsed;
                DAToolConfigPanel.Visibility = Visibility.Collapsed;
            } else if (type == 4)//基本参数
            {
                BasicsConfigPanel.Visibility = Visibility.Visible;
                StepConfigPanel.Visibility = Visibility.Collapsed;
                UnitConfigPanel.Visibility = Visibility.Visible;
                ChannelConfigPanel.Visibility = Visibility.Collapsed;
                DataGetConfigPanel.Visibility = Visibility.Collapsed;
                DAToolConfigPanel.Visibility = Visibility.Visible;
            }
            else if (type == -1)//清空配置
            {
                BasicsConfigPanel.Visibility = Visibility.Collapsed;
                StepConfigPanel.Visibility = Visibility.Collapsed;
                UnitConfigPanel.Visibility = Visibility.Collapsed;
                ChannelConfigPanel.Visibility = Visibility.Collapsed;
                DataGetConfigPanel.Visibility = Visibility.Collapsed;
                DAToolConfigPanel.Visibility = Visibility.Collapsed;
            }

            LoadConfigPanels();
            RefreshNavTreeHeader();
        }
        /// <summary>
        /// Re-initialises the six view-model sections from the shared RuntimeData.SysConfig, in the
        /// order written. It does nothing when the DataContext is not a WinConfigPlatformViewModel.
        /// An exception in any Init is logged, and the sections after it are not re-initialised.
        /// </summary>
        public void RefreshConfig()
        {
            try
            {
                if (DataContext is WinConfigPlatformViewModel vm)
                {
                    vm.BaseConfigModel.Init(RuntimeData.SysConfig);
                    vm.ChannelConfigModel.Init(RuntimeData.SysConfig);
                    vm.DAToolConfig.Init(RuntimeData.SysConfig);
                    vm.DisplayConfigModel.Init(RuntimeData.SysConfig);
                    vm.StepConfigModel.Init(RuntimeData.SysConfig);
                    vm.SysUnitConfigModel.Init(RuntimeData.SysConfig);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// 刷新皮肤和语言
        /// 这个的目的是为了在页面没有加载之前执行配置的语言和皮肤，否则白皮黑字的话，看不到内容
        /// </summary>
        public void RefreshSkinAndLang()
        {
            // Each language branch calls SetLang only when Resource.Culture differs from the
            // culture that language maps to (zh-CN, zh-TW, en, ko or ja), so a language already in
            // effect is not applied again. A configured language outside these five leaves the
            // culture unchanged.
            try
            {
                if (DataContext is WinConfigPlatformViewModel vm)
                {
                    if (RuntimeData.SysConfig.Language == SysConfigParam.Language_Tpye.Chinese)
                    {
                        if (Resource.Culture != CultureInfo.GetCultureInfo("zh-CN"))
                        {
                            BaseConfigModel.SetLang(RuntimeData.SysConfig.Language);
                        }
                    }
                    else if (RuntimeData.SysConfig.Language == SysConfigParam.Language_Tpye.ChineseTraditional)//繁体
                    {
                        if (Resource.Culture != CultureInfo.GetCultureInfo("zh-TW"))
                        {
                            BaseConfigModel.SetLang(RuntimeData.SysConfig.Language);
                        }
                    }
                    else if (RuntimeData.SysConfig.Language == SysConfigParam.Language_Tpye.English)
                    {
                        if (Resource.Culture != CultureInfo.GetCultureInfo("en"))
                        {
                            BaseConfigModel.SetLang(RuntimeData.SysConfig.Language);
                        }
                    }
                    else if (RuntimeData.SysConfig.Language == SysConfigParam.Language_Tpye.Korean)
                    {
                        if (Resource.Culture != CultureInfo.GetCultureInfo("ko"))
                        {
                            BaseConfigModel.SetLang(RuntimeData.SysConfig.Language);
                        }
                    }
                    else if (RuntimeData.SysConfig.Language == SysConfigParam.Language_Tpye.Japanese)
                    {
                        if (Resource.Culture != CultureInfo.GetCultureInfo("ja"))
                        {
                            BaseConfigModel.SetLang(RuntimeData.SysConfig.Language);
                        }
                    }
                    // The current skin is detected by scanning the application's merged
                    // dictionaries for a Source containing that skin's colour dictionary, and
                    // SetSkin runs only when none is found. Example: with White configured and
                    // only Color.black.xaml merged, no Source contains Color.white.xaml, so the
                    // white skin is applied.
                    if (RuntimeData.SysConfig.AppSkinType == AppSkinType.White)
                    {
                        bool isWhiteType = false;
                        for (var i = 0; i < System.Windows.Application.Current.Resources.MergedDictionaries.Count; i++)
                        {
                            if (Application.Current.Resources.MergedDictionaries[i].Source != null && Application.Current.Resources.MergedDictionaries[i].Source.ToString().Contains("/Resources/Color.white.xaml"))
                            {
                                isWhiteType = true;
                                break;
                            }
                        }
                        if (!isWhiteType)
                        {
                            //一致就不要再设置了，否则会在切换的时候白屏的情况
                            vm.BaseConfigModel.SetSkin(RuntimeData.SysConfig.AppSkinType);
                        }
                    }
                    else if (RuntimeData.SysConfig.AppSkinType == AppSkinType.Dark)
                    {
                        bool isBlackType = false;
                        for (var i = 0; i < System.Windows.Application.Current.Resources.MergedDictionaries.Count; i++)
                        {
                            if (Application.Current.Resources.MergedDictionaries[i].Source != null && Application.Current.Resources.MergedDictionaries[i].Source.ToString().Contains("/Resources/Color.black.xaml"))
                            {
                                isBlackType = true;
                                break;
                            }
                        }
                        if (!isBlackType)
                        {
                            //一致就不要再设置了，否则会在切换的时候白屏的情况
                            vm.BaseConfigModel.SetSkin(RuntimeData.SysConfig.AppSkinType);
                        }
                    }
                    else if (RuntimeData.SysConfig.AppSkinType == AppSkinType.Dim)
                    {
                        bool isBlueType = false;
                        for (var i = 0; i < System.Windows.Application.Current.Resources.MergedDictionaries.Count; i++)
                        {
                            if (Application.Current.Resources.MergedDictionaries[i].Source != null && Application.Current.Resources.MergedDictionaries[i].Source.ToString().Contains("/Resources/Color.xaml"))
                            {
                                isBlueType = true;
                                break;
                            }
                        }
                        if (!isBlueType)
                        {
                            //一致就不要再设置了，否则会在切换的时候白屏的情况
                            vm.BaseConfigModel.SetSkin(RuntimeData.SysConfig.AppSkinType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Maps Resource.Culture back to a language value, the reverse of the mapping used in
        /// RefreshSkinAndLang. Any other culture, including null, falls back to Chinese.
        /// </summary>
        public static SysConfigParam.Language_Tpye GetRealCurrentLanguage()
        {
            //通过当前运行的语言环境直接获得
            if (Resource.Culture == CultureInfo.GetCultureInfo("zh-CN"))
            {
                return SysConfigParam.Language_Tpye.Chinese;
            }
            else if (Resource.Culture == CultureInfo.GetCultureInfo("zh-TW"))//繁体
            {
                return SysConfigParam.Language_Tpye.ChineseTraditional;
            }
            else if (Resource.Culture == CultureInfo.GetCultureInfo("en"))
            {
                return SysConfigParam.Language_Tpye.English;
            }
            else if (Resource.Culture == CultureInfo.GetCultureInfo("ko"))
            {
                return SysConfigParam.Language_Tpye.Korean;
            }
            else if (Resource.Culture == CultureInfo.GetCultureInfo("ja"))
            {
                return SysConfigParam.Language_Tpye.Japanese;
            }
            return SysConfigParam.Language_Tpye.Chinese;
        }

        #region 搜索
        /// <summary>
        /// 按“Enter”键开始搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchTxb_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts a search, and blank or whitespace input is ignored. Matching is a
            // case-sensitive ordinal substring test against visible TextBlocks under each visible
            // group's panel and its children's panels.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                string str = SearchTxb.Text.Trim();
                if (string.IsNullOrWhiteSpace(str))
                {
                    return;
                }

                foreach (ConfigTreeNode item in navTree.ItemsSource)
                {
                    if (item.ConfigElement.IsVisible)
                    {
                        item.FoundCount = 0;
                        // The group's own search overwrites its FoundCount, and each child search
                        // then adds its matches to it. Example: 2 matches in the group panel and 3
                        // in one child give the group a FoundCount of 5.
                        SetIsCollapsedBySearch(item, str);
                        if (item.Children != null)
                        {
                            foreach (ConfigTreeNode child in item.Children)
                            {
                                if (item.ConfigElement.IsVisible)
                                {
                                    SetIsCollapsedBySearch(child, str);
                                }
                            }
                        }

                        // A group stays expanded when it or any of its children had a match, and
                        // its panel's IsCollapsed follows the node.
                        item.IsCollapsed = item.FoundCount == 0;
                        ((ConfigContainer)item.ConfigElement).IsCollapsed = item.IsCollapsed;
                    }
                }

                // The filters go on the default collection views of the child lists and of the
                // top-level list. The tree then lists only nodes whose FoundCount is above zero
                // until SearchTxb_TextChanged clears the filters.
                foreach (ConfigTreeNode item in navTree.ItemsSource)
                {
                    if (item.Children != null && item.Children.Any())
                    {
                        ICollectionView viw2 = System.Windows.Data.CollectionViewSource.GetDefaultView(item.Children);
                        viw2.Filter += node =>
                        {
                            if ((node as ConfigTreeNode).FoundCount > 0)
                                return true;
                            return false;
                        };
                    }
                }

                ICollectionView viw = System.Windows.Data.CollectionViewSource.GetDefaultView(navTree.ItemsSource);
                viw.Filter += item =>
                {
                    if ((item as ConfigTreeNode).FoundCount > 0)
                        return true;
                    return false;
                };

                //如果没搜到则显示搜索结果提示
                noResultTip.Visibility = navTree.Items.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
                // When the filtered tree has no items at all, the no-result tip is shown and the
                // panels' scroll viewer is hidden in its place.
                zScrollViewer.Visibility = noResultTip.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// 搜索完控件处理，主要是控件IsCollapsed属性是否为ture;
        /// </summary>
        /// <param name="config"></param>
        /// <param name="str"></param>
        private void SetIsCollapsedBySearch(ConfigTreeNode config, string str)
        {
            // Every mark is cleared first, so highlights from an earlier search do not stay on
            // text that no longer matches. Only visible TextBlocks whose text contains the term
            // are marked and counted. The count is added to the parent's FoundCount and stored on
            // the node, and a count of zero collapses the node and its panel.
            System.Collections.Generic.IEnumerable<TextBlock> textBlocks = ElementTreeUtil.FindVisualChildren<TextBlock>(config.ConfigElement);
            int count = 0;
            foreach (TextBlock item in textBlocks)
            {
                TextBlockHelper.SetIsFound(item, false);
                if (item.Text.Contains(str) && item.IsVisible)
                {
                    TextBlockHelper.SetIsFound(item, true);
                    count++;
                }
            }

            if (config.ParentNode != null)
            {
                config.ParentNode.FoundCount += count;
            }

            config.FoundCount = count;
            config.IsCollapsed = count == 0;
            ((ConfigContainer)config.ConfigElement).IsCollapsed = config.IsCollapsed;
        }

        /// <summary>
        /// 清空搜索关键字触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchTxb_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Only an empty or whitespace box resets anything; typing new text does not search
            // until Enter is pressed. The reset shows the scroll viewer again, zeroes the counts,
            // expands every group and child panel, clears the marks on TextBlocks under the child
            // panels and removes the tree filters.
            if (string.IsNullOrWhiteSpace(SearchTxb.Text))
            {
                noResultTip.Visibility = Visibility.Collapsed;
                zScrollViewer.Visibility = Visibility.Visible;
                foreach (ConfigTreeNode item in navTree.ItemsSource)
                {
                    item.FoundCount = 0;
                    item.IsCollapsed = false;
                    ((ConfigContainer)item.ConfigElement).IsCollapsed = false;
                    if (item.Children != null)
                    {
                        foreach (ConfigTreeNode child in item.Children)
                        {
                            System.Collections.Generic.IEnumerable<TextBlock> textBlocks = ElementTreeUtil.FindVisualChildren<TextBlock>(child.ConfigElement);
                            foreach (TextBlock textBlock in textBlocks)
                            {
                                TextBlockHelper.SetIsFound(textBlock, false);
                            }

                            child.FoundCount = 0;
                            child.IsCollapsed = false;
                            ((ConfigContainer)child.ConfigElement).IsCollapsed = false;
                        }
                    }
                }

                foreach (ConfigTreeNode item in navTree.ItemsSource)
                {
                    if (item.Children != null && item.Children.Any())
                    {
                        System.Windows.Data.CollectionViewSource.GetDefaultView(item.Children).Filter = null;
                    }
                }

                System.Windows.Data.CollectionViewSource.GetDefaultView(navTree.Items).Filter = null;
            }
        }

        /// <summary>
        /// 清除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearInputBtn_Click(object sender, RoutedEventArgs e)
        {
            // Emptying the text raises SearchTxb_TextChanged, which performs the reset. Focus then
            // returns to the box for a new search.
            SearchTxb.Text = string.Empty;
            SearchTxb.Focus();
        }
        #endregion

        #region 菜单

        /// <summary>
        /// Selected is a bubbling routed event, so ancestor TreeViewItems also receive it.
        /// Comparing sender with OriginalSource lets only the item that was actually selected act.
        /// The handler is also ignored while ZScrollViewer_ScrollChanged is selecting a node, so
        /// scrolling does not cause a second scroll.
        /// </summary>
        private void TreeViewItem_Selected(object sender, RoutedEventArgs e)
        {
            if (_igonreSelectChanged)
            {
                return;
            }

            TreeViewItem item = (TreeViewItem)sender;
            if (item != e.OriginalSource)
            {
                return;
            }

            ConfigTreeNode nodeItem = item?.DataContext as ConfigTreeNode;
            if (nodeItem == null)
            {
                return;
            }

            ScrollToConfigItem(nodeItem);
        }

        /// <summary>
        /// 点击菜单时触发此事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Scrolls on every click, including a click on a node that is already selected, which
            // raises no Selected event.
            ConfigTreeNode nodeItem = ((TreeViewItem)sender).DataContext as ConfigTreeNode;
            if (nodeItem == null)
            {
                return;
            }

            ScrollToConfigItem(nodeItem);
        }

        /// <summary>
        /// Finds the node's panel among the ConfigContainers under the scroll viewer and scrolls to
        /// the sum of two offsets. One is the offset of the nearest UserControl ancestor within its
        /// visual parent, and the other is the panel's offset within its own visual parent.
        /// Example: 800 plus 120 gives a target of 920. If the panel is not found, nothing scrolls.
        /// </summary>
        private void ScrollToConfigItem(ConfigTreeNode nodeItem)
        {
            if (zScrollViewer != null)
            {
                System.Collections.Generic.IEnumerable<ConfigContainer> cons = ElementTreeUtil.FindVisualChildren<ConfigContainer>(zScrollViewer);
                foreach (ConfigContainer item in cons)
                {
                    if (item == nodeItem.ConfigElement)
                    {
                        var pOffset = VisualTreeHelper.GetOffset(ElementTreeUtil.FindVisualParent<UserControl>(item));
                        var offset = VisualTreeHelper.GetOffset(item);
                        this._ignoreScrollChanged = true;
                        // The one-shot handler is attached before the scroll, so the ScrollChanged
                        // caused by this jump lowers the flag again. Until a ScrollChanged
                        // arrives, the flag stays raised.
                        zScrollViewer.ScrollChanged += Zsv_ScrollChangedTemp;
                        zScrollViewer.ScrollToVerticalOffset((((System.Windows.Vector)pOffset).Y + ((System.Windows.Vector)offset).Y));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 滚动时选中最上面一个可见配置项对应的菜单节点; 点菜单引起的滚动不处理
        /// </summary>
        private void ZScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Ignores changes without vertical movement. It walks every group followed by its
            // children in tree order and keeps the last visible panel whose top is at most one
            // pixel below the viewer's top edge. Example: panels at -300, -20 and 150 pick the one
            // at -20.
            if (_ignoreScrollChanged || e.VerticalChange == 0)
            {
                return;
            }
            var items = this.navTree.ItemsSource as List<ConfigTreeNode>;
            if (items == null)
            {
                return;
            }
            ConfigTreeNode topNode = null;
            foreach (var node in items.SelectMany(item => new[] { item }.Concat(item.Children)))
            {
                var element = node.ConfigElement as FrameworkElement;
                if (element == null || !element.IsVisible)
                {
                    continue;
                }
                // 配置项相对滚动区域顶部的位置, 已滚过顶部的项中取最后一个
                var top = element.TransformToAncestor(zScrollViewer).Transform(new Point(0, 0)).Y;
                if (top <= 1)
                {
                    topNode = node;
                }
            }
            // No selection change happens when no panel has reached the top edge, for example at
            // offset 0 with the first panel starting lower than one pixel, or when that node is
            // already selected.
            if (topNode == null || topNode.IsSelected)
            {
                return;
            }
            // The flag covers only the selection just below, so TreeViewItem_Selected ignores any
            // Selected event raised while it is set. The parent group is expanded so that a
            // selected child is visible in the tree.
            _igonreSelectChanged = true;
            if (topNode.ParentNode != null)
            {
                topNode.ParentNode.IsExpanded = true;
            }
            topNode.IsSelected = true;
            _igonreSelectChanged = false;
        }

        /// <summary>
        /// One-shot handler attached by ScrollToConfigItem. It lowers the ignore flag and detaches
        /// itself on the first ScrollChanged after the jump, so the suppression does not outlast
        /// that jump.
        /// </summary>
        private void Zsv_ScrollChangedTemp(object sender, ScrollChangedEventArgs e)
        {
            _ignoreScrollChanged = false;
            zScrollViewer.ScrollChanged -= Zsv_ScrollChangedTemp;
        }
        #endregion
    }
}
