namespace Common
{
    /// <summary>
    /// PLC 状态条件：地址与期望的状态值
    /// </summary>
    public class PlcStatusCond
    {
        public string Address = string.Empty;
        public string Status = string.Empty;

        public override string ToString()
        {
            return string.Format("{0}={1}", Address, Status);
        }
    }
}
