namespace Pritatro.Security.SamlTokenComponent
{
    /// <summary>
    /// Represents a CompatibleClient element in the CompatibleClientsConfiguration section
    /// </summary>
    public class CompatibleClientInfo
    {
        /// <summary>
        /// All values are kept as the raw attribute strings, with no version parsing here.
        /// </summary>
        public string type
        {
            get; set;
        }

        public string minrmversion
        {
            get; set;
        }

        public string maxrmversion
        {
            get; set;
        }

        public string excludedrmversions
        {
            get; set;
        }
    }
}
