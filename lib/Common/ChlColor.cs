namespace Common
{
    /// <summary>
    /// 通道状态颜色
    /// </summary>
    public class ChlColor
    {
        public enum type
        {
            Offline,
            Idle,
            Running,
            Pause,
            Stop,
            Finish,
            Protect
        }
    }
}
