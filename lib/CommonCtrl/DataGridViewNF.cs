using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 双缓冲的 DataGridView（不闪烁）
    /// </summary>
    public class DataGridViewNF : DataGridView
    {
        public DataGridViewNF()
        {
            DoubleBuffered = true;
        }
    }
}
