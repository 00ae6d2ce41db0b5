namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// The field of a set that EditSetFields writes: its name, its comments, or the base name of
    /// the configuration it belongs to.
    /// </summary>
    public enum SetFieldType
    {
        Name,
        Comments,
        ConfigurationBaseName
    }
}
