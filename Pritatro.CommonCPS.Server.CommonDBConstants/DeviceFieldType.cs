namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// A radio field that an edit changes; each name is the name of the entity property it sets (093 ModelConverter.EditLocalRadio). No caller names a member yet.
    /// </summary>
    public enum DeviceFieldType
    {
    }
}
