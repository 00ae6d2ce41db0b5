/*
 * Holds the selection check shared by the on-premises and cloud validators. BuildValidator picks
 * between them with the RadioCentral flag. CanUpgradeSelectedRadios rejects a null or empty list,
 * a first entry that is not a PCRRadio, and an empty model number. It stores the first radio in
 * _firstRadio. Subclass overrides call it first, and they read _firstRadio only after it returns
 * true.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR
{
    public abstract class PcrSelectedRadiosValidatorBase : IPcrSelectedRadiosValidator
    {
        /// <summary>
        /// This field is overwritten on each call that reaches a PCR first radio, so one instance
        /// keeps state between calls.
        /// </summary>
        protected PCRRadio _firstRadio;
        
        public static IPcrSelectedRadiosValidator BuildValidator()
        {
            if (!RuntimeInfo.RadioCentral)
            {
                var onPremValidator = new PcrOnPremSelectedRadiosValidator();
                return onPremValidator;
            }
            else
            {
                var cloudValidator = new PcrCloudSelectedRadiosValidator();
                return cloudValidator;
            }
        }

        public virtual bool CanUpgradeSelectedRadios(
            IList<RadioBase> selectedRadios)
        {
            if (selectedRadios == null || selectedRadios.Count == 0)
            {
                return false;
            }

            var firstRadioBase = selectedRadios.First();
            // Only the first entry's type is checked here. Subclasses compare the other entries
            // against it.
            var firstPcrRadio = firstRadioBase as PCRRadio;
            if (firstPcrRadio == null)
            {
                return false;
            }

            // The field is assigned before the model-number check, so even a selection rejected
            // below updates it.
            _firstRadio = firstPcrRadio;

            // ModelNumber should always have value, save for an exception, so this is more of a safety net.
            if (string.IsNullOrEmpty(_firstRadio.ModelNumber))
            {
                return false;
            }

            return true;
        }
    }
}
