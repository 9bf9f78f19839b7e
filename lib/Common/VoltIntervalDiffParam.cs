namespace Common
{
    /// <summary>
    /// 间隔压差: 每隔 IntervalTime 秒比较一次电压, 变化超过 DiffVolt(V) 时按 RecordTime 秒记录
    /// </summary>
    public class VoltIntervalDiffParam
    {
        public double RecordTime;
        public double IntervalTime;
        public double DiffVolt;

        public string Text()
        {
            return string.Format("{0}s {1}V {2}s", IntervalTime, DiffVolt, RecordTime);
        }
    }
}
