/*
 * Holds what a view of a radio's VA packs needs: a RadioBase and a collection of VoiceDetailInfo
 * rows, plus a TotalSize derived from the rows. Each is set only on a new reference and announced
 * only outside loading.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowVAPacksContext : ContextBase
    {
        private RadioBase _radio = null;
        private ObservableCollection<VoiceDetailInfo> _vaPacksDetailInfo;
        
        /// <summary>
        /// Gets and sets Radio model in ShowVAPacksView.
        /// </summary>
        public RadioBase Radio
        {
            get
            {
                return _radio;
            }

            set
            {
                if (_radio != value)
                {
                    _radio = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged(@"Radio");
                    }
                }
            }
        }

        public ObservableCollection<VoiceDetailInfo> VAPacksDetailInfo
        {
            get
            {
                return _vaPacksDetailInfo;
            }

            set
            {
                if (_vaPacksDetailInfo != value)
                {
                    _vaPacksDetailInfo = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("VAPacksDetailInfo");
                    }
                }
            }
        }

        /// <summary>
        /// Summed again on each read: every PackageSize is parsed with int.Parse in the current
        /// culture, so rows "500", "250" and "0" give 750. A null or empty collection gives 0, and
        /// a non-numeric size throws. Nothing here raises a notification for TotalSize.
        /// </summary>
        public int TotalSize
        {
            get
            {
                if (_vaPacksDetailInfo == null || !_vaPacksDetailInfo.Any())
                {
                    return 0;
                }

                int totalSize = 0;
                foreach (VoiceDetailInfo info in _vaPacksDetailInfo)
                {
                    totalSize += int.Parse(info.PackageSize, System.Globalization.CultureInfo.CurrentCulture);
                }

                return totalSize;
            }
        }
    }
}
