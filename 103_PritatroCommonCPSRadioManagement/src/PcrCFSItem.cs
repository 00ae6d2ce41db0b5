using System;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    ///  model for CFS item which will be uploaded to PCR.
    /// </summary>
    public class PcrCFSItem : UIModelBase
    {
        /// <summary>
        /// Values are held as plain strings except FeatureID; nothing here parses or checks them.
        /// </summary>
        public String FeatureName { get; set; }
        public String FeatureStauts { get; set; }
        public String LicenseQuantity { get; set; }
        public String FeatureNotice { get; set; }
        public Int32 FeatureID { get; set; }
    }
}
