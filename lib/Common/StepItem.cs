using System;

namespace Common
{
    /// <summary>
    /// 工步表中的一个工步
    /// </summary>
    public class StepItem
    {
        public int StepID;
        public StepType.type StepTypee = StepType.type.None;
        public string Remark = "";
        public StepLimit Limit = new StepLimit();
    }
}
