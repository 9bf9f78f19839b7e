/*
 * Plain record of one channel's address with its barcode, remark and BDMS barcode, all strings
 * starting empty; BarcodeFile stores lists of it as XML.
 */
namespace Common
{
    /// <summary>
    /// 一个通道的条码、备注与 BDMS 条码
    /// </summary>
    public class BarcodeDefine
    {
        public byte DevType;
        public ushort DevID;
        public byte UnitID;
        public int ChlID;
        public string Barcode = string.Empty;
        public string Remark = string.Empty;
        public string BdmsBarcode = string.Empty;
    }
}
