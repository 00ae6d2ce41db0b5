/*
 * Wraps an MSI.ActivationInfo and exposes its activation count and ID as properties that read and
 * write the inner object directly, with implicit conversions in both directions.
 */
namespace CommonLicenseInterfaceWrapper
{
    public class ActivationInfo
    {
        private MSI.ActivationInfo wrapped = new MSI.ActivationInfo();

        /// <summary>
        /// Runs the shared loader the first time this type is used; Load returns at once after its
        /// first call.
        /// </summary>
        static ActivationInfo() { 
            CommonLicenseInterfaceDllLoader.Load();
        }

        /// <summary>
        /// Returns the inner object itself, so edits through either reference are seen by both; a
        /// null wrapper throws NullReferenceException here.
        /// </summary>
        public static implicit operator MSI.ActivationInfo(ActivationInfo parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator ActivationInfo(MSI.ActivationInfo parameter)
        {
            return new ActivationInfo() { wrapped = parameter };
        }

        public int activationCount { get => wrapped.activationCount; set => wrapped.activationCount = value; }
        public string activationId { get => wrapped.activationId; set => wrapped.activationId = value; }
    }
} 
