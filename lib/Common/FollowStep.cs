namespace Common
{
    /// <summary>
    /// 跟随工步参数
    /// </summary>
    public class FollowStep
    {
        public enum FollowType
        {
            Ignore,
            Cur,
            Power,
            Volt,
            CurVolt
        }

        public static string Text(FollowType t)
        {
            string name = Resource.Resource.ResourceManager.GetString("Follow_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }
    }
}
