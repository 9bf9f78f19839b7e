/*
 * Event arguments that hold a list of OtherParamItem entries. The constructor keeps the same list
 * reference it receives, and Items can be replaced later.
 */
using Common;
using System.Collections.Generic;
using WpfCommon.Models.Step;

namespace WpfStep.EventHandlers
{
    public class ApplyToAllStepEventArgs : System.EventArgs
    {
        public ApplyToAllStepEventArgs(List<OtherParamItem> items)
        {
            Items = items;
        }
        public List<OtherParamItem> Items { get; set; }
    }
}
