namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// A key field that an edit changes. No caller, comment or data shows their numbers, so the members are numbered in the order of first use.
    /// </summary>
    public enum KeyFieldType
    {
        Id,
        Alias,
        KeyValue,
        Comment,
        Name,
        Key,
        KeyID,
        Comments,
        MatrixKey_KeyID,
        MatrixKey_Alias,
        MatrixKey_KeyValue,
        MatrixKey_Comments
    }
}
