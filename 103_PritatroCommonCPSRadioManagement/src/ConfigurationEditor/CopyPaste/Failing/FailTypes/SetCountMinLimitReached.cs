/*
 * Records a set that cannot be removed because its category is at its minimum count. Model is that
 * set, and ToString returns the RMC_Cannot_paste_set_min_limit_reached text without formatting
 * anything into it.
 */
using MR = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes
{
    public class SetCountMinLimitReached : IFailType
    {
        public SetCountMinLimitReached(Set cannotBeRemoved)
        {
            CannotBeRemoved = cannotBeRemoved;
            // Always null, so duplicates for the same set collapse to one entry.
            InvalidValue = null;
        }

        public UIModelBase Model
        {
            get { return CannotBeRemoved; }
        }

        public Set CannotBeRemoved { get; }

        public string InvalidValue { get; set; }

        public override string ToString()
        {
            var message = MR.RMC_Cannot_paste_set_min_limit_reached;
            return message;
        }
    }
}
