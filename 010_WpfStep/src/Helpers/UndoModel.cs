/*
 * Holds a snapshot of step editor state: the standard and 9s step item lists, the step being
 * edited and the detail-visibility flag. It has only settable properties and no behaviour of its
 * own, so whoever fills and restores it decides what is copied.
 */
using Common;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using WpfCommon.Models.Step;
using WpfCommon.Models.Step9;

namespace WpfStep.Helpers
{
    public class UndoModel
    {
        /// <summary>
        /// 步骤项列表
        /// </summary>
        public List<StepItemModel> StepItemList { get; set; }

        /// <summary>
        /// 9s步骤项列表
        /// </summary>
        public List<StepItemModel9s> StepItem9sList { get; set; }


        /// <summary>
        /// 当前编辑的步骤
        /// </summary>
        public StepModel  EditingStep { get; set; }

        /// <summary>
        /// 是否显示详情
        /// </summary>
        public bool IsShowDetail { get; set; }
    }
}
