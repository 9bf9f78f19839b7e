/*
 * Adds the step's optional ATL protection to OtherValue and counts its valid items, giving zero
 * when it is unset.
 */
using Common;

namespace Steps
{
    public partial class OtherValue
    {
        /// <summary>
        /// 工步的 ATL 保护，没有设置时为空
        /// </summary>
        public StepTelletiaPrtItem AtlPrt { get; set; }

        internal int GetAtlPrtCount()
        {
            return AtlPrt == null ? 0 : AtlPrt.GetValidItemCount();
        }
    }
}
