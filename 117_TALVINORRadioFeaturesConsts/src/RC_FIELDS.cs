namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Names of radio fields.
    /// </summary>
    public static class RC_FIELDS
    {
        public const string RC_PRVCYSVCTP_KEY_NAME = "RC_PRVCYSVCTP";
    }
}
