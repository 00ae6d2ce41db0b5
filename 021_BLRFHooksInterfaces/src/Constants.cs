namespace BL.RFHooksInterfaces
{
    /// <summary>
    /// Names of the entity sets the family hooks look up in a document.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The top-level set of the virtual radio model (118's DB_Const.TopVirtualradiomodel).
        /// </summary>
        public const string Entity_VirtualRadioModel = "VirtualRadioModel";
    }
}
