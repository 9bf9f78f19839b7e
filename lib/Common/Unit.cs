namespace Common
{
    /// <summary>
    /// 单位
    /// </summary>
    public class Unit
    {
        public enum UnitIndex
        {
            V,
            A,
        }
    }
}
