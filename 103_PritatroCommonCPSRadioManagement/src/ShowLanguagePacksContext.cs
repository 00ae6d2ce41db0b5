/*
 * Holds what a view of a radio's language packs needs: the RadioBase and a collection of
 * LanguageDetailInfo rows, plus a TotalSize computed from those rows. Both setters notify only
 * when a different reference is set outside loading.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowLanguagePacksContext : ContextBase
    {
        private RadioBase _radio = null;
        private ObservableCollection<LanguageDetailInfo> _languagePacksDetailInfo;

        /// <summary>
        /// Gets and sets Radio model in ShowLanguagePacksView.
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

        public ObservableCollection<LanguageDetailInfo> LanguagePacksDetailInfo
        {
            get
            {
                return _languagePacksDetailInfo;
            }

            set
            {
                if (_languagePacksDetailInfo != value)
                {
                    _languagePacksDetailInfo = value;

                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("LanguagePacksDetailInfo");
                    }
                }
            }
        }

        /// <summary>
        /// Computed on every read by parsing each PackageSize as an int in the current culture and
        /// summing the results, so "120" and "30" give 150. Null or empty rows give 0, and a size
        /// that is not an integer makes int.Parse throw. No notification for TotalSize is raised
        /// when the rows change.
        /// </summary>
        public int TotalSize
        {
            get
            {
                if (_languagePacksDetailInfo == null || !_languagePacksDetailInfo.Any())
                {
                    return 0;
                }

                int totalSize = 0;
                foreach (LanguageDetailInfo info in _languagePacksDetailInfo)
                {
                    totalSize += int.Parse(info.PackageSize, System.Globalization.CultureInfo.CurrentCulture);
                }

                return totalSize;
            }
        }
    }
}
