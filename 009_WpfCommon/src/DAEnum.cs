/*
 * Defines the entries of a right-click menu and how they are arranged and labelled. RightMenuType
 * lists every possible entry, and AllCollegeRigthMenuType gives the ordered top-level entries.
 * CollegeSubRightMenuType holds the child entries under Copy, CapProgram and CalcSet. Text maps
 * any entry to its display string, taken mostly from the localized resources.
 */
using System.Collections.Generic;

namespace WpfCommon
{
    public class DAEnum
    {
        /// <summary>
        /// Members without explicit values are numbered from 0 (undefine) to 38 (GITT). Inserting a
        /// member in the middle renumbers every member after it, which matters wherever these
        /// values are stored or compared as integers.
        /// </summary>
        public enum RightMenuType
        {
            undefine,
            ExpandOrColapse,
            CollapseCycle,
            CollapseStep,
            CollapseDetail,
            ExpandCycle,
            ExpandStep,
            ExpandDetail,
            CollapseUp,
            ExpendRange,
            SystemSet,
            Copy,
            CopyRow,
            CopyCol,
            CopyColByCycle,
            CopyRowWithRest,
            ChlInfo,
            FreeData,
            Log,
            MarkingDCIR,
            Export,
            Print,
            PrintPreview,
            CycleStatisttics,
            CurveSet,
            RecordLight,
            TipLight,
            WarningLight,
            ErrorLight,
            CustomExpandColapse,
            UnitSet, //单位设置
            CapProgram,
            CalcSet, //计算设置
            EnableCapAccumulation,
            CancelCapAccumulation,
            SupCap,
            PlatVolt,
            DCIR,
            GITT,

            /// <summary>
            /// Its fixed value of 10000 keeps it apart from the auto-numbered members as long as
            /// fewer than 10000 members come before it.
            /// </summary>
            Strip = 10000
        }

        /// <summary>
        /// Strip occurs three times, splitting the entries into four groups: collapse and copy
        /// entries; unit and capacity settings; statistics and calculation settings; and channel
        /// info, log and export. Many RightMenuType members are not listed here at all.
        /// </summary>
        public static RightMenuType[] AllCollegeRigthMenuType = {
                 RightMenuType.CollapseUp,
                RightMenuType.CustomExpandColapse,
                RightMenuType.Copy,
                RightMenuType.Strip,
                RightMenuType.UnitSet,
                RightMenuType.CapProgram,
                RightMenuType.Strip,
                RightMenuType.CycleStatisttics,
                RightMenuType.CalcSet,
                RightMenuType.Strip,
                RightMenuType.ChlInfo,
                RightMenuType.Log,
                RightMenuType.Export
            };

        /// <summary>
        /// Keys are top-level entries that own child entries, and an entry with no key here has
        /// none. Every child listed has a case in Text, so each gets a label.
        /// </summary>
        public static Dictionary<RightMenuType, RightMenuType[]> CollegeSubRightMenuType = new Dictionary<RightMenuType, RightMenuType[]>()
        {
            {
                RightMenuType.Copy,new  []{
                RightMenuType.CopyRow,
                RightMenuType.CopyColByCycle,
                RightMenuType.CopyCol
                }
            },
            {
                RightMenuType.CapProgram,new  []{
                RightMenuType.EnableCapAccumulation,
                RightMenuType.CancelCapAccumulation,
                }
            },
                {
                RightMenuType.CalcSet,new  []{
                RightMenuType.SupCap,
                RightMenuType.PlatVolt,
                RightMenuType.DCIR,
                RightMenuType.GITT
                }
            }
        };

        /// <summary>
        /// Returns the label for an entry. It gives a localized resource string for each top-level
        /// and child entry used in the two tables above, and literal text for DCIR and GITT. Every
        /// other member, including Strip and entries such as Print that neither table lists, gets
        /// an empty string.
        /// </summary>
        public static string Text(RightMenuType t)
        {
            string name = string.Empty;
            switch (t)
            {
                case RightMenuType.CollapseUp:
                    name = Common.Resource.Resource.CollapseUp;
                    break;
                case RightMenuType.CustomExpandColapse:
                    name = Common.Resource.Resource.assignExpandCol;
                    break;
                case RightMenuType.Copy:
                    name = Common.Resource.Resource.copy;
                    break;
                case RightMenuType.UnitSet:
                    name = Common.Resource.Resource.unitSet;
                    break;
                case RightMenuType.CapProgram:
                    name = Common.Resource.Resource.capProgram;
                    break;
                case RightMenuType.CycleStatisttics:
                    name = Common.Resource.Resource.CycleStatistics;
                    break;
                case RightMenuType.CalcSet:
                    name = Common.Resource.Resource.calculateSet;
                    break;
                case RightMenuType.ChlInfo:
                    name = Common.Resource.Resource.ChlInfo;
                    break;
                case RightMenuType.Log:
                    name = Common.Resource.Resource.ViewLog;
                    break;
                case RightMenuType.Export:
                    name = Common.Resource.Resource.exportReport;
                    break;
                //子菜单
                case RightMenuType.CopyRow:
                    name = Common.Resource.Resource.copySelRow;
                    break;
                case RightMenuType.CopyColByCycle:
                    name = Common.Resource.Resource.copySelColByCycle;
                    break;
                case RightMenuType.CopyCol:
                    name = Common.Resource.Resource.copySelCol;
                    break;
                case RightMenuType.EnableCapAccumulation:
                    name = Common.Resource.Resource.enableCapAccumulation;
                    break;
                case RightMenuType.CancelCapAccumulation:
                    name = Common.Resource.Resource.disableCapAccumulation;
                    break;
                case RightMenuType.SupCap:
                    name = Common.Resource.Resource.SupCap;
                    break;
                case RightMenuType.PlatVolt:
                    name = Common.Resource.Resource.platVolt;
                    break;
                case RightMenuType.DCIR:
                    // The DCIR and GITT labels are fixed strings, not resource lookups, so they
                    // read the same in every language.
                    name = "DCIR";
                    break;
                case RightMenuType.GITT:
                    name = "GITT";
                    break;
            }
            return name;
        }
    }
}
