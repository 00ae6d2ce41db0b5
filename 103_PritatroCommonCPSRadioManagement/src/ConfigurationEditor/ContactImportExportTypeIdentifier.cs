namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor
{
    /// <summary>
    /// The role of a column in the contact CSV schema.
    /// </summary>
    public enum ContactImportExportTypeIdentifier
    {
        /// <summary>A plain value column.</summary>
        Normal,
        /// <summary>The column that identifies the contact (the primary field).</summary>
        Id,
        /// <summary>The new name to give the contact.</summary>
        Rename,
        /// <summary>A true/false column marking the contact (or call type) for deletion.</summary>
        Delete,
        /// <summary>A group whose children are named "CallType-Child" in the CSV header.</summary>
        CallType
    }
}
