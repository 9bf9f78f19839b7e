using System;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// 通讯窗口中的一页：承载一个总线编辑窗口（CanDbcEdit、Rs485Edit）
    /// </summary>
    public class NetCommItem : Form
    {
        public enum Type
        {
            CAN,
            RS485,
        }

        public Type ItemType { get; private set; }

        public Form Editor { get; private set; }

        public NetCommItem(Type type, Form editor)
        {
            ItemType = type;
            Editor = editor;
            Text = editor.Text;
            editor.TopLevel = false;
            editor.FormBorderStyle = FormBorderStyle.None;
            editor.Dock = DockStyle.Fill;
            Controls.Add(editor);
            editor.Show();
        }
    }
}
