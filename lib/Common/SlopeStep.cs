namespace Common
{
    /// <summary>
    /// 斜坡工步参数
    /// </summary>
    public class SlopeStep
    {
        public enum type
        {
            I,
            U,
            Ramp
        }

        public static string Text(type t)
        {
            string name = Resource.Resource.ResourceManager.GetString("Slope_" + t, Resource.Resource.Culture);
            return string.IsNullOrEmpty(name) ? t.ToString() : name;
        }
    }
}
