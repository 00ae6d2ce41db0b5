namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// A radio field that an edit changes; each name is the name of the entity property it sets (093 ModelConverter.EditLocalRadio).
    /// The members are the radio columns that 093's PcruiValidaionService lets an edit change.
    /// </summary>
    public enum DeviceFieldType
    {
        SerialNumber,
        RadioAlias,
        Comments,
    }
}
