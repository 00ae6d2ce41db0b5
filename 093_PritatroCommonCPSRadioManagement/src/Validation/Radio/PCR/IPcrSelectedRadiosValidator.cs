using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR
{
    /// <summary>
    /// Tells whether the selected radios can have their firmware upgraded together.
    /// </summary>
    public interface IPcrSelectedRadiosValidator
    {
        bool CanUpgradeSelectedRadios(IList<RadioBase> selectedRadios);
    }
}
