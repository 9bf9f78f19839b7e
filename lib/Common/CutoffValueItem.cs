namespace Common
{
    /// <summary>
    /// 截止条件项
    /// </summary>
    public class CutoffValueItem
    {
        public enum Type
        {
            _default
        }

        public static string Text(Type t)
        {
            string name = Resource.Resource.ResourceManager.GetString("Cutoff" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }
    }
}
