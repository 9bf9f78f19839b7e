using Common;
using Common.Resource;
using System;
using System.Linq;

namespace WpfCommon.Models.Step
{
    public class StepErrorItemModel
    {
        /// <summary>
        /// isError 为假时只是提示(如读入时略去的不兼容项), 不妨碍保存与启动
        /// </summary>
        public StepErrorItemModel(bool isError)
        {
            IsError = isError;
        }

        public bool IsError { get; set; }
        public string StepIndex { get; set; }
        /// <summary>
        /// 出错的截止条件在工步中的序号, -1 为工步本身
        /// </summary>
        public int CutoffIndex { get; set; } = -1;
        public StepType.type? StepType { get; set; }
        public bool IsCompatibility { get; set; }
        public bool IsVar { get; set; }

        public string ParamType
        {
            get
            {
                if (IsCompatibility)
                {
                    return Resource.Compatibility;
                }

                if (string.IsNullOrWhiteSpace(this.StepIndex))
                {
                    if (!string.IsNullOrEmpty(this.ErrorMsg) && this.ErrorMsg.Contains(Resource.If))
                    {
                        return Resource.ifCnd;
                    }
                    if (IsVar)
                    {
                        return Resource.VarParam;
                    }
                    return Resource.wholeCnd;
                }
                if (IsVar)
                {
                    return Resource.VarParam;
                }
                return Resource.singleCnd;
            }
        }

        public string ErrorMsg { get; set; }
    }
}
