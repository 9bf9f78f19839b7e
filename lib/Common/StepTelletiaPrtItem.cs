/*
 * Groups a step's advanced protection into sections, each created empty, and counts how many items
 * are set. GetValidItemCount passes each section to CountSet, which inspects public instance
 * fields by reflection. Adding a field to a section class therefore changes the count without any
 * change here.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Common
{
    /// <summary>
    /// 工步的高级保护：整体、记录、安全、引线与各工步类型的保护
    /// </summary>
    public class StepTelletiaPrtItem
    {
        public TelletiaPrtWhole Whole = new TelletiaPrtWhole();
        public TelletiaPrtWholeRecord Record = new TelletiaPrtWholeRecord();
        public TelletiaPrtSafe Safe = new TelletiaPrtSafe();
        public TelletiaPrtLead Lead = new TelletiaPrtLead();
        public TelletiaPrtCCChg CCChg = new TelletiaPrtCCChg();
        public TelletiaPrtCVChg CVChg = new TelletiaPrtCVChg();
        public TelletiaPrtCCCVChg CCCVChg = new TelletiaPrtCCCVChg();
        public TelletiaPrtCCDChg CCDChg = new TelletiaPrtCCDChg();
        public TelletiaPrtRest Rest = new TelletiaPrtRest();
        public TelletiaPrtOther Other = new TelletiaPrtOther();

        /// <summary>
        /// 设了值的保护项数
        /// </summary>
        public int GetValidItemCount()
        {
            int count = 0;
            // Other is not in this list, so its items are never counted.
            foreach (object part in new object[] { Whole, Record, Safe, Lead, CCChg, CVChg, CCCVChg, CCDChg, Rest })
            {
                count += CountSet(part);
            }
            return count;
        }

        /// <summary>
        /// 一部分保护中设了值的项：非空的文字、非空的列表与设了的复合项
        /// </summary>
        private static int CountSet(object part)
        {
            int count = 0;
            if (part == null)
            {
                // A null section adds nothing.
                return 0;
            }
            foreach (FieldInfo f in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object v = f.GetValue(part);
                if (v is string)
                {
                    // Null and whitespace-only text count as unset.
                    count += string.IsNullOrWhiteSpace((string)v) ? 0 : 1;
                }
                else if (v is ICollection)
                {
                    // A non-empty collection counts once however many entries it has, e.g. a list
                    // of 3 adds 1.
                    count += ((ICollection)v).Count > 0 ? 1 : 0;
                }
                else if (v != null && !f.FieldType.IsValueType)
                {
                    // Any other non-null reference counts 1 regardless of its contents. Value-type
                    // fields such as numbers, bools or enums never count, even when non-zero.
                    count++;
                }
            }
            return count;
        }

        public StepTelletiaPrtItem Clone()
        {
            return this.DeepCopy();
        }
    }
}
