using System;

namespace Common
{
    /// <summary>
    /// 工步的一个条件：变量、比较、数值，满足后的动作与跳转工步
    /// </summary>
    public class ConditionStep
    {
        /// <summary>
        /// 设置的对象：工步变量、表达式、全局变量、SMBUS
        /// </summary>
        public enum SetType
        {
            Step,
            Expression,
            Groble,
            Smbus,
        }

        public string Variable = "";
        public string Compare = "";
        public string Value = "";
        public string Action = "";
        public string StepID = "";
    }
}
