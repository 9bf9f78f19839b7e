using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 9系列工步的截止条件表(主截止条件与 IF 跳转条件)
    /// </summary>
    public class CutoffValue
    {
        public List<CutoffValueItem> ListCutoff = new List<CutoffValueItem>();
    }
}
