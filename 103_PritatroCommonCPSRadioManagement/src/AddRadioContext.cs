/*
 * Passes one radio to an add-radio dialog through a plain property with no change notification.
 */
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddRadioContext : ContextBase
    {
        public RadioBase Radio { get; set; }
    }
}
