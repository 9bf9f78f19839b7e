/*
 * Holds the list of current sections for cycle internal resistance, empty at first.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 循环内阻的电流分段
    /// </summary>
    public class CycleIRCurrSection
    {
        public List<CycleIRCurrSectionItem> ListSections = new List<CycleIRCurrSectionItem>();
    }
}
