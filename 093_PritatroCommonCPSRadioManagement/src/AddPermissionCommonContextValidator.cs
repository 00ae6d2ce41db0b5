/*
 * Checks the entity of a permission model on every validation, whatever property changed. Success
 * clears EntityError to null. A CommonException sets it to the resource text for its error ID.
 * Models of other types are skipped.
 */
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class AddPermissionCommonContextValidator: IUIModelValidate
    {
        public void Validate(UIModelBase uiModel, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var service = ValidationServiceFactory.Instance.UIValidateService as PcruiValidaionService;
            var permissionContext = uiModel as AddPermissionCommonModel;
            if (permissionContext != null)
            {                
                try
                {
                    service.ValidatePermissionEntity(permissionContext.Entity);
                    permissionContext.EntityError = null;
                }
                catch(CommonException ex)
                {
                    permissionContext.EntityError = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(ex.ErrorId, null);
                }
            }
        }
    }
}
