namespace Regedit
{
    /// <summary>
    /// 软件注册信息; 程序只保存它的引用
    /// </summary>
    public class BTSRegedit
    {
    }
}
