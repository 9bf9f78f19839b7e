namespace Common
{
    /// <summary>
    /// 以转接板换算函数的结果为变量的条件：函数名与比较值(同转接板读功能的条件)
    /// </summary>
    public class ConvertFunCondition : AdapterCondition
    {
    }
}
