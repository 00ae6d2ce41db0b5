namespace TALVINOR.RadioFeatures.Consts
{
    public static class BaseConts
    {
        /// <summary>
        /// The permissions a radio group grants; the commands pass them to the access checks, whose
        /// other callers write the same permission as "modify".
        /// </summary>
        public static class RadioGroupAccess
        {
            public const string MODIFY = "modify";
        }
    }
}
