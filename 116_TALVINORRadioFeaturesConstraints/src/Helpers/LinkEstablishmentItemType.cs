namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// The LinkEstablishment set and the fields of it the constraints read.
    /// </summary>
    internal static class LinkEstablishmentItemType
    {
        public const string MTST_REPEATERTYPE = "MTST_REPEATERTYPE";
        public const string RecordSet = "LinkEstablishment";
    }
}
