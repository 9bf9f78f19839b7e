/*
 * Event arguments that carry a list of SysStepLimit type values. The constructor stores the given
 * list reference, and Types remains settable afterwards.
 */
using System.Collections.Generic;
using WpfCommon.Models.Step;
using static Common.SysStepLimit;

namespace WpfStep.EventHandlers
{
    public class DeleteFromOtherStepEventArgs : System.EventArgs
    {
        public DeleteFromOtherStepEventArgs(List<type> types)
        {
            Types = types;
        }

        public List<type> Types { get; set; }
    }
}
