namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The kinds of host node a [HostNode(FieldName = kind, CategoryName = ..., FieldId = ...)] names.
    /// </summary>
    internal static class CategoryName
    {
        public const string Field = "Field";
        public const string RecSet = "RecSet";
        public const string Record = "Record";
    }
}
