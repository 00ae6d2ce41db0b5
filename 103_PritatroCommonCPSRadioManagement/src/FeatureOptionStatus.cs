/*
 * Holds one feature row for display. Name, notice, status text, counts, the mismatch flag and
 * tooltips raise a change notice on every set, even when the value is the same, while the IDs and
 * Visible are plain properties that notify nothing.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class FeatureOptionStatus : UIModelBase
    {
        private string featureName;
        public string FeatureName
        {
            get
            {
                return featureName;
            }
            set
            {
                this.featureName = value;
                this.RaisePropertyChanged("FeatureName");
            }
        }

        private string featureNotice;
        public string FeatureNotice
        {
            get
            {
                return this.featureNotice;
            }
            set
            {
                this.featureNotice = value;
                this.RaisePropertyChanged("FeatureNotice");
            }
        }

        /// <summary>
        /// Null when no parent ID is given.
        /// </summary>
        public int? ParentFeatureID { get; set; }

        public int FeatureID { get; set; }

        private string featureStatus;
        public string FeatureStatus 
        { 
            get
            {
                return featureStatus;
            }
            set
            {
                this.featureStatus = value;
                this.RaisePropertyChanged("FeatureStatus");
            }
        }

        private string featureCounts;
        public string FeatureCounts
        {
            get
            {
                return featureCounts;
            }
            set
            {
                this.featureCounts = value;
                this.RaisePropertyChanged("FeatureCounts");
            }
        }

        private bool isMismatchNeedFix;
        public bool IsMismatchNeedFix
        {
            get
            {
                return this.isMismatchNeedFix;
            }
            set
            {
                this.isMismatchNeedFix = value;
                this.RaisePropertyChanged("IsMismatchNeedFix");
            }
        }

        /// <summary>
        /// Starts true; later changes are not announced, because this property raises no notice.
        /// </summary>
        public bool Visible { get; set; } = true;

        private string tooltips;
        public string Tooltips
        {
            get
            {
                return this.tooltips;
            }
            set
            {
                this.tooltips = value;
                this.RaisePropertyChanged("Tooltips");
            }
        }
    }
}
