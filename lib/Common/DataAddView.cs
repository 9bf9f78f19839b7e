namespace Common
{
    /// <summary>
    /// 报文中自动递增的一段数据: 起始字节, 长度, 步长, 最大值, 是否启用, 字节序, 数据格式
    /// </summary>
    public class DataAddView
    {
        public string StartByte { get; set; } = "0";
        public string Len { get; set; } = "1";
        public string StepLen { get; set; } = "1";
        public string Max { get; set; } = "255";
        public bool Enable { get; set; }
        /// <summary>
        /// 0 Intel(低字节在前) 1 Motorola(高字节在前)
        /// </summary>
        public byte Order { get; set; }
        /// <summary>
        /// 0 无符号 1 有符号
        /// </summary>
        public byte DataFormat { get; set; }

        public DataAddView Clone()
        {
            return (DataAddView)MemberwiseClone();
        }

        public string GetEnable()
        {
            return Enable ? Resource.Resource.enable : Resource.Resource.disable;
        }

        public void SetEnable(string text)
        {
            Enable = text == Resource.Resource.enable;
        }

        public string GetOrder()
        {
            return Order == 1 ? "Motorola" : "Intel";
        }

        public void SetOrder(string text)
        {
            Order = (byte)(text == "Motorola" ? 1 : 0);
        }

        public string GetDataFormat()
        {
            return DataFormat == 1 ? Resource.Resource.Signed : Resource.Resource.Unsigned;
        }

        public void SetDataFormat(string text)
        {
            DataFormat = (byte)(text == Resource.Resource.Signed ? 1 : 0);
        }
    }
}
