/*
 * Lets the user tick which channels a step is copied to. OnShowParam lists every channel in
 * ListChl except CurrChl whose device type equals DeviceType, tagging each row with its Channel.
 * OnGetParam rebuilds ListCopyChl from the ticked rows.
 */
using System.Collections.Generic;
using System.Linq;
using Common;

namespace Steps
{
    /// <summary>
    /// 选择把工步复制到哪些通道：列出同类设备的其他通道，勾选的放入 ListCopyChl
    /// </summary>
    public class StepCopyChl : ParamDialog
    {
        public SystemSet SysSet { get; set; } = new SystemSet();
        public List<Channel> ListChl { get; set; } = new List<Channel>();
        public Channel CurrChl { get; set; }
        public List<Channel> ListCopyChl { get; set; } = new List<Channel>();
        public DevType.type DeviceType { get; set; }

        public StepCopyChl()
        {
            Text = Common.Resource.Resource.copy;
            AddGrid(Common.Resource.Resource.copy, "Channel");
            _grid.Columns.RemoveAt(0);
            // The first column is replaced by a checkbox column, so column 0 holds the tick and
            // read-only column 1 shows the channel text.
            _grid.Columns.Insert(0, new System.Windows.Forms.DataGridViewCheckBoxColumn { HeaderText = Common.Resource.Resource.copy });
            _grid.Columns[1].ReadOnly = true;
        }

        protected override void OnShowParam()
        {
            _grid.AllowUserToAddRows = false;
            foreach (Channel chl in ListChl.Where(c => c != CurrChl && c.DevType == DeviceType))
            {
                // Channels already in ListCopyChl start ticked, so reopening the dialog keeps the
                // earlier choice.
                int n = _grid.Rows.Add(ListCopyChl.Contains(chl), chl.ToString());
                _grid.Rows[n].Tag = chl;
            }
        }

        protected override bool OnGetParam()
        {
            ListCopyChl.Clear();
            foreach (System.Windows.Forms.DataGridViewRow row in _grid.Rows)
            {
                if (row.Cells[0].Value is bool && (bool)row.Cells[0].Value)
                {
                    ListCopyChl.Add((Channel)row.Tag);
                }
            }
            return true;
        }
    }
}
