/*
 * Puts a CAN page and an RS485 page into NetCommWnd and checks the window title. The title copies
 * the selected page's Text. Selecting the second tab switches it, and editing an RS485 field adds
 * an asterisk after that page's file name.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    using DBC = Common.DBC;

    public class NetCommWndTests
    {
        [DisplayFact]
        public void TitleIsTheCurrentPagesAndFollowsItsChange()
        {
            using (NetCommWnd wnd = new NetCommWnd())
            {
                CanDbcEdit can = new CanDbcEdit(new SysConfigParam(), new DBC(), CanDbcEdit.ShowMode.EditMode, new Grouping(), false);
                Rs485Edit rs485 = new Rs485Edit(new SysConfigParam(), new DBC { DBCFilePath = "bms485.xml" }, CanDbcEdit.ShowMode.EditMode, new Grouping());
                wnd.AddItem(new NetCommItem(NetCommItem.Type.CAN, can));
                wnd.AddItem(new NetCommItem(NetCommItem.Type.RS485, rs485));
                wnd.Show();
                Assert.Equal(can.Text, wnd.Text);

                // The tab control is taken as the first TabControl among the window's direct
                // children.
                wnd.Controls.OfType<TabControl>().First().SelectedIndex = 1;
                Assert.Equal(rs485.Text, wnd.Text);
                ((TextBox)typeof(Rs485Edit).GetField("txtRs485BusIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rs485)).Text = "2";
                Assert.EndsWith("bms485.xml*", wnd.Text);
            }
        }
    }
}
