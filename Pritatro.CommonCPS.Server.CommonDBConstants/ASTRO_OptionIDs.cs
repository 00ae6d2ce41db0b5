namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Callers name the type but none of its members. It has the one member that lets
    /// XmlSerializer take the types that hold it (ASTRO_OptionIDDefinition, in every DBNode
    /// serializer): an enum with no member can't be serialized. None is no option.
    /// </summary>
    public enum ASTRO_OptionIDs
    {
        None = 0,
    }
}
