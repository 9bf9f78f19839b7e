/*
 * Holds the special safety limits as text fields, the second-level protection groups as typed
 * objects, and the combination list ListN2Group. The counting and checking methods walk the public
 * fields by reflection, so a newly added field is picked up without editing them; field names and
 * types alone decide what is counted. Clone returns this.DeepCopy().
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 特殊(安全)保护参数: 数值为基本单位的文字, 空为不保护; V/I/T/P/S/FT/FP 为二级保护组合的条件, 空为不用
    /// </summary>
    public class TelletiaPrtSafe
    {
        public string auxPrtTempLowerFree;
        public string auxPrtTempUpperFree;
        public string auxPrtVoltLowerFree;
        public string auxPrtVoltUpperFree;
        public string fireTempH;
        public string fireTempH2;
        public string fireTempL;
        public string fireTempL2;
        public string FreeTempDrop;
        public string FreeTempRise;
        public string FreeVoltDrop;
        public string FreeVoltRise;
        public string prtCCDCDVInterval;
        public string prtCCDCDVValue;
        public string PrtVoltDropTime;
        public string prtVoltDropValue;
        public string prtVoltLowerFree;
        public string prtVoltUpperFree;
        public string TempChangeTime;
        /// <summary>
        /// An int, so the reflection counts below never include it.
        /// </summary>
        public int TempChangeChlCount;
        public SecondPrtAuxTemp SecondPrtAuxTempH;
        public SecondGroupV1 V1;
        public SecondGroupV2 V2;
        public SecondGroupV3 V3_1;
        public SecondGroupV4 V4;
        public SecondGroupV5 V5;
        public SecondGroupV6 V6;
        public SecondGroupV7 V7;
        public SecondGroupV8 V8;
        public SecondGroupV9 V9;
        public SecondGroupV10 V10;
        public SecondGroupI1 I1;
        public SecondGroupT1 T1;
        public SecondGroupT2 T2;
        public SecondGroupT3 T3;
        public SecondGroupT4 T4;
        public SecondGroupP1 P1;
        public SecondGroupP2 P2;
        public SecondGroupS1 S1;
        public SecondGroupFT1 FTL1;
        public SecondGroupFT1 FTL2;
        public SecondGroupFT3 FTL3;
        public SecondGroupFT4 FTL4;
        public SecondGroupFT4 FTL5;
        public SecondGroupFT1 FTR1;
        public SecondGroupFT1 FTR2;
        public SecondGroupFT3 FTR3;
        public SecondGroupFT4 FTR4;
        public SecondGroupFT4 FTR5;
        public SecondGroupFT1 FTU1;
        public SecondGroupFT1 FTU2;
        public SecondGroupFT3 FTU3;
        public SecondGroupFT4 FTU4;
        public SecondGroupFT4 FTU5;
        public SecondGroupFT1 FTD1;
        public SecondGroupFT1 FTD2;
        public SecondGroupFT3 FTD3;
        public SecondGroupFT4 FTD4;
        public SecondGroupFT4 FTD5;
        public SecondGroupFP1 FP1;
        public SecondGroupFP1 FP2;
        public SecondGroupFP3 FP3;
        public SecondGroupFP4 FP4;
        public SecondGroupFP4 FP5;
        /// <summary>
        /// 二级保护的组合表达式
        /// </summary>
        public List<ConditionStep> ListN2Group = new List<ConditionStep>();

        /// <summary>
        /// 设了值的安全保护项数（文字项）
        /// </summary>
        public int GetValidItemCount()
        {
            // Only string fields count, because "as string" gives null for group objects and the
            // int field; blank text is treated as unset. Fields whose names end in "2", such as
            // fireTempH2 and fireTempL2, go to GetValidSafe2Count instead, so setting fireTempH
            // "80" and fireTempH2 "90" gives 1 here and 1 there.
            int count = 0;
            foreach (System.Reflection.FieldInfo f in GetType().GetFields())
            {
                string v = f.GetValue(this) as string;
                if (!string.IsNullOrWhiteSpace(v) && !f.Name.EndsWith("2"))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 设了值的第二套安全保护项数（名字以 2 结尾的文字项）
        /// </summary>
        public int GetValidSafe2Count()
        {
            // Mirrors GetValidItemCount with the name test reversed, so each non-blank text field
            // falls in exactly one of the two counts; renaming a field to end, or stop ending, in
            // "2" moves it between them.
            int count = 0;
            foreach (System.Reflection.FieldInfo f in GetType().GetFields())
            {
                string v = f.GetValue(this) as string;
                if (!string.IsNullOrWhiteSpace(v) && f.Name.EndsWith("2"))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 是否设了二级保护组（某个组或组合表达式）
        /// </summary>
        public bool HasSafeGroup()
        {
            // A non-empty combination list is enough on its own, before any reflection.
            if (ListN2Group.Count > 0)
            {
                return true;
            }
            foreach (System.Reflection.FieldInfo f in GetType().GetFields())
            {
                // Any field whose declared type is SecondGroupBase or derives from it counts as
                // soon as it is non-null, whatever its contents.
                if (typeof(SecondGroupBase).IsAssignableFrom(f.FieldType) && f.GetValue(this) != null)
                {
                    return true;
                }
            }
            return false;
        }

        public TelletiaPrtSafe Clone()
        {
            return this.DeepCopy();
        }
    }
}
