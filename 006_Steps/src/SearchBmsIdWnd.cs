/*
 * Asks the user to fill in BMS IDs: the grid gets one row per bus with an empty ID cell, to be
 * filled in hexadecimal. The constructor turns null lists into empty ones. OnGetParam collects
 * every filled cell into ListStartBmsID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Common;

namespace Steps
{
    /// <summary>
    /// 启动前确定 BMS 的 ID：列出要启动的通道与用到的总线(通道号, 是否按服务器映射)，填入找到的 ID(十六进制)
    /// </summary>
    public class SearchBmsIdWnd : ParamDialog
    {
        private readonly Network.Client _client;
        private readonly List<Channel> _listChl;
        private readonly List<Tuple<byte, bool>> _listBus;

        public List<uint> ListStartBmsID { get; private set; } = new List<uint>();

        public SearchBmsIdWnd(Network.Client client, List<Channel> listChl, List<Tuple<byte, bool>> listBus)
        {
            _client = client;
            _listChl = listChl ?? new List<Channel>();
            _listBus = listBus ?? new List<Tuple<byte, bool>>();
            Text = "BMS ID";
            AddGrid("Bus", "ID (hex)");
        }

        protected override void OnShowParam()
        {
            // With row adding turned off, the grid holds exactly one row per bus and no blank
            // new-row line.
            _grid.AllowUserToAddRows = false;
            foreach (Tuple<byte, bool> bus in _listBus)
            {
                _grid.Rows.Add(bus.Item1, string.Empty);
            }
        }

        protected override bool OnGetParam()
        {
            List<uint> list = new List<uint>();
            foreach (string[] c in GridRows())
            {
                uint id;
                // Blank cells are skipped, so the result can be shorter than the bus list, and its
                // positions then no longer match the bus rows.
                if (string.IsNullOrWhiteSpace(c[1]))
                {
                    continue;
                }
                // HexNumber does not accept a "0x" prefix: "1A2" parses to 418, while "0x1A2" or a
                // value above FFFFFFFF fails and shows the bad text.
                if (!uint.TryParse(c[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id))
                {
                    System.Windows.Forms.MessageBox.Show(c[1]);
                    return false;
                }
                list.Add(id);
            }
            // The list is replaced only when every filled cell parsed.
            ListStartBmsID = list;
            return true;
        }
    }
}
