/*
 * Exposes a PCR template's values to bound views by reading and writing the MatrixTemplateSummary
 * held by TemplateBase, through a typed view of the base entity. String setters compare first and
 * raise PropertyChanged only on a real change. Enum properties cast to and from the nullable ints
 * stored in the summary. The language pack list lives only in this object and skips notification
 * while IsLoading is set.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Pcr template class for CPS.
    /// </summary>
    public class PCRTemplate : TemplateBase
    {
        #region Fields
        /// <summary>
        /// Backs LanguagePacks; kept on this wrapper, so it is not written into the summary entity.
        /// </summary>
        private ObservableCollection<LanguageDetailInfo> _languagePacks;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PCRTemplate" /> class.
        /// </summary>
        public PCRTemplate() : base(new MatrixTemplateSummary())
        {
            Initialization();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PCRTemplate" /> class.
        /// </summary>
        /// <param name="templateSummary">The template summary.</param>
        public PCRTemplate(MatrixTemplateSummary templateSummary) : base(templateSummary)
        {
            Initialization();
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Tananumber
        /// </summary>
        public string TanapaNumber
        {
            get
            {
                return MatrixTemplateSummary.TanapaNo;
            }

            set
            {
                // Returning on an equal value keeps bindings from getting a change event when
                // nothing changed.
                if (value == MatrixTemplateSummary.TanapaNo)
                {
                    return;
                }

                MatrixTemplateSummary.TanapaNo = value;
                RaisePropertyChanged("TanapaNumber");
            }
        }

        /// <summary>
        /// Region name
        /// </summary>
        public RegionName RegionName
        {
            get
            {
                // Reading this while the summary's RegionName is null throws
                // InvalidOperationException, so a region must be set before this getter is used.
                return MatrixTemplateSummary.RegionName.Value;
            }

            set
            {
                MatrixTemplateSummary.RegionName = value;
                RaisePropertyChanged("RegionName");
            }
        }

        /// <summary>
        /// LanguageProductFamily
        /// </summary>
        public LanguagePackFamily LanguageProductFamily
        {
            get
            {
                // As with RegionName, a null LanguagePackFamily in the summary makes this getter
                // throw instead of returning a default.
                int status = MatrixTemplateSummary.LanguagePackFamily.Value;
                return (LanguagePackFamily)status;
            }

            set
            {
                // This setter stores the value without raising PropertyChanged, so bound views are
                // not told of the change.
                MatrixTemplateSummary.LanguagePackFamily = (int)value;
            }
        }

        /// <summary>
		/// The language packs for display
		/// </summary>
		public ObservableCollection<LanguageDetailInfo> LanguagePacks
        {
            get
            {
                return _languagePacks;
            }

            set
            {
                _languagePacks = value;

                // The value is stored either way; only the notification is held back while
                // loading.
                if (!IsLoading)
                {
                    RaisePropertyChanged("LanguagePacks");
                }
            }
        }

        /// <summary>
        /// ProductFamily define for Matrix and PCR
        /// </summary>
        public ProductFamily ProductFamily
        {
            get
            {
                // Unlike RegionName, a missing product family does not throw: the getter returns
                // the ProductFamily member whose value is zero.
                if (!MatrixTemplateSummary.ProductFamily.HasValue)
                {
                    return default(ProductFamily);
                }
                int status = MatrixTemplateSummary.ProductFamily.Value;
                return (ProductFamily)status;
            }

            set
            {
                // As with LanguageProductFamily, the int is stored with no change notification.
                MatrixTemplateSummary.ProductFamily = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the approved CFS number.
        /// </summary>
        /// <value>
        /// The CFS.
        /// </value>
        public string CFS
        {
            get
            {
                return MatrixTemplateSummary.CFS;
            }

            set
            {
                if (value == MatrixTemplateSummary.CFS)
                {
                    return;
                }

                MatrixTemplateSummary.CFS = value;
                RaisePropertyChanged("CFS");
            }
        }

        /// <summary>
        /// The object in summary format.
        /// </summary>
        private MatrixTemplateSummary MatrixTemplateSummary
        {
            get
            {
                // The `as` cast gives null if the wrapped entity is not a MatrixTemplateSummary,
                // and every property above would then throw NullReferenceException.
                return SummaryEntity as MatrixTemplateSummary;
            }
        }

        #endregion Public properties

        /// <summary>
        /// Initialization
        /// </summary>
        private void Initialization()
        {
        }
    }
}
