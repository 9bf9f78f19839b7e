namespace Common
{
    /// <summary>
    /// 自定义变量：名称与计算类型
    /// </summary>
    public class CustomVar
    {
        public string Name = "";
        public byte CusType;
        /// <summary>
        /// 单位(显示用)
        /// </summary>
        public string Unit = "";

        public CustomVar Clone()
        {
            return (CustomVar)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            CustomVar other = obj as CustomVar;
            return other != null && other.Name == Name && other.CusType == CusType;
        }

        public override int GetHashCode()
        {
            return (Name ?? "").GetHashCode() ^ CusType;
        }
    }
}
