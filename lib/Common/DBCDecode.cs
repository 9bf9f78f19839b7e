/*
 * Loads the DBC definitions a channel test used, either from the chl_dbc table on a server or from
 * a recorded bin-data blob. GetChlDBCdata queries the stored XML per row and parses it through a
 * temporary file with XmlDBC.LoadFile. DecodeBinData parses a UTF-8 XML blob in memory and fills
 * objects through XmlStep.ReadObject. Both append to the caller's list and never clear it, so
 * results from repeated calls accumulate.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using MySql.Data.MySqlClient;

namespace Common
{
    /// <summary>
    /// 通道测试用到的DBC
    /// </summary>
    public class DBCDecode
    {
        /// <summary>
        /// 读出通道一次测试的DBC(chl_dbc), 加到listDbc; testID为0时取当前测试
        /// </summary>
        public static void GetChlDBCdata(string svrIP, byte devType, ushort devID, byte unitID, int chlID, List<DBC> listDbc, SMBUS smbus, Grouping cusVarGroup, uint testID)
        {
            // A test ID of 0 is replaced by the channel's current test before querying, so every
            // row returned belongs to one test.
            if (testID == 0)
            {
                testID = MySql.GetCurrTestID(svrIP, devType, devID, unitID, chlID);
            }
            DataView dv = MySqlHelper.Execute(svrIP, "select dbc_xml from chl_dbc where dev_uid = @dev_uid and unit_id = @unit_id and chl_id = @chl_id and test_id = @test_id", true,
                new MySqlParameter("@dev_uid", ValueValidate.MakeDevUid(devType, devID)),
                new MySqlParameter("@unit_id", unitID),
                new MySqlParameter("@chl_id", chlID),
                new MySqlParameter("@test_id", testID));
            for (int i = 0; i < dv.Count; i++)
            {
                // Each row goes through its own temp file because XmlDBC.LoadFile reads from a
                // path; the finally block deletes it even when loading throws.
                string path = Path.GetTempFileName();
                try
                {
                    File.WriteAllText(path, Sql.ParseStr(dv, i, "dbc_xml"));
                    DBC dbc = XmlDBC.LoadFile(path);
                    // A null result from LoadFile is skipped, so an unreadable row just adds
                    // nothing.
                    if (dbc != null)
                    {
                        listDbc.Add(dbc);
                    }
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }

        /// <summary>
        /// 解析记录的 bin 数据(utf-8 的 xml: 根 BinData 下各 DBC 与 SMBUS), DBC 加到 listDbc, SMBUS 读入 smbus
        /// </summary>
        public static void DecodeBinData(byte[] binData, List<DBC> listDbc, SMBUS smbus)
        {
            if (binData == null || binData.Length == 0)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(binData));
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null)
                {
                    continue;
                }
                if (e.Name == "DBC")
                {
                    DBC dbc = new DBC();
                    XmlStep.ReadObject(e, dbc);
                    listDbc.Add(dbc);
                }
                else if (e.Name == "SMBUS")
                {
                    XmlStep.ReadObject(e, smbus);
                }
            }
        }
    }
}
