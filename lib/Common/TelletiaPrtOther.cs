/*
 * Declares no fields; Clone returns this.DeepCopy() like the other protection classes.
 */
namespace Common
{
    /// <summary>
    /// 高级保护中不属于各工步类型的其他项
    /// </summary>
    public class TelletiaPrtOther
    {
        public TelletiaPrtOther Clone()
        {
            return this.DeepCopy();
        }
    }
}
