namespace CommonUtility
{
    /// <summary>
    /// Element names of a device's licence (CFS) XML.
    /// </summary>
    public static class LicenseTags
    {
        public static readonly string LICENSES = "LICENSES";
        public static readonly string LICENSE_STATUS = "STATUS";
        public static readonly string LISTID = "ListID";
    }
}
