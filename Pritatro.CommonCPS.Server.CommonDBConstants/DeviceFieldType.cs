namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The radio fields a grid edit changes. ModelConverter.EditLocalRadio sets each one on the
    /// radio entity through the property of the member's name, so a member is named exactly as
    /// that property. No caller names a member yet.
    /// </summary>
    public enum DeviceFieldType
    {
    }
}
