/*
 * Dialog state for applying templates to their related radios: the templates, all template-radio
 * pairs, the pairs picked, and which operation the dialog runs. The three collection setters
 * replace the reference and always raise a change, with no IsLoading check. A subclass adds a
 * firmware selection context for the PCR upgrade path.
 */
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ApplyTemplatetoRelatedRadiosContext : ContextBase
    {
        private ObservableCollection<TemplateBase> _templates;
        private ObservableCollection<TemplateRadioPair> _RadioPairs;
        /// <summary>
        /// Starts as an empty ObservableCollectionFast, so SelectedRadioPairs is non-null before
        /// any assignment, unlike Templates and RadioPairs.
        /// </summary>
        private ObservableCollection<TemplateRadioPair> _selectedRadioPairs = new ObservableCollectionFast<TemplateRadioPair>();

        /// <summary>
        /// Aliased members share a value: LanguagePacks equals SelectLanguagePackforPCR, so a
        /// switch cannot have separate case labels for both names of the same value.
        /// </summary>
        public enum Operation
        {
            SelectLanguagePackforPCR,
            UpgradeLanguagePackforAPX,
            UpgardeFirmwareForPCR,
            // The names the apply command switches on: a PCR language pack selection, a PCR
            // firmware upgrade, template-radio pairs of an APX language pack upgrade.
            LanguagePacks = SelectLanguagePackforPCR,
            Files = UpgardeFirmwareForPCR,
            RadioPairs = UpgradeLanguagePackforAPX
        }
        public ObservableCollection<TemplateRadioPair> RadioPairs
        {
            get
            {
                return _RadioPairs;
            }
            set
            {
                if (value != _RadioPairs)
                {
                    _RadioPairs = value;
                    RaisePropertyChanged(() => RadioPairs);
                }
            }
        }

        public ObservableCollection<TemplateRadioPair> SelectedRadioPairs
        {
            get
            {
                return _selectedRadioPairs;
            }
            set
            {
                if (value != _selectedRadioPairs)
                {
                    _selectedRadioPairs = value;
                    RaisePropertyChanged(() => SelectedRadioPairs);
                }
            }
        }

        public ObservableCollection<TemplateBase> Templates
        {
            get
            {
                return _templates;
            }
            set
            {
                if (value != _templates)
                {
                    _templates = value;
                    RaisePropertyChanged(() => Templates);
                }
            }
        }

        /// <summary>
        /// Defaults to UpgradeLanguagePackforAPX, which is the same value as RadioPairs.
        /// </summary>
        public Operation ContextOperation { get; set; } = Operation.UpgradeLanguagePackforAPX;
    }

    public class ApplyTemplatetoRelatedRadiosContextForPCRUpgarde : ApplyTemplatetoRelatedRadiosContext
    {
        public SelectFirmwareContext SelectFirmwareContext { get; set; }
    }
}
