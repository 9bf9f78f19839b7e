using System.Drawing;

namespace BTSDALib.DCIR
{
    /// <summary>
    /// DCIR计算的设置, 保存在当前用户配置目录的 DcirConfig.json
    /// </summary>
    public class DcirConfig : UserConfigFile<DcirConfig>
    {
        public Color DcirCurveColor { get; set; } = Color.Gray;
    }
}
