namespace Common
{
    /// <summary>
    /// 记录间隔（基本单位）
    /// </summary>
    public class RecordStepItem
    {
        public double Value;
    }
}
