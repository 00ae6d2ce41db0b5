/*
 * Base for package UI models. It exposes the PackageSummary from EntityWrapper through the
 * protected SummaryEntity property, which derived types use to read and write its fields. Text is
 * normalized on the way in and out: null comments and names become empty strings, and comments are
 * trimmed. For ASTRO language-pack summaries the display name maps to PackageLanguage instead of
 * PackageName, and ToString returns that name. Dates go through Utility on every read and write to
 * convert between server and UI form.
 */
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Diagnostics.CodeAnalysis;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public abstract class PackageBase : EntityWrapper<PackageSummary>, IDataErrorInfo
    {
        protected PackageBase(PackageSummary summary)
            : base(summary)
        {
        }

        /// <summary>
        /// Reports no object-level validation error.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Shares ReferenceCount with References, and a null count reads as 0. The setter compares
        /// an int with the nullable count, so writing 0 over null still counts as a change. It
        /// raises the notification even while loading.
        /// </summary>
        public int ConfigurationReferences
        {
            get
            {
                return SummaryEntity.ReferenceCount ?? 0;
            }
            set
            {
                if (value != SummaryEntity.ReferenceCount)
                {
                    SummaryEntity.ReferenceCount = value;
                    RaisePropertyChanged("ConfigurationReferences");
                }
            }
        }

        public override string Comments
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(SummaryEntity.Comment))
                {
                    return SummaryEntity.Comment.Trim();
                }
                else
                {
                    return string.Empty;
                }
            }
            // The incoming value is compared before trimming. Text that differs from the stored
            // comment only by surrounding spaces is therefore written again, and Comments is
            // raised again.
            set
            {
                if (value != SummaryEntity.Comment)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        value = String.Empty;
                    }

                    SummaryEntity.Comment = value.Trim();
                    RaisePropertyChanged("Comments");
                }
            }
        }

        public string Name
        {
            get
            {
                if(this.SummaryEntity is ASTROLanguagePackSummary)
                {
                    string packageLang = (SummaryEntity as ASTROLanguagePackSummary).PackageLanguage;
                    if(!string.IsNullOrEmpty(packageLang))
                    {
                        return packageLang;
                    }

                    return string.Empty;

                } else if (string.IsNullOrEmpty(SummaryEntity.PackageName))
                {
                    return string.Empty;
                }
                else
                {
                    return SummaryEntity.PackageName;
                }
            }
            // For ASTRO summaries the setter writes PackageLanguage without comparing; for other
            // summaries it writes PackageName only when the value differs. Neither branch raises a
            // change notification.
            set
            {
                value = string.IsNullOrEmpty(value) ? string.Empty : value;
                if (this.SummaryEntity is ASTROLanguagePackSummary)
                {
                    (SummaryEntity as ASTROLanguagePackSummary).PackageLanguage = value;
                }
                else if (SummaryEntity != null && value != SummaryEntity.PackageName)
                {
                    SummaryEntity.PackageName = value;                    
                }
            }
        }

        /// <summary>
        /// The setter ignores null, so the stored Uuid can't be cleared through ID; the Uuid
        /// property below writes it directly.
        /// </summary>
        public override Guid? ID
        {
            get
            {
                return SummaryEntity.Uuid;
            }
            set
            {
                if (value.HasValue)
                {
                    SummaryEntity.Uuid = value.Value;
                }
            }
        }

        /// <summary>
        /// Uses the same backing count as ConfigurationReferences but raises no notification. It is
        /// virtual so derived models can redefine it.
        /// </summary>
        public virtual int References
        {
            get
            {
                return SummaryEntity.ReferenceCount ?? 0;
            }
            set
            {
                SummaryEntity.ReferenceCount = value;
            }
        }

        public Guid Uuid
        {
            get
            {
                return SummaryEntity.Uuid;
            }
            set
            {
                SummaryEntity.Uuid = value;
            }
        }

        public DateTime? ImportTime
        {
            get
            {
                return Utility.ServerDateTimeToUI(SummaryEntity.CreatedDate);
            }
            // Compares after converting to server time, so assigning an unchanged UI value causes
            // no write and no notification.
            set
            {

                DateTime? dtNewSummaryCreatedDate = Utility.UiToServerDateTime(value);
                DateTime? dtSummaryCreatedDate = SummaryEntity.CreatedDate;

                if (dtNewSummaryCreatedDate != dtSummaryCreatedDate)
                {
                    SummaryEntity.CreatedDate = dtNewSummaryCreatedDate;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("ImportTime");
                    }
                }
            }
        }

        public Byte[] Timestamp
        {
            get
            {
                return SummaryEntity.Timestamp;
            }
            set
            {
                SummaryEntity.Timestamp = value;
            }
        }

        protected PackageSummary SummaryEntity
        {
            get
            {
                return Entity;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
