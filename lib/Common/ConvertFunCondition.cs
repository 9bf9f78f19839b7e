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
            return string.Format("{0}:{1}", FunName, CompareValue);
        }
    }
}
