/*
 * Hosts one CAN or RS485 editor inside this form. Embed turns the editor into a borderless child
 * that fills the host, and the host takes over the editor's caption.
 */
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
            Embed(this, editor);
        }

        /// <summary>
        /// 把编辑窗口嵌入宿主窗口（铺满，无边框），宿主取编辑窗口的标题
        /// </summary>
        public static void Embed(Form host, Form editor)
        {
            host.Text = editor.Text;
            // A form must stop being top-level before it can be added to another control's
            // Controls.
            editor.TopLevel = false;
            editor.FormBorderStyle = FormBorderStyle.None;
            editor.Dock = DockStyle.Fill;
            host.Controls.Add(editor);
            editor.Show();
        }
    }
}
