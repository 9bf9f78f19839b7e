/*
 * Holds one auto-increment span of message bytes as entered text; Clone's shallow copy is enough
 * since every field is a value or string.
 */
namespace Common
{
    /// <summary>
    /// bin/RS485 报文中一段自增数据：起始字节、长度、步长、最大值、字节序与数据格式
    /// </summary>
    public class DBCDataAdd
    {
        public bool Add;
        public byte Order;
        public int DataFormat;
        public string StartByte = "0";
        public string Len = "1";
        public string StepLen = "1";
        public string MaxValue = "";

        public DBCDataAdd Clone()
        {
            return (DBCDataAdd)MemberwiseClone();
        }
    }
}
