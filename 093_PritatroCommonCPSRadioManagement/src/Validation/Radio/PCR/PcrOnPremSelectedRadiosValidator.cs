/*
 * Adds the on-premises selection rules to the base checks. The first radio must have a region.
 * Every selected radio must match its model number, compared case-insensitively under the current
 * culture, and its region.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR
{
    public class PcrOnPremSelectedRadiosValidator : PcrSelectedRadiosValidatorBase
    {
        public override bool CanUpgradeSelectedRadios(IList<RadioBase> selectedRadios)
        {
            if (!base.CanUpgradeSelectedRadios(selectedRadios))
            {
                return false;
            }

            // A missing region on the first radio rejects the selection. For example, two radios
            // that both lack a region give false.
            if (!_firstRadio.Region.HasValue)
            {
                return false;
            }

            return selectedRadios.All(x =>
                String.Equals(_firstRadio.ModelNumber, x.ModelNumber,
                    StringComparison.CurrentCultureIgnoreCase) &&
                _firstRadio.Region == ((PCRRadio)x).Region);
        }
    }
}
