namespace Common
{
    /// <summary>
    /// 以转接板换算函数的结果为变量的条件：函数名与比较值
    /// </summary>
    public class ConvertFunCondition
    {
        public string FunName = string.Empty;
        public string CompareValue = string.Empty;

        public override string ToString()
        {
            return ToString(true);
        }

        /// <summary>
        /// bWithValue 为假时只有功能名(比较值另外显示)
        /// </summary>
        public string ToString(bool bWithValue)
        {
            return bWithValue ? string.Format("{0}:{1}", FunName, CompareValue) : FunName;
        }
    }
}
