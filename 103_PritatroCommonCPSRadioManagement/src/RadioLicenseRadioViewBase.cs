namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

    /// <summary>
    /// One row of the licence view by radio: a radio and how many features it holds.
    /// </summary>
    public class RadioLicenseRadioViewBase : UIModelBase, ICopyable
    {
        public string FeatureCount { get; set; }

        public string ModelNumber { get; set; }

        public string RadioAlias { get; set; }

        public string SerialNumber { get; set; }

        public Guid? RadioGUID { get; set; }

        /// <summary>
        /// Copies every public property from the source except Validator, as RadioLicenseBase does.
        /// </summary>
        public virtual void CopyFrom(UIModelBase uiModel)
        {
            Utility.CopyObjectPublicProperties(uiModel, this, "Validator");
        }
    }
}
