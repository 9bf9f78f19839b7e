/*
 * Edits the BMS communication timeout for each bus, as a grid of bus type, bus index and timeout
 * in ms. OnShowParam writes each BusCommTime as a row, with the bus type given by its enum name.
 * OnGetParam parses the rows back into a new BmsCommTimeParam.
 */
using System;
using Common;

namespace Steps
{
    /// <summary>
    /// BMS 通讯超时：每行一条总线(类型、通道号)与超时(ms)
    /// </summary>
    public class BmsCommTimeWnd : ParamDialog
    {
        public BmsCommTimeParam BmsCommTime { get; set; }

        public BmsCommTimeWnd()
        {
            Text = SysStepLimit.Text(SysStepLimit.type.BmsCommTime);
            AddGrid("Bus", "Index", "TimeOut(ms)");
        }

        protected override void OnShowParam()
        {
            foreach (BusCommTime item in (BmsCommTime ?? new BmsCommTimeParam()).ListBusCommTime)
            {
                _grid.Rows.Add(item.BusType.ToString(), item.BusIndex, item.TimeOut);
            }
        }

        protected override bool OnGetParam()
        {
            BmsCommTimeParam param = new BmsCommTimeParam();
            foreach (string[] c in GridRows())
            {
                DBC.Type bus;
                uint index, timeOut;
                // The save stops if any row has a bus name that is not a DBC.Type, or an index or
                // timeout that is not an unsigned integer, such as -1 or a blank cell. BmsCommTime
                // then stays as it was.
                if (!Enum.TryParse(c[0], out bus) || !uint.TryParse(c[1], out index) || !uint.TryParse(c[2], out timeOut))
                {
                    System.Windows.Forms.MessageBox.Show(Common.Resource.Resource.valueEmpty);
                    return false;
                }
                param.ListBusCommTime.Add(new BusCommTime { BusType = bus, BusIndex = index, TimeOut = timeOut });
            }
            BmsCommTime = param;
            return true;
        }
    }
}
