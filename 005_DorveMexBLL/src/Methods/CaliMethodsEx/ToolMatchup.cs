namespace DorveMex.Methods.CaliMethodsEx
{
    /// <summary>
    /// 工装与设备通道的匹配
    /// </summary>
    public class ToolMatchup
    {
    }
}
