/*
 * Runs this program's queries against a test server's MySQL database. It locates tests and reads
 * their fields, walks channel moves and auxiliary channels, and stores bus, adapter and start-info
 * mappings. Channels are keyed by dev_uid, unit_id and chl_id, built by ChlParams and matched by
 * ChlCnd. Most per-test getters go through GetTestRow, which returns the single row of the first
 * table holding the test, so they share its search order and its null result. Mapping writes
 * replace a channel's rows by deleting them and inserting new ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Common.Version;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;

namespace Common
{
    /// <summary>
    /// 服务器数据库里测试、通道、版本信息的查询. 表名后缀(yyyyMMdd...)分开的历史表为 h_test + 后缀,
    /// 当前测试在 test 表, dev_uid = 设备类型 * 10000 + 设备号
    /// </summary>
    public class MySql
    {
        private static MySqlParameter[] ChlParams(byte devType, int devID, int unitID, int chlID, uint testID)
        {
            return new MySqlParameter[]
            {
                new MySqlParameter("@dev_uid", ValueValidate.MakeDevUid(devType, devID)),
                new MySqlParameter("@unit_id", unitID),
                new MySqlParameter("@chl_id", chlID),
                new MySqlParameter("@test_id", testID),
            };
        }

        /// <summary>
        /// Starts with a space because it is appended directly after the word where.
        /// </summary>
        private const string ChlCnd = " dev_uid = @dev_uid and unit_id = @unit_id and chl_id = @chl_id";

        /// <summary>
        /// 服务器版本, 取自 svr_info; 没有记录时为 0, 即比所有版本都旧
        /// </summary>
        public static ServerVersion GetSvrVersion(string svrIP, bool bLogErr = true)
        {
            // The dotted version text becomes one number with weights 10,000,000, 100,000 and 1.
            // So 6.22.0 gives 6*10,000,000 + 22*100,000 + 0 = 62,200,000. Parts that do not parse
            // add nothing, parts after the third are ignored, and an empty string gives 0.
            string[] parts = MySqlHelper9.GetSvrVersionStr(svrIP, bLogErr).Split('.');
            uint[] weights = { 10000000, 100000, 1 };
            uint ver = 0;
            for (int i = 0; i < parts.Length && i < weights.Length; i++)
            {
                uint n;
                if (uint.TryParse(parts[i].Trim(), out n))
                {
                    ver += n * weights[i];
                }
            }
            return (ServerVersion)ver;
        }

        public static string GetSvrGUID(string svrIP, bool bLogErr = true)
        {
            DataView dv = MySqlHelper.Execute(svrIP, "select svr_guid from svr_info limit 1", bLogErr);
            // Returns an empty string when svr_info has no row.
            return dv.Count > 0 ? Sql.ParseStr(dv, 0, "svr_guid") : string.Empty;
        }

        /// <summary>
        /// 所有历史表的后缀(h_test 之后以 yyyyMMdd 开头的部分), 新的在前
        /// </summary>
        public static List<string> GetAllTableName(string svrIP)
        {
            List<string> list = new List<string>();
            // In the SQL the pattern reads h\_test%, which escapes the underscore so it matches
            // only a literal underscore, not any character. Descending name order puts the newest
            // date suffix first.
            DataView dv = MySqlHelper.Execute(svrIP,
                "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = @db AND TABLE_NAME LIKE 'h\\_test%' ORDER BY TABLE_NAME DESC",
                true, new MySqlParameter("@db", MySqlHelper.DbName));
            for (int i = 0; i < dv.Count; i++)
            {
                // LIKE guarantees the name starts with h_test, so cutting six characters leaves
                // the suffix. The regex then drops plain h_test and any suffix not starting with
                // eight digits.
                string strSuffix = Sql.ParseStr(dv, i, "TABLE_NAME").Substring("h_test".Length);
                if (Regex.IsMatch(strSuffix, "^[0-9]{8}"))
                {
                    list.Add(strSuffix);
                }
            }
            return list;
        }

        /// <summary>
        /// 测试所在历史表的后缀; 找不到为空串
        /// </summary>
        public static string LookForTableName(string svrIP, Enum devType, int devID, int unitID, int chlID, uint testID)
        {
            // Queries each history table in turn, newest first, with one query per table. It
            // returns the first suffix that has a matching row.
            foreach (string strSuffix in GetAllTableName(svrIP))
            {
                DataView dv = MySqlHelper.Execute(svrIP, "select test_id from h_test" + strSuffix + " where" + ChlCnd + " and test_id = @test_id limit 1",
                    true, ChlParams(Convert.ToByte(devType), devID, unitID, chlID, testID));
                if (dv.Count > 0)
                {
                    return strSuffix;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 测试记录: 先找当前测试表 test, 再找各历史表; 没有时为 null. 6.22.0 到 8.0.0 之前的服务器的历史测试在 h_test,
        /// 备注和条码在 test_note, barcode_history (历史查询同样连这三张表)
        /// </summary>
        private static DataView GetTestRow(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID)
        {
            // Each call reads the server version and the table list again, then queries table by
            // table. Because of select *, the returned columns are those of whichever table
            // matched, so callers read columns by name.
            List<string> listTable = new List<string>();
            listTable.Add("test");
            ServerVersion svrVer = GetSvrVersion(svrIP);
            if (svrVer >= ServerVersion.ver062200000 && svrVer < ServerVersion.V_800)
            {
                // USING joins on the four key columns, so this joined text accepts the same where
                // clause as a plain table.
                listTable.Add("h_test left join test_note using (dev_uid, unit_id, chl_id, test_id) left join barcode_history using (dev_uid, unit_id, chl_id, test_id)");
            }
            foreach (string strSuffix in GetAllTableName(svrIP))
            {
                listTable.Add("h_test" + strSuffix);
            }
            foreach (string strTable in listTable)
            {
                DataView dv = MySqlHelper.Execute(svrIP, "select * from " + strTable + " where" + ChlCnd + " and test_id = @test_id limit 1",
                    true, ChlParams(devType, devID, unitID, chlID, testID));
                if (dv.Count > 0)
                {
                    return dv;
                }
            }
            return null;
        }

        /// <summary>
        /// 通道当前的测试号, 没有测试时为 0
        /// </summary>
        public static uint GetCurrTestID(string svrIP, byte devType, int devID, int unitID, int chlID)
        {
            // Takes the highest test_id in test for the channel; @test_id is passed as 0 and not
            // referenced.
            DataView dv = MySqlHelper.Execute(svrIP, "select test_id from test where" + ChlCnd + " order by test_id desc limit 1",
                true, ChlParams(devType, devID, unitID, chlID, 0));
            return dv.Count > 0 ? Sql.ParseUInt32(dv, 0, "test_id") : 0;
        }

        public static uint GetCurrTestID(Channel chl)
        {
            return GetCurrTestID(chl.SvrIP, (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID);
        }

        /// <summary>
        /// 通道一个测试的备注; testID 为 0 时取通道当前的测试
        /// </summary>
        public static string GetRemark(Channel chl, uint testID)
        {
            string remark;
            // When testID is 0 and the channel has no current test, the lookup runs with test 0.
            // If no row is found, remark stays empty.
            GetRemark(chl.SvrIP, (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, testID == 0 ? GetCurrTestID(chl) : testID, out remark);
            return remark;
        }

        /// <summary>
        /// 通道一个测试的电池条码; testID 为 0 时取通道当前的测试
        /// </summary>
        public static string GetBarcode(Channel chl, uint testID)
        {
            return GetBarcode(chl.SvrIP, (byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, testID == 0 ? GetCurrTestID(chl) : testID);
        }

        /// <summary>
        /// Returns false with an empty remark when no table holds the test; otherwise the remark is
        /// the row's info column.
        /// </summary>
        public static bool GetRemark(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID, out string remark)
        {
            remark = string.Empty;
            DataView dv = GetTestRow(svrIP, devType, devID, unitID, chlID, testID);
            if (dv == null)
            {
                return false;
            }
            remark = Sql.ParseStr(dv, 0, "info");
            return true;
        }

        public static string GetBarcode(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID)
        {
            DataView dv = GetTestRow(svrIP, devType, devID, unitID, chlID, testID);
            // Returns an empty string when the test is not found.
            return dv == null ? string.Empty : Sql.ParseStr(dv, 0, "battery_code");
        }

        /// <summary>
        /// 电池条码在 BDMS 中关联的条码, 没有时为空
        /// </summary>
        public static string GetBdmsBarcode(string svrIP, string barcode)
        {
            DataView dv = MySqlHelper.Execute(svrIP, "select bdms_barcode from bdms_barcode where battery_code = @battery_code limit 1",
                true, new MySqlParameter("@battery_code", barcode));
            return dv == null || dv.Count == 0 ? string.Empty : Sql.ParseStr(dv, 0, "bdms_barcode");
        }

        public static DateTime GetStartDateTime(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID)
        {
            DataView dv = GetTestRow(svrIP, devType, devID, unitID, chlID, testID);
            // DateTime.MinValue marks a test that was not found.
            return dv == null ? DateTime.MinValue : Sql.ParseDateTime(dv, 0, "start_time");
        }

        public static string GetNdcPath(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID)
        {
            DataView dv = GetTestRow(svrIP, devType, devID, unitID, chlID, testID);
            return dv == null ? string.Empty : Sql.ParseStr(dv, 0, "ndc_path");
        }

        /// <summary>
        /// 测试的工步文件(路径)
        /// </summary>
        public static string GetStepName(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID)
        {
            DataView dv = GetTestRow(svrIP, devType, devID, unitID, chlID, testID);
            return dv == null ? string.Empty : Sql.ParseStr(dv, 0, "step_name");
        }

        /// <summary>
        /// 迁移到本通道本测试之前的各段 (由近到远): 原通道(带测试号)和该段的记录数
        /// </summary>
        public static List<Tuple<Channel, uint>> GetMoveChl(Channel chl, uint testID)
        {
            List<Tuple<Channel, uint>> list = new List<Tuple<Channel, uint>>();
            byte devType = (byte)chl.DevType;
            int devID = chl.DevID;
            int unitID = chl.UnitID;
            int chlID = chl.ChlID;
            // Walks the move chain backwards. Each h_bts_step_move row, keyed by its destination
            // (the move_* columns), names the source channel and test, which become the key of the
            // next query. Example: A moved to B and B to C; starting at C yields B, then A. The
            // loop stops when no row matches or after 1000 entries, which also ends a chain that
            // loops back on itself.
            while (list.Count < 1000)
            {
                DataView dv = MySqlHelper.Execute(chl.SvrIP, "select * from h_bts_step_move where move_dev_uid = @dev_uid and move_unit_id = @unit_id and move_chl_id = @chl_id and move_test_id = @test_id",
                    true, ChlParams(devType, devID, unitID, chlID, testID));
                if (dv == null || dv.Count <= 0)
                {
                    break;
                }
                // Only the first matching row is followed.
                uint devUid = Sql.ParseUInt32(dv, 0, "dev_uid");
                devType = ValueValidate.GetDevTypeFromDevUid(devUid);
                devID = ValueValidate.GetDevIDFromDevUid(devUid);
                unitID = Sql.ParseByte(dv, 0, "unit_id");
                chlID = Sql.ParseInt32(dv, 0, "chl_id");
                testID = Sql.ParseUInt32(dv, 0, "test_id");
                Channel from = new Channel { SvrIP = chl.SvrIP, DevType = (DevType.type)devType, DevID = (ushort)devID, UnitID = (byte)unitID, ChlID = chlID, TestID = testID };
                DataView test = GetTestRow(chl.SvrIP, devType, devID, unitID, chlID, testID);
                // The record count is rec_num of the source test's row, or 0 when that row is not
                // found.
                list.Add(new Tuple<Channel, uint>(from, test == null ? 0 : Sql.ParseUInt32(test, 0, "rec_num")));
            }
            return list;
        }

        /// <summary>
        /// 测试时映射到该通道的辅助通道(h_bts612_chlmap, 当前测试查 bts612_chlmap)
        /// </summary>
        public static List<Channel> GetAuxChls(string svrIP, Channel chl, uint testID)
        {
            // Tries the history map for this exact test first. If it has no rows, it falls back to
            // the current map, which has no test_id filter. aux_chl_map_id > 0 keeps only mapped
            // auxiliary channels.
            MySqlParameter[] param = ChlParams((byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, testID);
            DataView dv = MySqlHelper.Execute(svrIP, "select * from h_bts612_chlmap where dev_uid = @dev_uid and unit_id = @unit_id and chl_map_id = @chl_id and test_id = @test_id and aux_chl_map_id > 0", true, param);
            if (dv == null || dv.Count == 0)
            {
                dv = MySqlHelper.Execute(svrIP, "select * from bts612_chlmap where dev_uid = @dev_uid and unit_id = @unit_id and chl_map_id = @chl_id and aux_chl_map_id > 0", true, param);
            }
            List<Channel> list = new List<Channel>();
            for (int i = 0; dv != null && i < dv.Count; i++)
            {
                // Each auxiliary channel reuses the main channel's device and unit, takes its
                // ChlID from aux_chl_map_id, and keeps the main channel number in AuxMapChlID.
                list.Add(new Channel
                {
                    SvrIP = svrIP, DevType = chl.DevType, DevID = chl.DevID, UnitID = chl.UnitID, IsAux = true, AuxMapChlID = chl.ChlID,
                    ChlID = Sql.ParseInt32(dv, i, "aux_chl_map_id"), RealChlID = Sql.ParseInt32(dv, i, "real_chl_id"), TestID = testID
                });
            }
            return list;
        }

        /// <summary>
        /// 测试的工步修改次数
        /// </summary>
        public static int GetModifyCount(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID)
        {
            // count(*) always returns one row, so row 0 exists; a test with no modifications gives
            // 0.
            DataView dv = MySqlHelper.Execute(svrIP, "select count(*) as cnt from bts_step_modify where" + ChlCnd + " and test_id = @test_id",
                true, ChlParams(devType, devID, unitID, chlID, testID));
            return Sql.ParseInt32(dv, 0, "cnt");
        }

        /// <summary>
        /// 测试备注表 test_note 的一条: nModifyIndex 为第几次修改(从 1 起), 小于 1 取最新一条
        /// </summary>
        public static TestNoteChlInfo GetTestNoteChlInfo(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID, int nModifyIndex)
        {
            string strSql = "select * from test_note where" + ChlCnd + " and test_id = @test_id";
            // MySQL LIMIT offset,count picks one row by position: nModifyIndex 3 gives limit 2,1,
            // the third row in pair_id order. An index past the last row returns nothing and
            // leaves info with its default fields.
            if (nModifyIndex < 1)
            {
                strSql += " order by pair_id desc limit 1";
            }
            else
            {
                strSql += " order by pair_id asc limit " + (nModifyIndex - 1) + ",1";
            }
            DataView dv = MySqlHelper.Execute(svrIP, strSql, true, ChlParams(devType, devID, unitID, chlID, testID));
            TestNoteChlInfo info = new TestNoteChlInfo();
            if (dv.Count > 0)
            {
                info.SN = Sql.ParseStr(dv, 0, "sn");
                info.FormationName = Sql.ParseStr(dv, 0, "formation_name");
                info.StepName = Sql.ParseStr(dv, 0, "step_name");
            }
            return info;
        }

        /// <summary>
        /// 条码是否在某个历史测试里用过: 8.0.0 以前的服务器记在 barcode_history, 之后在各历史表
        /// </summary>
        public static bool IsBarcodeExistInHistory(string svrIP, string barcode)
        {
            // Stops at the first table with a hit, running one query per table.
            List<string> listTable = new List<string>();
            listTable.Add("barcode_history");
            foreach (string strSuffix in GetAllTableName(svrIP))
            {
                listTable.Add("h_test" + strSuffix);
            }
            foreach (string strTable in listTable)
            {
                DataView dv = MySqlHelper.Execute(svrIP, "select test_id from " + strTable + " where battery_code = @code limit 1",
                    true, new MySqlParameter("@code", barcode));
                if (dv.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The three text columns hold comma-separated byte lists, written by UpdateBusIndex and
        /// read back by ParseBusList.
        /// </summary>
        private const string BusIndexMapTable = "CREATE TABLE IF NOT EXISTS bus_index_map (dev_uid INT UNSIGNED NOT NULL, unit_id TINYINT UNSIGNED NOT NULL, chl_id SMALLINT UNSIGNED NOT NULL, can_bus_index VARCHAR(64), msg_chl VARCHAR(64), rs485_bus_index VARCHAR(64))";

        /// <summary>
        /// 总线映射表, 没有时建上
        /// </summary>
        public static void CreateBusIndexMapTable(string svrIP)
        {
            // IF NOT EXISTS leaves an existing table and its rows untouched, so repeated calls
            // change nothing.
            MySqlHelper.ExecuteNonQuery(svrIP, BusIndexMapTable);
        }

        private static List<byte> ParseBusList(string str)
        {
            // Empty entries are dropped, so "" gives an empty list and "1,,2" gives [1, 2]. A
            // non-numeric entry, or one above 255, makes byte.Parse throw.
            return str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList();
        }

        /// <summary>
        /// 读出一个通道的总线映射; 表里没有时, bAll 为真得到各列表为空的一条, 否则为 null
        /// </summary>
        private static BusIndexMap GetBusIndexMap(string svrIP, Channel chl, bool bAll)
        {
            // The display IDs start out equal to the real unit and channel.
            BusIndexMap map = new BusIndexMap();
            map.DevUid = ValueValidate.MakeDevUid((byte)chl.DevType, chl.DevID);
            map.DevID = chl.DevID;
            map.UnitID = chl.UnitID;
            map.ChlID = chl.ChlID;
            map.UnitIDDisplay = chl.UnitID;
            map.ChlIDDisplay = chl.ChlID;
            DataView dv = MySqlHelper.Execute(svrIP, "select * from bus_index_map where dev_uid = @dev_uid and unit_id = @unit_id and chl_id = @chl_id", true,
                new MySqlParameter("@dev_uid", map.DevUid), new MySqlParameter("@unit_id", map.UnitID), new MySqlParameter("@chl_id", map.ChlID));
            if (dv.Count <= 0)
            {
                return bAll ? map : null;
            }
            map.ListCanBusIndex = ParseBusList(Sql.ParseStr(dv, 0, "can_bus_index"));
            map.ListMsgChl = ParseBusList(Sql.ParseStr(dv, 0, "msg_chl"));
            map.ListRs485BusIndex = ParseBusList(Sql.ParseStr(dv, 0, "rs485_bus_index"));
            return map;
        }

        /// <summary>
        /// 有总线映射的通道的映射
        /// </summary>
        public static List<BusIndexMap> GetListBusIndexMap(string svrIP, List<Channel> listChl)
        {
            // Channels without a saved row are left out, so the result can be shorter than
            // listChl.
            return listChl.Select(chl => GetBusIndexMap(svrIP, chl, false)).Where(map => map != null).ToList();
        }

        /// <summary>
        /// 每个通道一条总线映射, 没有保存过的各列表为空
        /// </summary>
        public static List<BusIndexMap> GetAllListBusIndexMap(string svrIP, List<Channel> listChl)
        {
            return listChl.Select(chl => GetBusIndexMap(svrIP, chl, true)).ToList();
        }

        /// <summary>
        /// 保存各通道的总线映射, 替换原有的
        /// </summary>
        public static void UpdateBusIndex(string svrIP, List<BusIndexMap> listMap)
        {
            // Deletes and then inserts for each channel. If listMap holds the same channel twice,
            // the later entry replaces the earlier one. The positional insert relies on the column
            // order declared in BusIndexMapTable.
            foreach (BusIndexMap map in listMap)
            {
                MySqlParameter[] keys = { new MySqlParameter("@dev_uid", map.DevUid), new MySqlParameter("@unit_id", map.UnitID), new MySqlParameter("@chl_id", map.ChlID) };
                MySqlHelper.ExecuteNonQuery(svrIP, "delete from bus_index_map where dev_uid = @dev_uid and unit_id = @unit_id and chl_id = @chl_id", true, keys);
                MySqlHelper.ExecuteNonQuery(svrIP, "insert into bus_index_map values (@dev_uid, @unit_id, @chl_id, @can, @msg, @rs485)", true,
                    new MySqlParameter("@dev_uid", map.DevUid), new MySqlParameter("@unit_id", map.UnitID), new MySqlParameter("@chl_id", map.ChlID),
                    new MySqlParameter("@can", string.Join(",", map.ListCanBusIndex)),
                    new MySqlParameter("@msg", string.Join(",", map.ListMsgChl)),
                    new MySqlParameter("@rs485", string.Join(",", map.ListRs485BusIndex)));
            }
        }

        /// <summary>
        /// 设备升级换了设备类型: 总线映射移到新的 dev_uid 下
        /// </summary>
        public static void ZwjUpgradeMoveBusIndexMap(string svrIP, Enum oldDevType, Enum newDevType, int devID)
        {
            // Creates the table first, so the update has a table to act on even if no mapping was
            // ever saved.
            CreateBusIndexMapTable(svrIP);
            MoveDevUid(svrIP, "bus_index_map", oldDevType, newDevType, devID);
        }

        /// <summary>
        /// 各通道的外部适配器映射, 没有映射的通道不在其中
        /// </summary>
        public static List<AdapterMapItem> GetListAdapterMapItem(string svrIP, List<Channel> listChl)
        {
            List<AdapterMapItem> listItem = new List<AdapterMapItem>();
            foreach (Channel chl in listChl)
            {
                // A channel can return several rows, and all of them are kept.
                DataView dv = MySqlHelper.Execute(svrIP, "select * from external_adapter_map where" + ChlCnd, true,
                    ChlParams((byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, 0));
                for (int i = 0; i < dv.Count; i++)
                {
                    AdapterMapItem item = new AdapterMapItem();
                    item.DevUid = Sql.ParseUInt32(dv, i, "dev_uid");
                    item.UnitID = Sql.ParseByte(dv, i, "unit_id");
                    item.ChlID = Sql.ParseInt32(dv, i, "chl_id");
                    item.GUID = Sql.ParseStr(dv, i, "guid");
                    item.MapInfo = Sql.ParseStr(dv, i, "map_info");
                    listItem.Add(item);
                }
            }
            return listItem;
        }

        /// <summary>
        /// 保存各通道的外部适配器映射, 替换原有的
        /// </summary>
        public static void UpdateListAdapterMapItem(string svrIP, List<AdapterMapItem> listItem)
        {
            foreach (AdapterMapItem item in listItem)
            {
                MySqlParameter[] keys = { new MySqlParameter("@dev_uid", item.DevUid), new MySqlParameter("@unit_id", item.UnitID), new MySqlParameter("@chl_id", item.ChlID) };
                // A channel repeated in listItem keeps only its last item, because each delete
                // clears what the previous insert added.
                MySqlHelper.ExecuteNonQuery(svrIP, "delete from external_adapter_map where" + ChlCnd, true, keys);
                MySqlHelper.ExecuteNonQuery(svrIP, "insert into external_adapter_map values (@dev_uid, @unit_id, @chl_id, @guid, @map_info)", true,
                    new MySqlParameter("@dev_uid", item.DevUid), new MySqlParameter("@unit_id", item.UnitID), new MySqlParameter("@chl_id", item.ChlID),
                    new MySqlParameter("@guid", item.GUID), new MySqlParameter("@map_info", item.MapInfo));
            }
        }

        /// <summary>
        /// 发给设备的外部适配器配置存到数据库(JSON), 一台设备一份
        /// </summary>
        public static void UpdateZwjExternalAdapterConfig(string svrIP, byte devType, int devID, object allPlc)
        {
            // Delete-then-insert keeps one row per dev_uid. allPlc is stored as JSON text produced
            // by Newtonsoft.Json.
            uint devUid = ValueValidate.MakeDevUid(devType, devID);
            MySqlHelper.ExecuteNonQuery(svrIP, "delete from external_adapter_config where dev_uid = @dev_uid", true, new MySqlParameter("@dev_uid", devUid));
            MySqlHelper.ExecuteNonQuery(svrIP, "insert into external_adapter_config values (@dev_uid, @config)", true,
                new MySqlParameter("@dev_uid", devUid), new MySqlParameter("@config", JsonConvert.SerializeObject(allPlc)));
        }

        /// <summary>
        /// 设备升级换了设备类型: 外部适配器映射移到新的 dev_uid 下
        /// </summary>
        public static void ZwjUpgradeMoveExternalAdapterMapMap(string svrIP, Enum oldDevType, Enum newDevType, int devID)
        {
            MoveDevUid(svrIP, "external_adapter_map", oldDevType, newDevType, devID);
        }

        private static void MoveDevUid(string svrIP, string strTable, Enum oldDevType, Enum newDevType, int devID)
        {
            // Rewrites every row of the old dev_uid, so all units and channels of that device move
            // at once. strTable is concatenated into the SQL text.
            MySqlHelper.ExecuteNonQuery(svrIP, "update " + strTable + " set dev_uid = @new_uid where dev_uid = @old_uid", true,
                new MySqlParameter("@new_uid", ValueValidate.MakeDevUid(Convert.ToByte(newDevType), devID)),
                new MySqlParameter("@old_uid", ValueValidate.MakeDevUid(Convert.ToByte(oldDevType), devID)));
        }

        /// <summary>
        /// 通道的充电电流量程与并联量程(chl_range), 没有记录时不变
        /// </summary>
        public static void GetChlRange(string svrIP, Channel chl)
        {
            DataView dv = MySqlHelper.Execute(svrIP, "select chg_curr_range, chg_paral_range from chl_range where" + ChlCnd,
                true, ChlParams((byte)chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, 0));
            if (dv.Count > 0)
            {
                // Values are read as double and narrowed to float.
                chl.ChgCurrRange = (float)Sql.ParseDouble(dv, 0, "chg_curr_range");
                chl.ChgParalRange = (float)Sql.ParseDouble(dv, 0, "chg_paral_range");
            }
        }

        /// <summary>
        /// 通道当前测试的工步(step_start_xml.step_xml, 工步文件的xml), 按记录顺序
        /// </summary>
        public static List<string> GetStepInfo(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID)
        {
            // testID 0 stands for the channel's current test, which is looked up first. One string
            // is returned per matching row.
            if (testID == 0)
            {
                testID = GetCurrTestID(svrIP, devType, devID, unitID, chlID);
            }
            DataView dv = MySqlHelper.Execute(svrIP, "select step_xml from step_start_xml where" + ChlCnd + " and test_id = @test_id",
                true, ChlParams(devType, devID, unitID, chlID, testID));
            List<string> list = new List<string>();
            for (int i = 0; i < dv.Count; i++)
            {
                list.Add(Sql.ParseStr(dv, i, "step_xml"));
            }
            return list;
        }

        /// <summary>
        /// 通道当前测试的工步文件信息(创建者、备注、工步文件名), 工步表由GetStepInfo另取
        /// </summary>
        public static Step GetStepChlInfo(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID)
        {
            // Same rule for testID 0 as GetStepInfo. Without a test row, the returned Step keeps
            // its default fields.
            if (testID == 0)
            {
                testID = GetCurrTestID(svrIP, devType, devID, unitID, chlID);
            }
            Step step = new Step();
            DataView dv = GetTestRow(svrIP, devType, devID, unitID, chlID, testID);
            if (dv != null)
            {
                step.Creator = Sql.ParseStr(dv, 0, "creator");
                step.Remark = Sql.ParseStr(dv, 0, "info");
                step.StepFileName = Sql.ParseStr(dv, 0, "step_name");
            }
            return step;
        }

        /// <summary>
        /// 启动信息所在的表
        /// </summary>
        public static string GetXmlInfoTableNameFromSql(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID, uint nIndex = 0)
        {
            // Returns step_start_xml for any arguments; UpdateXmlInfo receives this name as
            // tableName.
            return "step_start_xml";
        }

        /// <summary>
        /// 通道一次测试的启动信息: 测试号列表与适配器映射
        /// </summary>
        public static StepStartXmlInfo GetXmlInfoFromSql(string svrIP, byte devType, int devID, int unitID, int chlID, uint testID, uint nIndex)
        {
            StepStartXmlInfo info = new StepStartXmlInfo();
            DataView dv = MySqlHelper.Execute(svrIP, "select adapter_map from step_start_xml where" + ChlCnd + " and test_id = @test_id",
                true, ChlParams(devType, devID, unitID, chlID, testID));
            if (dv.Count > 0)
            {
                info.AdapterMapXmlInfo = Sql.ParseStr(dv, 0, "adapter_map");
            }
            // ListChlTestID always gets this one channel's tuple (dev_uid, unit, channel, test),
            // even when no row was found, so UpdateXmlInfo will target that row. Without a row,
            // AdapterMapXmlInfo keeps its default.
            info.ListChlTestID.Add(new Tuple<uint, uint, int, uint>(ValueValidate.MakeDevUid(devType, devID), (uint)unitID, chlID, testID));
            return info;
        }

        /// <summary>
        /// 启动信息中的适配器信息
        /// </summary>
        public static string GetAdapterInfoXmlStrFromSqlStepStartXml(string svrIP, byte devType, ushort devID, byte unitID, int chlID, uint testID)
        {
            DataView dv = MySqlHelper.Execute(svrIP, "select adapter_info from step_start_xml where" + ChlCnd + " and test_id = @test_id",
                true, ChlParams(devType, devID, unitID, chlID, testID));
            // Returns an empty string when no start-info row exists.
            return dv.Count > 0 ? Sql.ParseStr(dv, 0, "adapter_info") : string.Empty;
        }

        /// <summary>
        /// 写回启动信息: ListChlTestID的每个通道、测试号一行, 带适配器信息与映射
        /// </summary>
        public static void UpdateXmlInfo(StepStartXmlInfo xmlInfo, string adapterInfo, string adapterMap, string svrIP, byte devType, ushort devID, byte unitID, string tableName, uint nIndex)
        {
            // Writes the same adapter info and map to each tuple's row; Item1 is already a
            // combined dev_uid. Only existing rows change, since an update never creates one, and
            // tableName is concatenated into the SQL.
            foreach (Tuple<uint, uint, int, uint> chl in xmlInfo.ListChlTestID)
            {
                MySqlHelper.ExecuteNonQuery(svrIP, "update " + tableName + " set adapter_info = @adapter_info, adapter_map = @adapter_map"
                    + " where dev_uid = @dev_uid and unit_id = @unit_id and chl_id = @chl_id and test_id = @test_id", true,
                    new MySqlParameter("@adapter_info", adapterInfo),
                    new MySqlParameter("@adapter_map", adapterMap),
                    new MySqlParameter("@dev_uid", chl.Item1),
                    new MySqlParameter("@unit_id", chl.Item2),
                    new MySqlParameter("@chl_id", chl.Item3),
                    new MySqlParameter("@test_id", chl.Item4));
            }
        }

        /// <summary>
        /// 8.0.0 以前的服务器把 UTF-8 字节逐个存成字符, 读出后还原; 新服务器原样返回
        /// </summary>
        public static string Utf8ToUnicode(string str, ServerVersion svrVer)
        {
            // Code page 28591 is ISO-8859-1, which maps characters U+0000 to U+00FF one-to-one
            // onto bytes. Encoding with it recovers the stored bytes, which are then decoded as
            // UTF-8. Example: 中 stored as the three characters with codes E4, B8 and AD becomes
            // bytes E4 B8 AD and decodes back to 中. Null or empty text is returned unchanged.
            if (string.IsNullOrEmpty(str) || svrVer >= ServerVersion.V_800)
            {
                return str;
            }
            return Encoding.UTF8.GetString(Encoding.GetEncoding(28591).GetBytes(str));
        }

        public static string Utf8ToUnicode(string str, uint svrVer)
        {
            // Lets callers pass a version number on GetSvrVersion's scale directly.
            return Utf8ToUnicode(str, (ServerVersion)svrVer);
        }
    }
}
