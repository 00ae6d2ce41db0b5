namespace Pritatro.Security.SamlTokenComponent
{
    /// <summary>
    /// Represents a DiscoveryEndpoint element in the DiscoveryConfig section
    /// </summary>
    public class DiscoveryEndpointInfo
    {
        /// <summary>
        /// Raw attribute strings, with no validation of the address or binding.
        /// </summary>
        public string address
        {
            get; set;
        }

        public string binding
        {
            get; set;
        }

        public string bindingConfiguration
        {
            get; set;
        }
    }
}
