/*
 * Base for the set-adding contexts. It holds the original and current set categories, whether a
 * force-load set may be added, and an UpdateActiveSet flag that defaults to true.
 */
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddSetsContext : ContextBase
    {
        public SetCategory OriginalSetCategory { get; set; }
        public SetCategory SetCategory { get; set; }
        public bool CanAddForceLoadSet { get; set; } 
        public bool UpdateActiveSet { get; set; } = true;
    }
}
