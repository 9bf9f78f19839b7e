// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox, BaseItemControl
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool AntiAlias { get; set; }
        public eDotNetBarStyle Style { get; set; }

        /// <summary>
        /// 选框样式；RadioButton 时同一父控件中只有一个选中
        /// </summary>
        public eCheckBoxStyle CheckBoxStyle { get; set; }

        /// <summary>
        /// 选中状态的值："Y" 或 "N"
        /// </summary>
        public object CheckValue
        {
            get { return Checked ? "Y" : "N"; }
            set { Checked = "Y".Equals(value as string) || true.Equals(value); }
        }

        public event EventHandler CheckValueChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    CheckBoxX other = c as CheckBoxX;
                    if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
            CheckValueChanged?.Invoke(this, e);
        }
    }
}
