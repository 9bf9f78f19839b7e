/*
 * Looks up the key prefix plus value in the current resource culture ("Environment_" and Temp give
 * "Environment_Temp"); a missing or empty entry falls back to value.ToString().
 */
namespace Common
{
    /// <summary>
    /// 枚举值的显示文字: 资源中键为"前缀+名称"的文字, 没有时用名称
    /// </summary>
    public static class EnumText
    {
        public static string Get(string prefix, object value)
        {
            string name = Resource.Resource.ResourceManager.GetString(prefix + value, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? value.ToString() : name;
        }
    }
}
