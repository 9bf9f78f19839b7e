namespace Common
{
    /// <summary>
    /// 脉冲工步参数
    /// </summary>
    public class PulseStep
    {
        public enum type
        {
            I
        }

        public static string Text(type t)
        {
            string name = Resource.Resource.ResourceManager.GetString("Pulse_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }
    }
}
