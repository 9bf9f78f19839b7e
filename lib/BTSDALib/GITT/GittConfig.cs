using System.Drawing;

namespace BTSDALib.GITT
{
    /// <summary>
    /// GITT计算的设置, 保存在当前用户配置目录的 GittConfig.json
    /// </summary>
    public class GittConfig : UserConfigFile<GittConfig>
    {
        public Color CurveColor { get; set; } = Color.Gray;
    }
}
