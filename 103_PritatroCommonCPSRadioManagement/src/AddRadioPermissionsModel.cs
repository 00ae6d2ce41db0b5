namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Encapsulates an ADFS Radio Permission: the entity the permissions are granted to and the
    /// radio permissions selected (AddPermissionCommonModel).
    /// </summary>
    public class AddRadioPermissionsModel : AddPermissionCommonModel
    {
    }
}
