/*
 * Base UI model for matrix keys. It wraps a MatrixKey entity and exposes its fields as bindable
 * properties that notify only when a value actually changes. Nullable counts read as 0, and Alias
 * and Comments read as empty text instead of null. Derived key types override KeyID, the
 * validation indexer, CleanErrors and Compare. The copy constructor writes through the public
 * setters, so a derived KeyID override receives the copied id.
 */
using System;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class KeyBase : EntityWrapper<MatrixKey>
    {
        public KeyBase(MatrixKey rawData) : base(rawData)
        {
        }

        /// <summary>
        /// Copies another key into a fresh entity through the public setters, so each copied value
        /// that differs raises a notification during construction. KeyID is virtual, and C#
        /// dispatches this assignment to the derived override, which stores the id in the new
        /// entity.
        /// </summary>
        public KeyBase(MatrixKey rawData, KeyBase key)
            : base(rawData)
        {
            Alias = key.Alias;
            KeyID = key.KeyID;
            // MatrixKeyUuid and ID both map to the entity Uuid, so this copies the key's identity.
            MatrixKeyUuid = key.MatrixKeyUuid;
            // Timestamp is copied without a notification, because its setter raises none.
            Timestamp = key.Timestamp;
            ConfigReferenceCount = key.ConfigReferenceCount;
            TemplateReferenceCount = key.TemplateReferenceCount;
            ReferenceCount = key.ReferenceCount;
        }
        
        public virtual int KeyID { get; set; }

        public string Alias
        {
            get
            {
                return SummaryEntity.Alias ?? string.Empty;
            }
            set
            {
                // The comparison is against the raw stored alias, so setting "" over a stored null
                // still counts as a change, even though the getter showed "" both times.
                if (value == SummaryEntity.Alias)
                {
                    return;
                }
                SummaryEntity.Alias = value;
                RaisePropertyChanged("Alias");
            }
        }

        public override Guid? ID
        {
            get
            {
                return SummaryEntity.Uuid;
            }
            set
            {
                // A null id is ignored and leaves the stored Uuid unchanged; a non-null id is
                // stored without a notification.
                if (value == null) { return; }
                SummaryEntity.Uuid = value.Value;
            }
        }

        public override string Comments
        {
            get
            {
                // Null or whitespace-only comments read as empty; all others are trimmed, so "
                // note " reads as "note".
                if (string.IsNullOrWhiteSpace(SummaryEntity.Comment))
                {
                    return string.Empty;
                }
                return SummaryEntity.Comment.Trim();
            }
            set
            {
                // The equality check uses the untrimmed input. Setting " note" over a stored
                // "note" therefore rewrites the field and notifies, even though the trimmed result
                // is the same.
                if (SummaryEntity.Comment == value)
                {
                    return;
                }
                if (string.IsNullOrEmpty(value))
                {
                    value = string.Empty;
                }
                SummaryEntity.Comment = value.Trim();
                RaisePropertyChanged("Comments");
            }
        }

        public int ConfigReferenceCount
        {
            get
            {
                // A null stored count reads as 0.
                return SummaryEntity.ConfigReferenceCount ?? default(int);
            }
            set
            {
                // This compares an int with the nullable stored count, so setting 0 over a stored
                // null counts as a change: 0 is stored and a notification is raised.
                if (value == SummaryEntity.ConfigReferenceCount)
                {
                    return;
                }
                SummaryEntity.ConfigReferenceCount = value;
                RaisePropertyChanged("ConfigReferenceCount");
            }
        }

        public int TemplateReferenceCount
        {
            get
            {
                return SummaryEntity.TemplateReferenceCount ?? default(int);
            }
            set
            {
                if (value == SummaryEntity.TemplateReferenceCount)
                {
                    return;
                }
                SummaryEntity.TemplateReferenceCount = value;
                RaisePropertyChanged("TemplateReferenceCount");
            }
        }

        public Guid MatrixKeyUuid
        {
            get
            {
                return SummaryEntity.Uuid;
            }
            set
            {
                if (value == SummaryEntity.Uuid)
                {
                    return;
                }
                SummaryEntity.Uuid = value;
                RaisePropertyChanged("MatrixKeyUuid");
            }
        }

        public int ReferenceCount
        {
            get
            {
                return SummaryEntity.ReferenceCount ?? default(int);
            }
            set
            {
                if (value == SummaryEntity.ReferenceCount)
                {
                    return;
                }
                SummaryEntity.ReferenceCount = value;
                RaisePropertyChanged("ReferenceCount");
            }
        }

        public byte[] Timestamp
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

        public bool IsKeyAliasEditable { get; set; }
        public string KeyAliasError { get; set; }

        protected MatrixKey SummaryEntity
        {
            get { return Entity; }
        }

        public override string this[string propertyName]
        {
            get
            {
                // Only Alias is checked here, and every other property name reports no error. When
                // Validate rejects KeyAliasError, the indexer returns Error.
                if (propertyName == "Alias")
                {
                    if (!Validate(KeyAliasError))
                    {
                        return Error;
                    }
                    return string.Empty;
                }
                return string.Empty;
            }
        }

        public override void CleanErrors()
        {
            base.CleanErrors();
            KeyAliasError = string.Empty;
        }

        public virtual bool Compare(KeyBase oldKeyBase)
        {
            // Always false at this level, so a plain KeyBase never matches another key; derived
            // key types supply the real comparison.
            return false;
        }
}
}
