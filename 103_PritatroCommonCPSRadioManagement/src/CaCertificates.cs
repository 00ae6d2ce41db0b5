/*
 * Wraps a package summary entity as a UI-bindable CA certificate, exposing its file size in
 * kilobytes and, when the entity is an ASTRO CA certificate summary, its three reference counts.
 * Each of these properties reads from and writes to the SummaryEntity held by PackageBase, so the
 * wrapper keeps no copy of those values; only PAC is stored on the wrapper itself.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Provide CA certificate instance as the object bind by UI.
    /// </summary>
    public class CACertificates : PackageBase
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CACertificates()
            : base(new PackageSummary())
        {
            // Do nothing now.
        }

        /// <summary>
        /// Constructor with DB entity.
        /// </summary>
        /// <param name="summary">
        /// DB entity.
        /// </param>
        public CACertificates(PackageSummary summary)
            : base(summary)
        {
            // Do nothing now.
        }

        /// <summary>
        /// Get and set the configuration file size.
        /// </summary>
        public long Size
        {
            get
            {
                // A missing byte count reads as 0 kilobytes.
                if (SummaryEntity.FileSize == null)
                {
                    return 0;
                }
                // Rounds the byte count up to whole kilobytes: 1 byte gives (1 + 1023) / 1024 = 1,
                // 1024 gives 1, and 1025 gives 2.
                return (SummaryEntity.FileSize.Value + 1023) / 1024;
            }

            set
            {
                // Stores the smallest byte count that the getter rounds back to the same value: 2
                // becomes 2048 - 1023 = 1025, which reads back as 2, and 0 becomes -1023, which
                // reads back as 0.
                SummaryEntity.FileSize = value * 1024 - 1023;
            }
        }

        public int ReferencesInConfigurationRadios
        {
            get
            {
                int referenceConfigRadioNum = 0;
                // The as cast yields null for any other summary type, so the count reads as 0
                // rather than throwing.
                ASTROCACertificatesSummary caReference = SummaryEntity as ASTROCACertificatesSummary;
                if (caReference is ASTROCACertificatesSummary)
                {
                    referenceConfigRadioNum = caReference.ReferenceCountInConfigurationRadios;
                }

                return referenceConfigRadioNum;
            }
            set
            {
                ASTROCACertificatesSummary caReference = SummaryEntity as ASTROCACertificatesSummary;
                // When the entity is not an ASTRO CA certificate summary, the assigned count is
                // dropped without error; the same holds for the two properties below.
                if (SummaryEntity is ASTROCACertificatesSummary)
                {
                    (SummaryEntity as ASTROCACertificatesSummary).ReferenceCountInConfigurationRadios = value;
                }
            }
        }

        public int ReferencesInTemplateRadios
        {
            get
            {
                int referenceTemplateRadioNum = 0;
                ASTROCACertificatesSummary caReference = SummaryEntity as ASTROCACertificatesSummary;
                if (caReference is ASTROCACertificatesSummary)
                {
                    referenceTemplateRadioNum = caReference.ReferenceCountInTemplateRadios;
                }

                return referenceTemplateRadioNum;
            }
            set
            {
                ASTROCACertificatesSummary caReference = SummaryEntity as ASTROCACertificatesSummary;
                if (SummaryEntity is ASTROCACertificatesSummary)
                {
                    (SummaryEntity as ASTROCACertificatesSummary).ReferenceCountInTemplateRadios = value;
                }
            }
        }

        /// <summary>
        /// Reads ReferenceCountInTemplate under the same type check as the two properties above.
        /// </summary>
        public int ReferencesInTemplate
        {
            get
            {
                int referenceTemplateNum = 0;
                ASTROCACertificatesSummary caReference = SummaryEntity as ASTROCACertificatesSummary;
                if (caReference is ASTROCACertificatesSummary)
                {
                    referenceTemplateNum = caReference.ReferenceCountInTemplate;
                }

                return referenceTemplateNum;
            }
            set
            {
                ASTROCACertificatesSummary caReference = SummaryEntity as ASTROCACertificatesSummary;
                if (SummaryEntity is ASTROCACertificatesSummary)
                {
                    (SummaryEntity as ASTROCACertificatesSummary).ReferenceCountInTemplate = value;
                }
            }
        }
        
        /// <summary>
        /// Get and set PAC
        /// </summary>
        public string PAC { get; set; }
    }
}
