using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// One row of the licenses-by-feature view: a feature and the number of radios that hold it.
    /// CapacityMaxLicense marks the rows of the Capacity Max license view.
    /// </summary>
    public class RadioLicenseFeatureViewBase : UIModelBase, ICopyable
    {
        public string FeatureID { get; set; }

        public string FeatureName { get; set; }

        public string ModelNumber { get; set; }

        public string FeatureNotice { get; set; }

        public string RadioCount { get; set; }

        public bool CapacityMaxLicense { get; set; }

        public virtual void CopyFrom(UIModelBase uiModel)
        {
            Utility.CopyObjectPublicProperties(uiModel, this, "Validator");
        }
    }
}
