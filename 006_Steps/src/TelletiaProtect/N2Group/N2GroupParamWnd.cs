/*
 * Edits one second-level protection condition: a numeric value and a duration in milliseconds.
 * Assigning Value fills both text boxes. OnLoad locks them when editing is off. OK validates the
 * text, builds a new T and closes with OK, so the caller reads the result from Value. The classes
 * at the end only bind T to each condition type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Resource;
using CommonCtrl;

namespace Steps.TelletiaProtect.N2Group
{
    /// <summary>
    /// 二级保护条件的参数窗口: 判定值与持续时间(ms); 确定后 Value 为新的条件
    /// </summary>
    public class N2GroupParamWnd<T> : N2GroupDialog where T : SecondGroupBase, new()
    {
        private readonly LimitTextBox txtValue = new LimitTextBox();
        private readonly LimitTextBox txtTime = new LimitTextBox();
        /// <summary>
        /// Starts as a fresh T, so Value is never null even if the dialog closes before the caller
        /// assigned one.
        /// </summary>
        private T _value = new T();

        public T Value
        {
            get { return _value; }
            // The assigned object is kept as is, but a confirmed OK replaces it with a new
            // instance rather than writing into it.
            set
            {
                _value = value;
                txtValue.Text = value.Value;
                txtTime.Text = value.Time.ToString();
            }
        }

        public N2GroupParamWnd()
        {
            Label lblValue = new Label { Text = Resource.value, Location = new Point(12, 15), AutoSize = true };
            Label lblTime = new Label { Text = Resource.time + "(ms)", Location = new Point(12, 45), AutoSize = true };
            txtValue.Location = new Point(90, 12);
            txtValue.Size = new Size(150, 21);
            txtTime.Location = new Point(90, 42);
            txtTime.Size = new Size(150, 21);
            InitDialog(new Control[] { lblValue, txtValue, lblTime, txtTime }, new Size(256, 112), btnOK_Click);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // EnableEdit is read here at load time, so setting it after construction but before
            // showing still takes effect.
            txtValue.ReadOnly = !EnableEdit;
            txtTime.ReadOnly = !EnableEdit;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // When read-only, OK closes as Cancel and _value stays untouched, so the caller keeps
            // its old condition.
            if (!EnableEdit)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // The value is only checked as numeric; the text itself is stored verbatim, not
            // reformatted.
            if (!ValueValidate.IsNumber(txtValue.Text))
            {
                MessageBox.Show(string.Format(Resource1.invalid, Resource.value));
                return;
            }
            uint time;
            // Time must fit a uint: "-5", "1.5" or anything above 4294967295 shows the invalid
            // message and the dialog stays open; "0" is accepted.
            if (!uint.TryParse(txtTime.Text, out time))
            {
                MessageBox.Show(string.Format(Resource1.invalid, Resource.time));
                return;
            }
            _value = new T { Value = txtValue.Text, Time = time };
            DialogResult = DialogResult.OK;
        }
    }

    public class N2GroupV1 : N2GroupParamWnd<SecondGroupV1>
    {
    }

    public class N2GroupV2 : N2GroupParamWnd<SecondGroupV2>
    {
    }

    public class N2GroupV3 : N2GroupParamWnd<SecondGroupV3>
    {
    }

    public class N2GroupV4 : N2GroupParamWnd<SecondGroupV4>
    {
    }

    public class N2GroupV5 : N2GroupParamWnd<SecondGroupV5>
    {
    }

    public class N2GroupV6 : N2GroupParamWnd<SecondGroupV6>
    {
    }

    public class N2GroupV7 : N2GroupParamWnd<SecondGroupV7>
    {
    }

    public class N2GroupV8 : N2GroupParamWnd<SecondGroupV8>
    {
    }

    public class N2GroupV9 : N2GroupParamWnd<SecondGroupV9>
    {
    }

    public class N2GroupV10 : N2GroupParamWnd<SecondGroupV10>
    {
    }

    public class N2GroupI1 : N2GroupParamWnd<SecondGroupI1>
    {
    }

    public class N2GroupT1 : N2GroupParamWnd<SecondGroupT1>
    {
    }

    public class N2GroupT2 : N2GroupParamWnd<SecondGroupT2>
    {
    }

    public class N2GroupT3 : N2GroupParamWnd<SecondGroupT3>
    {
    }

    public class N2GroupT4 : N2GroupParamWnd<SecondGroupT4>
    {
    }

    public class N2GroupP1 : N2GroupParamWnd<SecondGroupP1>
    {
    }

    public class N2GroupP2 : N2GroupParamWnd<SecondGroupP2>
    {
    }

    public class N2GroupS1 : N2GroupParamWnd<SecondGroupS1>
    {
    }

    public class N2GroupFT1 : N2GroupParamWnd<SecondGroupFT1>
    {
    }

    public class N2GroupFT3 : N2GroupParamWnd<SecondGroupFT3>
    {
    }

    public class N2GroupFT4 : N2GroupParamWnd<SecondGroupFT4>
    {
    }

    public class N2GroupFP1 : N2GroupParamWnd<SecondGroupFP1>
    {
    }

    public class N2GroupFP3 : N2GroupParamWnd<SecondGroupFP3>
    {
    }

    public class N2GroupFP4 : N2GroupParamWnd<SecondGroupFP4>
    {
    }
}
