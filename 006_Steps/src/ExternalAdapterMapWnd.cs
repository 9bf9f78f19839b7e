/*
 * Lets the user edit one map text per channel of a single device and stores these texts through
 * MySql. On Load, channels are looked up by DevTypee and DevID, their stored map items are read
 * via SvrIP, and one grid row is added per channel in list order. On OK, grid row i is paired with
 * _listChl[i] and the whole list is written back, so SvrIP, DevTypee and DevID must be set before
 * the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 设备各通道与外部适配器配置的映射: 每通道一行映射内容(空为不用), 保存时记下所依据的配置 GUID
    /// </summary>
    public class ExternalAdapterMapWnd : Form
    {
        private readonly Network.Client _client;
        private readonly AdapterAllPlc _allPlc;
        private readonly DataGridView _grid = new DataGridView();
        /// <summary>
        /// Row order in _grid matches this list, and btnOK_Click pairs them by index.
        /// </summary>
        private List<Channel> _listChl = new List<Channel>();

        public string SvrIP { get; set; }
        public DevType.type DevTypee { get; set; }
        public ushort DevID { get; set; }

        public ExternalAdapterMapWnd(Network.Client client, AdapterAllPlc allPlc)
        {
            _client = client;
            _allPlc = allPlc;
            Text = Common.Resource.Resource.ExternalAdapter;
            Width = 500;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.RowHeadersVisible = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.Columns.Add("colUnit", "Unit");
            _grid.Columns.Add("colChl", "Chl");
            _grid.Columns.Add("colMapInfo", "Map");
            _grid.Columns[0].ReadOnly = true;
            _grid.Columns[1].ReadOnly = true;
            Button btnOK = new Button { Text = Common.Resource.Resource.ok, Dock = DockStyle.Bottom };
            btnOK.Click += btnOK_Click;
            Controls.Add(_grid);
            Controls.Add(btnOK);
            Load += ExternalAdapterMapWnd_Load;
        }

        private void ExternalAdapterMapWnd_Load(object sender, EventArgs e)
        {
            // A null lookup becomes an empty list, so the grid stays empty and OK saves an empty
            // list.
            _listChl = _client.LookForChls(DevTypee, DevID) ?? new List<Channel>();
            List<AdapterMapItem> listMap = MySql.GetListAdapterMapItem(SvrIP, _listChl);
            foreach (Channel chl in _listChl)
            {
                // A channel with no stored item shows empty text; if several items match, the
                // first one wins.
                AdapterMapItem map = listMap.FirstOrDefault(p => p.UnitID == chl.UnitID && p.ChlID == chl.ChlID);
                _grid.Rows.Add(chl.UnitID, chl.ChlID, map == null ? "" : map.MapInfo);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell still being edited so its text is included below.
                _grid.EndEdit();
                List<AdapterMapItem> listMap = new List<AdapterMapItem>();
                for (int i = 0; i < _listChl.Count; i++)
                {
                    // Column 2 is the only editable column; a null cell is saved as an empty
                    // string.
                    object mapInfo = _grid.Rows[i].Cells[2].Value;
                    // Every item gets the same _allPlc.GUID, so the saved map is tied to the
                    // current adapter configuration.
                    listMap.Add(new AdapterMapItem
                    {
                        DevUid = _listChl[i].DevUid,
                        UnitID = _listChl[i].UnitID,
                        ChlID = _listChl[i].ChlID,
                        GUID = _allPlc.GUID,
                        MapInfo = mapInfo == null ? "" : mapInfo.ToString()
                    });
                }
                MySql.UpdateListAdapterMapItem(SvrIP, listMap);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the form stays open with its edits, and the error is logged and
                // shown.
                LogFile.LogErr(ex.ToString());
                MessageBox.Show(ex.Message);
            }
        }
    }
}
