/*
 * Entity for a stored set record, plus conversion to RecordSummary. The extension object
 * RsExtention is not a mapped column. InternalRsExtentions carries it as compressed bytes through
 * ConfigurationDataModelUtils, serializing on read and deserializing on write. ReferedCount is
 * likewise unmapped and is only copied into the summary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels
{
    /// <summary>
    /// for nvs_sets
    /// </summary>
    public class SetEntity
    {
        [Key]
        public Guid EntityUuid { get; set; }

        [MaxLength(800)]
        public string Comments { get; set; }

        [Column(TypeName = ("DateTime2"))]
        public DateTime LastModifiedDate { get; set; }

        [MaxLength(200)]
        public string SetName { get; set; }

        [MaxLength(200)]
        public string SetType { get; set; }

        [Column(TypeName = ("Timestamp"))]
        public byte[] Timestamp { get; set; }

        [Column("XmlData", TypeName = ("XML"))]
        public string XmlData { get; set; }
        public string MvoDefaultFields { get; set; }
        public string PrependFields { get; set; }

        [Column(TypeName = ("DateTime2"))]
        public DateTime CreateTime { get; set; }

        [NotMapped]
        public int ReferedCount { get; set; }

        [NotMapped]
        public RSExtentions RsExtention { get; set; }

        /// <summary>
        /// Each get serializes afresh. It yields null when there is no extension or IsNeedSerialize
        /// is false, so such an extension is stored as nothing.
        /// </summary>
        public byte[] InternalRsExtentions
        {
            get
            {
                if (this.RsExtention != null && this.RsExtention.IsNeedSerialize)
                {
                    // The non-generic overload uses the extension's runtime type as the root
                    // contract, while the setter reads the bytes back as RSExtentions with the
                    // known types declared on it.
                    return ConfigurationDataModelUtils.SerializeAndZip(RsExtention);
                }
                return null;
            }
            set
            {
                // Null and zero-length arrays both clear RsExtention. A deserialization failure
                // throws SerializationException out of the setter.
                if (value != null && value.Length > 0)
                {
                    this.RsExtention = ConfigurationDataModelUtils.DeserializeAndUnzip<RSExtentions>(value);
                }
                else
                {
                    this.RsExtention = null;
                }
            }
        }

        public RecordSummary ConvertToRecordSummary()
        {
            // The summary shares the same RsExtention and Timestamp objects rather than copies of
            // them. UUID uses the default Guid format, 36 characters with hyphens.
            return new RecordSummary
            {
                Timestamp = this.Timestamp,
                UUID = this.EntityUuid.ToString(),
                Comments = this.Comments,
                LastModifiedDate = this.LastModifiedDate,
                RecordType = this.SetType,
                SetName = this.SetName,
                ReferedCount = this.ReferedCount,
                Extention = this.RsExtention
            };
        }

        public static List<RecordSummary> ConvertToRecordSummaries(List<SetEntity> Sets)
        {
            // Null or empty input yields a new empty list, never null.
            if (Sets != null && Sets.Any())
            {
                return Sets.Select(s => s.ConvertToRecordSummary()).ToList();
            }
            else
            {
                return new List<RecordSummary>();
            }
        }

        public SetEntity ShallowCopy()
        {
            // MemberwiseClone copies field values only, so the Timestamp array and the extension
            // object are shared with the original.
            return this.MemberwiseClone() as SetEntity;
        }
    }
}
