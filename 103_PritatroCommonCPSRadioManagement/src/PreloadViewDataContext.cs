/*
 * Binding contexts for a template's language packs and voice packs. Each holds a replaceable
 * collection and sums package sizes on demand. TotalSize parses every item's PackageSize string as
 * an integer using the current culture, so a size that is not a whole number makes the getter
 * throw FormatException. Replacing the collection announces only the collection property;
 * TotalSize raises no notification of its own.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowTemplateLanguagePacksContext : ContextBase
    {
        private ObservableCollection<LanguageDetailInfo> _languagePacksDetailInfo;

        public ObservableCollection<LanguageDetailInfo> LanguagePacksDetailInfo
        {
            get
            {
                return _languagePacksDetailInfo;
            }
            set
            {
                // Compares references, so assigning the same collection again raises nothing even
                // if its items changed.
                if (_languagePacksDetailInfo != value)
                {
                    _languagePacksDetailInfo = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("LanguagePacksDetailInfo");
                    }
                }
            }
        }

        public int TotalSize
        {
            get
            {
                // A null or empty collection gives 0 instead of failing in the loop.
                if (_languagePacksDetailInfo == null || _languagePacksDetailInfo.Any() == false) return 0;

                int _totalSize = 0;
                
                foreach (LanguageDetailInfo info in _languagePacksDetailInfo)
                {
                    // For example, sizes "120" and "80" add up to 200.
                    _totalSize += int.Parse(info.PackageSize, CultureInfo.CurrentCulture);
                }

                return _totalSize;
            }
        }
    }

    public class ShowTemplateVAPacksContext : ContextBase
    {
        private ObservableCollection<VoiceDetailInfo> _vaPacksDetailInfo;

        public ObservableCollection<VoiceDetailInfo> VAPacksDetailInfo
        {
            get
            {
                return _vaPacksDetailInfo;
            }
            set
            {
                // Compares references, so reassigning the same collection raises nothing.
                if (_vaPacksDetailInfo != value)
                {
                    _vaPacksDetailInfo = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("VAPacksDetailInfo");
                    }
                }
            }
        }

        public int TotalSize
        {
            get
            {
                // A null or empty collection gives 0.
                if(_vaPacksDetailInfo == null || _vaPacksDetailInfo.Any() == false) return 0;

                int _totalSize = 0;

                foreach(VoiceDetailInfo info in _vaPacksDetailInfo)
                {
                    // Same parsing rule as the language pack total: culture-aware int.Parse of
                    // each PackageSize string.
                    _totalSize += int.Parse(info.PackageSize, CultureInfo.CurrentCulture);
                }

                return _totalSize;
            }
        }
    }

    
}
