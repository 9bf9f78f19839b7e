/*
 * Filters adapter map items, keeping ones that hold a value and whose GUID differs from _allPlc's.
 */
using System;
using System.Windows.Forms;
using Common;
using CommonCtrl;

namespace Steps
{
    /// <summary>
    /// 外部适配器相关的窗口
    /// </summary>
    public partial class ExternalAdapterWnd : CommonCtrl.FormEx
    {
        private bool notAllPlcRef(Common.AdapterMapItem p)
        {
            // An item without a value returns false, and its GUID is then never compared.
            return p.HaveValue() && !_allPlc.GUID.Equals(p.GUID);
        }
    }
}
