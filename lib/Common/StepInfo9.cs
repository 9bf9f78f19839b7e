/*
 * Keeps a 9-series test's step name and the channel's real-time parameters, and turns the latter
 * into a ChlRtCustom.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 9系列一个测试的工步信息: 工步名与通道上报的实时参数
    /// </summary>
    public class StepInfo9
    {
        public string StepName { get; set; } = string.Empty;

        public List<RtParam> ListRtParam { get; set; } = new List<RtParam>();

        public ChlRtCustom GetChlRtCustom()
        {
            // A new ChlRtCustom on each call, filled in list order.
            ChlRtCustom custom = new ChlRtCustom();
            custom.AddRange(ListRtParam);
            return custom;
        }
    }
}
