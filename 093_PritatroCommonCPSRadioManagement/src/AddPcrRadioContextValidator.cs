/*
 * Rechecks only the PCR radio field named by the property change and writes the matching error
 * property. Each field is passed to the UI validation service. The service returns a message
 * through an out parameter and, for some fields, throws CommonException, whose error ID is turned
 * into resource text. A null event or an unlisted property name changes nothing.
 */
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class AddPcrRadioContextValidator : IUIModelValidate
    {
        public void Validate(UIModelBase uiModel, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var service = ValidationServiceFactory.Instance.UIValidateService as PcruiValidaionService;
            var pcrRadio = uiModel as PCRRadio;
            // Without an event there is no property name to route on, so the call returns before
            // any field is touched.
            if (e == null) { return; }
            string message;
            if (e.PropertyName == nameof(PCRRadio.SerialNumber))
            {
                // An empty serial number is not validated. Its error is cleared to null, so a
                // blank field shows no error.
                if (string.IsNullOrEmpty(pcrRadio.SerialNumber))
                {
                    pcrRadio.SerialNumberError = null;
                }
                else
                {
                    try
                    {
                        service.ValidateSerialNumber(pcrRadio.SerialNumber, out message);
                        // The out message is stored as returned, so whatever the service gives for
                        // a passing value becomes the error text.
                        pcrRadio.SerialNumberError = message;
                     }
                    catch(CommonException ex)
                    {
                        pcrRadio.SerialNumberError =  Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ex.ErrorId, null);
                    }
                }
            }
            else if (e.PropertyName == nameof(PCRRadio.RadioAlias))
            {
                try
                {
                    service.ValidateRadioAlias(pcrRadio.RadioAlias, out message);
                    pcrRadio.RadioAliasError = message;
                }
                catch(CommonException ex)
                {
                    pcrRadio.RadioAliasError = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ex.ErrorId, null);
                }
            }
            else if (e.PropertyName == nameof(PCRRadio.CAI))
            {
                // The CAI and radio ID calls sit outside try blocks, so any exception they raise
                // reaches the caller of Validate.
                service.ValidateCAI(pcrRadio.CAI, out message);
                pcrRadio.CAIError = message;
            }
            else if (e.PropertyName == nameof(PCRRadio.RadioId))
            {
                service.ValidateRadioID(pcrRadio.RadioId, out message);
                pcrRadio.RadioIDError = message;
            }
            else if (e.PropertyName == nameof(PCRRadio.SubscriberIP))
            {
                try
                {
                    // The IP and port checks receive the whole radio rather than a single value;
                    // the false flag is passed through unchanged.
                    service.ValidateRadioIP(pcrRadio, out message, false);
                    pcrRadio.RadioIPError = message;
                }
                catch(CommonException ex)
                {
                    pcrRadio.RadioIPError = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ex.ErrorId, null);
                }
            }
            else if (e.PropertyName == nameof(PCRRadio.SubscriberPort))
            {
                try
                {
                    service.ValidateRadioPort(pcrRadio, out message);
                    pcrRadio.RadioPortError = message;
                }
                catch(CommonException ex)
                {
                    pcrRadio.RadioPortError = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ex.ErrorId, null);
                }
            }
        }
    }
}
