namespace Common
{
    /// <summary>
    /// 二级辅助温度上限保护: 温度(℃), 出错次数, 冒烟次数
    /// </summary>
    public class SecondPrtAuxTemp
    {
        public float TempHF;
        public int ErrorCount;
        public int SmokeCount;
    }
}
