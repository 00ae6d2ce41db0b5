/*
 * Adds the cloud selection rules to the base checks. The first radio must have a product family.
 * Every selected radio must share that family and must agree with the first radio on being a
 * telephony model or not. A radio counts as telephony when its model number is at least twelve
 * characters long and has 'J' at index 8.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR
{
    public class PcrCloudSelectedRadiosValidator : PcrSelectedRadiosValidatorBase
    {
        private const char TelephonyModel = 'J';
        private const int PrimarySystemTypeLetterIndex = 8;
        private const int ModelNumberLength = 12;

        public override bool CanUpgradeSelectedRadios(IList<RadioBase> selectedRadios)
        {
            if (!base.CanUpgradeSelectedRadios(selectedRadios))
            {
                return false;
            }

            // ModelNumber is known to be non-empty here because the base check returned true.
            var isFirstRadioTelephony = IsTelephonyModel(_firstRadio.ModelNumber);
            // A first radio with no product family rejects the whole selection, even when no radio
            // has one.
            if (!_firstRadio.ProductFamily.HasValue)
            {
                return false;
            }

            return selectedRadios.All(
                x => _firstRadio.ProductFamily == x.ProductFamily &&
                     isFirstRadioTelephony == IsTelephonyModel(x.ModelNumber));
        }

        private bool IsTelephonyModel(string modelNumber)
        {
            // Short model numbers count as non-telephony rather than being indexed. For example,
            // "ABCDEFGHJ" (length 9) returns false even though index 8 is 'J'.
            if (modelNumber.Length < ModelNumberLength)
            {
                return false;
            }

            return modelNumber[PrimarySystemTypeLetterIndex] == TelephonyModel;
        }
    }
}
