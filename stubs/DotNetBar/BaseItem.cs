// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// 工具条上的一项；Bar 为它生成按钮，单击时引发 Click
    /// </summary>
    public class BaseItem : Component
    {
        private string _text = "";
        private bool _visible = true;
        private bool _enabled = true;

        public string Name { get; set; }
        public string GlobalName { get; set; }
        public bool GlobalItem { get; set; }
        public bool CanCustomize { get; set; }
        public string Tooltip { get; set; }
        public Image Image { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value ?? ""; OnChanged(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; OnChanged(); }
        }

        public event EventHandler Click;

        /// <summary>
        /// 文字、可见、可用改变时，所在的 Bar 刷新按钮
        /// </summary>
        internal event EventHandler Changed;

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
