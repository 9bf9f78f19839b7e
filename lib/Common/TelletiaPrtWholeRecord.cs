/*
 * Six recording thresholds for the main and auxiliary channels, covering time, voltage, current
 * and temperature, all held as text; Clone returns this.DeepCopy().
 */
namespace Common
{
    /// <summary>
    /// 全局记录条件: 数值为基本单位的文字, 空为不记录
    /// </summary>
    public class TelletiaPrtWholeRecord
    {
        public string auxRecordTemp;
        public string auxRecordTime;
        public string auxRecordVolt;
        public string recordCurr;
        public string recordTime;
        public string recordVolt;

        public TelletiaPrtWholeRecord Clone()
        {
            return this.DeepCopy();
        }
    }
}
