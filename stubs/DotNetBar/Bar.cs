// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 工具条或停靠条：按钮排在一行；停靠条（LayoutType 为 DockContainer）每页一个页签按钮，
    /// 只显示选中页的控件
    /// </summary>
    public class Bar : Panel, System.ComponentModel.ISupportInitialize
    {
        private readonly FlowLayoutPanel _strip = new FlowLayoutPanel();
        private readonly Dictionary<BaseItem, Button> _buttons = new Dictionary<BaseItem, Button>();
        private eLayoutType _layoutType;
        private int _selectedDockTab;
        private DockContainerItem _shown;

        public Bar()
        {
            Items = new SubItemsCollection(this);
            _strip.AutoSize = true;
            _strip.WrapContents = false;
            _strip.Dock = DockStyle.Top;
            Controls.Add(_strip);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public SubItemsCollection Items { get; private set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        /// <summary>
        /// AntiAlias through CanUndock, and BarType, GrabHandleStyle, Style and SingleLineColor
        /// further down, are only stored, and nothing here reads them. Unlike in DotNetBar, this
        /// bar never auto-hides, moves, undocks, offers customization or changes its look when they
        /// are set.
        /// </summary>
        public bool AntiAlias { get; set; }
        public bool AutoHide { get; set; }
        public bool AutoSyncBarCaption { get; set; }
        public bool CanCustomize { get; set; }
        public bool CanDockBottom { get; set; }
        public bool CanDockTop { get; set; }
        public bool CanMove { get; set; }
        public bool CanUndock { get; set; }
        private bool _stretch;

        /// <summary>
        /// 未停靠的条伸展到容器的右边
        /// </summary>
        public bool Stretch
        {
            get { return _stretch; }
            set
            {
                _stretch = value;
                StretchToParent(this, EventArgs.Empty);
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
            {
                Parent.Resize -= StretchToParent;
                Parent.Resize += StretchToParent;
                StretchToParent(this, EventArgs.Empty);
            }
        }

        private void StretchToParent(object sender, EventArgs e)
        {
            if (_stretch && Parent != null && Dock == DockStyle.None)
            {
                Width = Math.Max(Parent.ClientSize.Width - Left, 0);
            }
        }
        public eBarType BarType { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Color SingleLineColor { get; set; }

        public eLayoutType LayoutType
        {
            get { return _layoutType; }
            set
            {
                _layoutType = value;
                _strip.Dock = value == eLayoutType.DockContainer ? DockStyle.Bottom : DockStyle.Top;
                ItemsChanged();
            }
        }

        private List<DockContainerItem> DockItems
        {
            get { return Items.OfType<DockContainerItem>().Where(p => p.Visible).ToList(); }
        }

        /// <summary>
        /// 选中页的序号
        /// </summary>
        public int SelectedDockTab
        {
            get { return _selectedDockTab; }
            set
            {
                _selectedDockTab = value;
                ShowSelected();
            }
        }

        public DockContainerItem SelectedDockContainerItem
        {
            get
            {
                List<DockContainerItem> list = DockItems;
                return _selectedDockTab >= 0 && _selectedDockTab < list.Count ? list[_selectedDockTab] : null;
            }
            set
            {
                int index = DockItems.IndexOf(value);
                if (index >= 0)
                {
                    SelectedDockTab = index;
                }
            }
        }

        internal void ItemsChanged()
        {
            foreach (Button btn in _buttons.Values)
            {
                _strip.Controls.Remove(btn);
                btn.Dispose();
            }
            _buttons.Clear();
            foreach (BaseItem item in Items)
            {
                item.Changed -= Item_Changed;
                item.Changed += Item_Changed;
                Button btn = new Button();
                btn.AutoSize = true;
                btn.Tag = item;
                btn.Click += Button_Click;
                _buttons[item] = btn;
                _strip.Controls.Add(btn);
                RefreshButton(item);
            }
            ShowSelected();
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            BaseItem item = (BaseItem)sender;
            if (_buttons.ContainsKey(item))
            {
                RefreshButton(item);
            }
            if (item is DockContainerItem)
            {
                ShowSelected();
            }
        }

        private void RefreshButton(BaseItem item)
        {
            Button btn = _buttons[item];
            btn.Text = string.IsNullOrEmpty(item.Text) ? item.Tooltip : item.Text;
            btn.Visible = item.Visible;
            btn.Enabled = item.Enabled;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            BaseItem item = (BaseItem)((Button)sender).Tag;
            if (item is DockContainerItem)
            {
                SelectedDockContainerItem = (DockContainerItem)item;
            }
            else
            {
                item.RaiseClick();
            }
        }

        /// <summary>
        /// 选中页的控件铺满，其他页的控件隐藏；选中页改变时引发 TabIndexChanged
        /// </summary>
        private void ShowSelected()
        {
            DockContainerItem selected = SelectedDockContainerItem;
            foreach (DockContainerItem item in Items.OfType<DockContainerItem>())
            {
                if (item.Control == null)
                {
                    continue;
                }
                if (item == selected)
                {
                    if (item.Control.Parent != this)
                    {
                        Controls.Add(item.Control);
                    }
                    item.Control.Dock = DockStyle.Fill;
                    item.Control.Visible = true;
                    item.Control.BringToFront();
                }
                else
                {
                    item.Control.Visible = false;
                }
            }
            if (selected != null && selected != _shown)
            {
                _shown = selected;
                OnTabIndexChanged(EventArgs.Empty);
            }
        }
    }
}
