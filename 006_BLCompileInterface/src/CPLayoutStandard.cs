namespace BL.Compile.Interface
{
    /// <summary>
    /// The ISH layout standard of a codeplug. A compile manager gives it as a number
    /// (GetCPLayoutStdByProductFamilty). 2.0 lists carry no header entries; in 3.0 every item's data
    /// may start with a structure indicator byte and a list header holds its own entries.
    /// </summary>
    public enum CPLayout_Standard
    {
        Undefined = 0,
        s2_0 = 1,
        CPLStandardV2 = s2_0,
        StandardV2 = s2_0,
        s3_0 = 2,
        CPLStandardV3 = s3_0,
        V3 = s3_0
    }
}
