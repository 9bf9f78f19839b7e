namespace Common
{
    /// <summary>
    /// 比较方式
    /// </summary>
    public class CompareBase
    {
        public enum compareType
        {
            None,
            type_equal,
            type_equal_valid,
            type_less,
            type_less_equal,
            type_great_equal
        }

        public static string Text(compareType t)
        {
            string name = Resource.Resource.ResourceManager.GetString("Compare_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }
    }
}
