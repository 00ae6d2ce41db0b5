namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

    /// <summary>
    /// One row of the licence view by feature: a feature and how many radios hold it.
    /// </summary>
    public class RadioLicenseFeatureViewBase : UIModelBase, ICopyable
    {
        public string FeatureID { get; set; }

        public string FeatureName { get; set; }

        public string FeatureNotice { get; set; }

        public string RadioCount { get; set; }

        /// <summary>
        /// Copies every public property from the source except Validator, as RadioLicenseBase does.
        /// </summary>
        public virtual void CopyFrom(UIModelBase uiModel)
        {
            Utility.CopyObjectPublicProperties(uiModel, this, "Validator");
        }
    }
}
