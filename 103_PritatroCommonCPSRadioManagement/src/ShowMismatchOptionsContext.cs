/*
 * Holds two collections of FeatureOptionStatus for showing option mismatches, one for the radio's
 * feature options and one for its extended feature options. Each setter stores only a different
 * reference and calls RaisePropertyChanged only while IsLoading is false. The two collections are
 * independent, and both start null until assigned.
 */
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowMismatchOptionsContext : ContextBase
    {
        private ObservableCollection<FeatureOptionStatus> _radioFeatureOptionStatus;
        private ObservableCollection<FeatureOptionStatus> _extendedRadioFeatureOptionStatus;
        

        /// <summary>
        /// Only replacing the collection notifies here; adding to or removing from the existing one
        /// goes through the ObservableCollection's own change events.
        /// </summary>
        public ObservableCollection<FeatureOptionStatus> RadioFeatureOptionStatus
        {
            get
            {
                return _radioFeatureOptionStatus;
            }

            set
            {
                if (_radioFeatureOptionStatus != value)
                {
                    _radioFeatureOptionStatus = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("RadioFeatureOptionStatus");
                    }
                }
            }
        }

        public ObservableCollection<FeatureOptionStatus> ExtendedRadioFeatureOptionStatus
        {
            get
            {
                return _extendedRadioFeatureOptionStatus;
            }

            set
            {
                if (_extendedRadioFeatureOptionStatus != value)
                {
                    _extendedRadioFeatureOptionStatus = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("ExtendedRadioFeatureOptionStatus");
                    }
                }
            }
        }
    }
}
