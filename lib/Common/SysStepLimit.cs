namespace Common
{
    /// <summary>
    /// 工步参数的限值项
    /// </summary>
    public class SysStepLimit
    {
        public enum type
        {
            None
        }

        public static string Text(type t)
        {
            string name = Resource.Resource.ResourceManager.GetString("StepLimit_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }
    }
}
