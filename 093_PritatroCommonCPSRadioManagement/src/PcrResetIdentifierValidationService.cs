/*
 * Checks reset-identifier fields one at a time. When a PropertyChanged event names RadioID, CAI or
 * LinkTypes, the matching value is checked and the result goes to that field's error property.
 * Radio ID and CAI go to the shared UI validation service, while link types are only checked for
 * null. Events for other properties change nothing.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.ComponentModel;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;

    public class PcrResetIdentifierValidationService : IUIModelValidate
    {
        public void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
            var resetIndetifiers = uiModel as ResetIdentifiersContext;
            var uiService = ValidationServiceFactory.Instance.UIValidateService as PcruiValidaionService;
            if (e == null)
                return;
            var errorMessage = string.Empty;
            if (e.PropertyName == "RadioID")
            {
                if (resetIndetifiers.RadioID == null)
                    errorMessage = Resources.RadioID_Cannot_Emtpy;
                else
                    uiService.ValidateRadioID(resetIndetifiers.RadioID, out errorMessage);
                // The error is assigned on every pass, so whatever the service returns replaces
                // any earlier message for this field.
                resetIndetifiers.RadioIDError = errorMessage;
            }
            else if (e.PropertyName == "CAI")
            {
                if (resetIndetifiers.CAI == null)
                    errorMessage = Resources.CAI_Cannot_Empty;
                else
                    uiService.ValidateCAI(resetIndetifiers.CAI, out errorMessage);
                resetIndetifiers.CAIError = errorMessage;
            }
            else if (e.PropertyName == "LinkTypes")
            {
                if (resetIndetifiers.LinkTypes == null)
                    errorMessage = Resources.LinkType_Cannot_Empty;

                // A non-null link type leaves the empty string here, which clears an earlier
                // error.
                resetIndetifiers.LinkTypesError = errorMessage;
            }
        }
    }
}
