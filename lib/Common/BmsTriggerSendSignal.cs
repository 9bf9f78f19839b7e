using System;
using System.Collections.Generic;

namespace Common
{
    public class BmsTriggerSendSignal
    {
        /// <summary>
        /// 参数在哪里编辑: 工步的其他参数、DBC/SMBUS 条件表、跳转、IF 的 DBC/SMBUS 条件
        /// </summary>
        public enum SrcType
        {
            StepOther,
            DBC,
            SMBUS,
            GoTo,
            DbcIf,
            SmbusIf,
        }
    }
}
