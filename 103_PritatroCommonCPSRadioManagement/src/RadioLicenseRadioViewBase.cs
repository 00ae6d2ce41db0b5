using System;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// One row of the licenses-by-radio view: a radio and the number of features it holds; in the
    /// Capacity Max license view (CapacityMaxLicense) also its system and registered quantity.
    /// </summary>
    public class RadioLicenseRadioViewBase : UIModelBase, ICopyable
    {
        public Guid? RadioGUID { get; set; }

        public string RadioAlias { get; set; }

        public string SerialNumber { get; set; }

        public string ModelNumber { get; set; }

        public RegionName? Region { get; set; }

        public string FeatureCount { get; set; }

        public string SystemName { get; set; }

        public int Quantity { get; set; }

        public bool CapacityMaxLicense { get; set; }

        public virtual void CopyFrom(UIModelBase uiModel)
        {
            Utility.CopyObjectPublicProperties(uiModel, this, "Validator");
        }
    }
}
