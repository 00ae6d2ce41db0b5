/*
 * Presents a language package summary to the UI by reading and writing fields of the
 * PackageSummary held by PackageBase. Most properties test the summary's runtime type and branch
 * to the PCR or ASTRO language-pack summary. For any other summary type they return an empty
 * string or zero, and writes to them are ignored. Size converts between the stored byte count and
 * whole kilobytes, and LanguageFamily turns the PCR family code into localized text. PAC and
 * Language are kept only in this object's own fields, not in the summary, and none of the setters
 * here raise change notifications.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using EntityModelConstant=Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class LanguagePack : PackageBase
    {
        private string _language;
        private string _pac;

        /// <summary>
        /// Wraps a plain PackageSummary, which is neither language-pack subtype. Locale, Version,
        /// LanguageFamily and the reference counts therefore read as empty or zero, and their
        /// setters have no effect. Size and the inherited members still work on it.
        /// </summary>
        public LanguagePack() : base(new PackageSummary())
        {
        }

        public LanguagePack(PackageSummary summary) : base(summary)
        {
        }

        /// <summary>
        /// Maps to the LpID of either summary subtype; a null or empty LpID reads as an empty
        /// string.
        /// </summary>
        public string Locale
        {
            get
            {
                string retValue = string.Empty;

                if (SummaryEntity is PCRLanguagePackSummary)
                {
                    PCRLanguagePackSummary summary = SummaryEntity as PCRLanguagePackSummary;
                    if (!string.IsNullOrEmpty(summary.LpID))
                        retValue = summary.LpID;
                }
                else if (SummaryEntity is ASTROLanguagePackSummary)
                {
                    ASTROLanguagePackSummary summary = SummaryEntity as ASTROLanguagePackSummary;
                    if (!string.IsNullOrEmpty(summary.LpID))
                        retValue = summary.LpID;
                }

                return retValue;
            }

            // Unlike Version, a null value is written through unchanged, and the getter then
            // reports it as an empty string.
            set
            {
                if (SummaryEntity is PCRLanguagePackSummary)
                {
                    PCRLanguagePackSummary summary = SummaryEntity as PCRLanguagePackSummary;
                    summary.LpID = value;
                }
                else if (SummaryEntity is ASTROLanguagePackSummary)
                {
                    ASTROLanguagePackSummary summary = SummaryEntity as ASTROLanguagePackSummary;
                    summary.LpID = value;
                }
            }
        }

        public string Version
        {
            get
            {
                string retValue = string.Empty;

                if (SummaryEntity is PCRLanguagePackSummary)
                {
                    PCRLanguagePackSummary summary = SummaryEntity as PCRLanguagePackSummary;
                    if (!string.IsNullOrEmpty(summary.PackageVersion))
                        retValue = summary.PackageVersion;
                }
                else if (SummaryEntity is ASTROLanguagePackSummary)
                {
                    ASTROLanguagePackSummary summary = SummaryEntity as ASTROLanguagePackSummary;

                    if (!string.IsNullOrEmpty(summary.PackageVersion))
                        retValue = summary.PackageVersion;
                }

                return retValue;
            }

            // Null is turned into an empty string before writing, so PackageVersion is never set
            // to null through this property.
            set
            {
                if (null == value)
                {
                    value = string.Empty;
                }

                if (SummaryEntity is PCRLanguagePackSummary)
                {
                    PCRLanguagePackSummary summary = SummaryEntity as PCRLanguagePackSummary;
                    summary.PackageVersion = value;
                }
                else if (SummaryEntity is ASTROLanguagePackSummary)
                {
                    ASTROLanguagePackSummary summary = SummaryEntity as ASTROLanguagePackSummary;
                    summary.PackageVersion = value;
                }
            }
        }

        /// <summary>
        /// The getter rounds bytes up to whole kilobytes: 1500 bytes gives (1500 + 1023) / 1024 =
        /// 2, 1024 bytes gives exactly 1, and a null FileSize reads as 0. The setter stores the
        /// smallest byte count that rounds back up to the given value, so 2 becomes 2048 - 1023 =
        /// 1025 bytes and reads back as 2.
        /// </summary>
        public Int64 Size
        {
            get
            {
                // Convert from bytes to KB
                return SummaryEntity.FileSize.HasValue ? ((long)SummaryEntity.FileSize + (1024 - 1)) / 1024 : 0;
            }
            set
            {
                // Convert from KB to bytes
                SummaryEntity.FileSize = value * 1024 - 1023;
            }
        }

        /// <summary>
        /// Only PCR summaries carry a family code here; ASTRO and plain summaries give an empty
        /// string. There is no setter.
        /// </summary>
        public string LanguageFamily
        {
            get
            {
                if (SummaryEntity is PCRLanguagePackSummary)
                {
                    PCRLanguagePackSummary summary = SummaryEntity as PCRLanguagePackSummary;
                    return GetResourcedLanguageFamilyString(summary.LanguagePackFamily);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Held in this object rather than in the summary, so it does not travel with the wrapped
        /// entity. Null is stored as empty, and the getter also covers the field's initial null.
        /// </summary>
        public string PAC
        {
            get
            {
                if (!string.IsNullOrEmpty(_pac))
                {
                    return _pac;
                }

                return string.Empty;
            }
            set
            {
                _pac = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Kept locally like PAC, with null stored as empty and an unset field read as empty.
        /// </summary>
        public string Language
        {
            get
            {
                if (string.IsNullOrEmpty(_language))
                {
                    return string.Empty;
                }

                return _language;
            }
            set
            {
                _language = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Each reference-count property tries the PCR cast first and then the ASTRO cast. A
        /// summary of neither type reads as 0 and silently ignores writes. The three counts differ
        /// only in which summary field they use.
        /// </summary>
        public Int32 ReferencesInTemplateRadios
        {
            get
            {
                Int32 retValue = 0;
                PCRLanguagePackSummary pcrLpSummary = SummaryEntity as PCRLanguagePackSummary;
                if (null != pcrLpSummary)
                {
                    retValue = pcrLpSummary.ReferenceCountInTemplateRadios;
                }
                else
                {
                    ASTROLanguagePackSummary astroLpSummary = SummaryEntity as ASTROLanguagePackSummary;
                    if (null != astroLpSummary)
                    {
                        retValue = astroLpSummary.ReferenceCountInTemplateRadios;
                    }
                }
                return retValue;
            }
            set
            {
                PCRLanguagePackSummary pcrLpSummary = SummaryEntity as PCRLanguagePackSummary;
                if (null != pcrLpSummary)
                {
                    pcrLpSummary.ReferenceCountInTemplateRadios = value;
                }
                else
                {
                    ASTROLanguagePackSummary astroLpSummary = SummaryEntity as ASTROLanguagePackSummary;
                    if (null != astroLpSummary)
                    {
                        astroLpSummary.ReferenceCountInTemplateRadios = value;
                    }
                }
            }
        }

        public Int32 ReferencesInConfigurationRadios
        {
            get
            {
                Int32 retValue = 0;
                PCRLanguagePackSummary pcrLpSummary = SummaryEntity as PCRLanguagePackSummary;
                if (null != pcrLpSummary)
                {
                    retValue = pcrLpSummary.ReferenceCountInConfigurationRadios;
                }
                else
                {
                    ASTROLanguagePackSummary astroLpSummary = SummaryEntity as ASTROLanguagePackSummary;
                    if (null != astroLpSummary)
                    {
                        retValue = astroLpSummary.ReferenceCountInConfigurationRadios;
                    }
                }
                return retValue;
            }
            set
            {
                PCRLanguagePackSummary pcrLpSummary = SummaryEntity as PCRLanguagePackSummary;
                if (null != pcrLpSummary)
                {
                    pcrLpSummary.ReferenceCountInConfigurationRadios = value;
                }
                else
                {
                    ASTROLanguagePackSummary astroLpSummary = SummaryEntity as ASTROLanguagePackSummary;
                    if (null != astroLpSummary)
                    {
                        astroLpSummary.ReferenceCountInConfigurationRadios = value;
                    }
                }
            }
        }

        public Int32 ReferencesInTemplate
        {
            get
            {
                Int32 retValue = 0;
                PCRLanguagePackSummary pcrLpSummary = SummaryEntity as PCRLanguagePackSummary;
                if (null != pcrLpSummary)
                {
                    retValue = pcrLpSummary.ReferenceCountInTemplate;
                }
                else
                {
                    ASTROLanguagePackSummary astroLpSummary = SummaryEntity as ASTROLanguagePackSummary;
                    if (null != astroLpSummary)
                    {
                        retValue = astroLpSummary.ReferenceCountInTemplate;
                    }
                }
                return retValue;
            }
            set
            {
                PCRLanguagePackSummary pcrLpSummary = SummaryEntity as PCRLanguagePackSummary;
                if (null != pcrLpSummary)
                {
                    pcrLpSummary.ReferenceCountInTemplate = value;
                }
                else
                {
                    ASTROLanguagePackSummary astroLpSummary = SummaryEntity as ASTROLanguagePackSummary;
                    if (null != astroLpSummary)
                    {
                        astroLpSummary.ReferenceCountInTemplate = value;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a nullable family code to its localized display text from Resources. Null and any
        /// code other than Malta, Paradise or Trbo give an empty string instead of an error.
        /// </summary>
        private static string GetResourcedLanguageFamilyString(int? languageFamilyEnum)
        {
            if (null == languageFamilyEnum)
            {
                return string.Empty;
            }

            switch (languageFamilyEnum)
            {
                case (int)LanguagePackFamily.Malta:
                    return Resources.LanguagePackFamily_Malta;
                case (int)LanguagePackFamily.Paradise:
                    return Resources.LanguagePackFamily_Paradise;
                case (int)LanguagePackFamily.Trbo:
                    return Resources.LanguagePackFamily_Trbo;
                default:
                    return string.Empty;
            }
        }
    }
}
