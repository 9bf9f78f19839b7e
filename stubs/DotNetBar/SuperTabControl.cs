// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 页签控件：上方一排页签按钮，下方只显示选中页的面板
    /// </summary>
    public class SuperTabControl : Panel
    {
        /// <summary>
        /// 页签；增删时重排
        /// </summary>
        public class TabCollection : Collection<BaseItem>
        {
            private readonly SuperTabControl _owner;

            internal TabCollection(SuperTabControl owner)
            {
                _owner = owner;
            }

            public void AddRange(BaseItem[] items)
            {
                foreach (BaseItem item in items)
                {
                    Add(item);
                }
            }

            protected override void InsertItem(int index, BaseItem item)
            {
                base.InsertItem(index, item);
                _owner.TabsChanged();
            }

            protected override void RemoveItem(int index)
            {
                BaseItem item = this[index];
                base.RemoveItem(index);
                _owner.TabsChanged();
                SuperTabItem tab = item as SuperTabItem;
                if (tab != null && tab.AttachedControl != null)
                {
                    tab.AttachedControl.Visible = false;
                }
            }
        }

        private readonly FlowLayoutPanel _strip = new FlowLayoutPanel();
        private SuperTabItem _selectedTab;

        public SuperTabControl()
        {
            Tabs = new TabCollection(this);
            _strip.AutoSize = true;
            _strip.WrapContents = false;
            _strip.Dock = DockStyle.Top;
            Controls.Add(_strip);
        }

        public TabCollection Tabs { get; private set; }

        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        public SuperTabItem SelectedTab
        {
            get { return _selectedTab; }
            set
            {
                if (value == _selectedTab || (value != null && !Tabs.Contains(value)))
                {
                    return;
                }
                SuperTabItem old = _selectedTab;
                _selectedTab = value;
                ShowSelected();
                SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(old, value));
            }
        }

        public int SelectedTabIndex
        {
            get { return _selectedTab == null ? -1 : Tabs.IndexOf(_selectedTab); }
            set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] as SuperTabItem : null; }
        }

        internal void TabsChanged()
        {
            _strip.Controls.Clear();
            foreach (SuperTabItem tab in Tabs.OfType<SuperTabItem>())
            {
                Button btn = new Button();
                btn.AutoSize = true;
                // A button's Text and Visible are copied only when tabs are added or removed, so
                // later changes to a tab do not reach its button. In DotNetBar, the tab strip
                // follows such changes.
                btn.Text = tab.Text;
                btn.Visible = tab.Visible;
                SuperTabItem item = tab;
                btn.Click += (s, e) => SelectedTab = item;
                _strip.Controls.Add(btn);
            }
            if (_selectedTab == null || !Tabs.Contains(_selectedTab))
            {
                SuperTabItem first = Tabs.OfType<SuperTabItem>().FirstOrDefault();
                if (first != _selectedTab)
                {
                    SelectedTab = first;
                    return;
                }
            }
            ShowSelected();
        }

        private void ShowSelected()
        {
            foreach (SuperTabItem tab in Tabs.OfType<SuperTabItem>())
            {
                if (tab.AttachedControl == null)
                {
                    continue;
                }
                if (tab == _selectedTab)
                {
                    if (tab.AttachedControl.Parent != this)
                    {
                        Controls.Add(tab.AttachedControl);
                    }
                    tab.AttachedControl.Dock = DockStyle.Fill;
                    tab.AttachedControl.Visible = true;
                    tab.AttachedControl.BringToFront();
                }
                else
                {
                    tab.AttachedControl.Visible = false;
                }
            }
        }
    }
}
