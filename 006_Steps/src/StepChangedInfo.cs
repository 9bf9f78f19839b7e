/*
 * Plain data record of one parameter change on a step: the step, the parameter, and its previous
 * and current values as strings.
 */
using Common;

namespace Steps
{
    public class StepChangedInfo
    {
        public int StepID { get; set; }
        public Common.StepType.type StepType { get; set; }
        public string ParamName { get; set; }
        public string LastValue { get; set; }
        public string CurValue { get; set; }
    }
}
