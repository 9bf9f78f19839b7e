namespace Common
{
    /// <summary>
    /// 以转接板读功能的值为变量的条件：读功能名与比较值
    /// </summary>
    public class AdapterCondition
    {
        public string FunName = string.Empty;
        public string CompareValue = string.Empty;

        public override string ToString()
        {
            return string.Format("{0}:{1}", FunName, CompareValue);
        }
    }
}
