/*
 * Wraps an MSI.FeatureInfo naming a feature and version to ask about; the client's queryFeatures
 * and queryFeaturesFromResponse take it.
 */
namespace CommonLicenseInterfaceWrapper
{
    public class FeatureInfo
    {
        private MSI.FeatureInfo wrapped = new MSI.FeatureInfo();

        static FeatureInfo() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.FeatureInfo(FeatureInfo parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator FeatureInfo(MSI.FeatureInfo parameter)
        {
            return new FeatureInfo() { wrapped = parameter };
        }

        /// <summary>
        /// Both strings go straight to the inner constructor, which replaces the inner object made
        /// by the field initializer; no checks are made here.
        /// </summary>
        public FeatureInfo(string featureName, string featureVersion)
        {
            wrapped = new MSI.FeatureInfo(featureName, featureVersion);
        }

        public FeatureInfo()
        {
            wrapped = new MSI.FeatureInfo();
        }
        
        public string featureName { get => wrapped.featureName; set => wrapped.featureName = value; }
        public string featureVersion { get => wrapped.featureVersion; set => wrapped.featureVersion = value; }

    }
    
}
