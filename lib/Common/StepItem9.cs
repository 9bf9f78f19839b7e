/*
 * One step of a 9-series step table: its setpoints, cutoff conditions with their jump actions, and
 * its own protection and record settings. All of them are created empty, so Step9.CheckStep can
 * read them without null checks.
 */
namespace Common
{
    /// <summary>
    /// 9系列工步表中的一个工步
    /// </summary>
    public class StepItem9
    {
        public int StepID;
        public StepType.type StepTypee = StepType.type.None;
        public StepValue StepValuee = new StepValue();
        public CutoffValue Cutoff = new CutoffValue();
        public StepPrtAndRecord Prt = new StepPrtAndRecord();

        public StepItem9()
        {
        }

        public StepItem9(StepType.type t)
        {
            StepTypee = t;
        }
    }
}
