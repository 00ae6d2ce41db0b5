/*
 * Presents a voice announcement package by reading and writing its summary through PackageBase.
 * Reference counts branch on whether the summary is a PCR or an ASTRO voice-announcement summary;
 * any other type reads 0 and ignores writes. Size converts between stored bytes and whole
 * kilobytes. PAC is a plain property kept on this object, not in the summary, and none of the
 * setters here raise change notifications.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class VoiceAnnouncement : PackageBase
    {
        /// <summary>
        /// A plain PackageSummary matches neither voice-announcement subtype. The reference counts
        /// therefore read 0 and can't be set until a typed summary is passed to the other
        /// constructor.
        /// </summary>
        public VoiceAnnouncement() : base(new PackageSummary())
        {

        }
        public VoiceAnnouncement(PackageSummary summary) : base(summary)
        {
        }

        /// <summary>
        /// Bytes round up to kilobytes on read: 3000 bytes gives (3000 + 1023) / 1024 = 3, and a
        /// null size gives 0. Writing stores the smallest byte count in that kilobyte, so 3 becomes
        /// 3072 - 1023 = 2049 bytes, which reads back as 3.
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
        /// PCR is tried first, then ASTRO. The getter and setter use the same cast order, so both
        /// always touch the same summary field.
        /// </summary>
        public Int32 ReferencesInConfigurationRadios
        {
            get
            {
                Int32 retValue = 0;
                PCRVoiceAnnouncementSummary pcrVASummary = SummaryEntity as PCRVoiceAnnouncementSummary;
                if (null != pcrVASummary)
                {
                    retValue = pcrVASummary.ReferenceCountInConfigurationRadios;
                }
                else
                {
                    ASTROVoiceAnnouncementSummary astroVASummary = SummaryEntity as ASTROVoiceAnnouncementSummary;
                    if (null != astroVASummary)
                    {
                        retValue = astroVASummary.ReferenceCountInConfigurationRadios;
                    }
                }
                return retValue;
            }
            set
            {
                PCRVoiceAnnouncementSummary pcrLpSummary = SummaryEntity as PCRVoiceAnnouncementSummary;
                if (null != pcrLpSummary)
                {
                    pcrLpSummary.ReferenceCountInConfigurationRadios = value;
                }
                else
                {
                    ASTROVoiceAnnouncementSummary astroLpSummary = SummaryEntity as ASTROVoiceAnnouncementSummary;
                    if (null != astroLpSummary)
                    {
                        astroLpSummary.ReferenceCountInConfigurationRadios = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same branching as the other counts, backed by ReferenceCountInTemplateRadios.
        /// </summary>
        public Int32 ReferencesInTemplateRadios
        {
            get
            {
                Int32 retValue = 0;
                PCRVoiceAnnouncementSummary pcrVASummary = SummaryEntity as PCRVoiceAnnouncementSummary;
                if (null != pcrVASummary)
                {
                    retValue = pcrVASummary.ReferenceCountInTemplateRadios;
                }
                else
                {
                    ASTROVoiceAnnouncementSummary astroVASummary = SummaryEntity as ASTROVoiceAnnouncementSummary;
                    if (null != astroVASummary)
                    {
                        retValue = astroVASummary.ReferenceCountInTemplateRadios;
                    }
                }
                return retValue;
            }
            set
            {
                PCRVoiceAnnouncementSummary pcrVASummary = SummaryEntity as PCRVoiceAnnouncementSummary;
                if (null != pcrVASummary)
                {
                    pcrVASummary.ReferenceCountInTemplateRadios = value;
                }
                else
                {
                    ASTROVoiceAnnouncementSummary astroVASummary = SummaryEntity as ASTROVoiceAnnouncementSummary;
                    if (null != astroVASummary)
                    {
                        astroVASummary.ReferenceCountInTemplateRadios = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same branching again, backed by ReferenceCountInTemplate.
        /// </summary>
        public Int32 ReferencesInTemplate
        {
            get
            {
                Int32 retValue = 0;
                PCRVoiceAnnouncementSummary PcrVASummary = SummaryEntity as PCRVoiceAnnouncementSummary;
                if (null != PcrVASummary)
                {
                    retValue = PcrVASummary.ReferenceCountInTemplate;
                }
                else
                {
                    ASTROVoiceAnnouncementSummary astroVASummary = SummaryEntity as ASTROVoiceAnnouncementSummary;
                    if (null != astroVASummary)
                    {
                        retValue = astroVASummary.ReferenceCountInTemplate;
                    }
                }
                return retValue;
            }
            set
            {
                PCRVoiceAnnouncementSummary pcrVASummary = SummaryEntity as PCRVoiceAnnouncementSummary;
                if (null != pcrVASummary)
                {
                    pcrVASummary.ReferenceCountInTemplate = value;
                }
                else
                {
                    ASTROVoiceAnnouncementSummary astroVASummary = SummaryEntity as ASTROVoiceAnnouncementSummary;
                    if (null != astroVASummary)
                    {
                        astroVASummary.ReferenceCountInTemplate = value;
                    }
                }
            }
        }

        /// <summary>
        /// Not stored in the summary, so it is not carried with the wrapped entity. It starts as
        /// null, while LanguagePack's PAC reads an unset value as empty.
        /// </summary>
        public string PAC
        {
            get; set;
        }
    }

}
