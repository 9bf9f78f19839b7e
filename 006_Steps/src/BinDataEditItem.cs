/*
 * A form page that keeps the given editor form in Editor and passes itself and that editor to
 * NetCommItem.Embed.
 */
using System;
using System.Windows.Forms;

namespace Steps
{
    /// <summary>
    /// bin 数据窗口中的一页：承载一个 BinDataEdit 或 Rs485BinDataEdit
    /// </summary>
    public class BinDataEditItem : Form
    {
        public Form Editor { get; private set; }

        public BinDataEditItem(Form editor)
        {
            Editor = editor;
            NetCommItem.Embed(this, editor);
        }
    }
}
