namespace Common
{
    /// <summary>
    /// 一个电流区间 [CurrL, CurrH) 对应的内阻值
    /// </summary>
    public class CycleIRCurrSectionItem
    {
        public float CurrL;
        public float CurrH;
        public float IR;
    }
}
