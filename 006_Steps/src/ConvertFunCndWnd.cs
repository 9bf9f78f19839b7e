/*
 * Adapter condition dialog for ConvertFunCondition. NewParam supplies that type, and Param reads
 * the base value through "as", which gives null for any other AdapterCondition.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 以转接板换算函数的结果为变量的条件
    /// </summary>
    public class ConvertFunCndWnd : AdapterCndWnd
    {
        public new ConvertFunCondition Param
        {
            get { return base.Param as ConvertFunCondition; }
            set { base.Param = value; }
        }

        public ConvertFunCndWnd()
        {
            Text = ConditionStep.Text(ConditionStep.type.ConvertFun);
        }

        protected override AdapterCondition NewParam()
        {
            return new ConvertFunCondition();
        }
    }
}
