/*
 * Defines a data-contract entity for a stored configuration: its names, product family, original
 * radio details, owning node identifier, permissions and the Codeplug list built from it. The
 * DBNode tree is kept out of both serializers and travels as compressed bytes through
 * DBNodeCmpBytes instead; its getter zips the current node and its setter rebuilds it. Dispose
 * releases the node and the extension object once and suppresses finalization, while the finalizer
 * only marks the object disposed.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(APXConfiguration))]
    [KnownType(typeof(TELTERAConfiguration))]
    [KnownType(typeof(MatrixConfiguration))]
    [KnownType(typeof(ConfigurationExtention))]
    public class Configuration : IEntity, IDisposable
    {
        #region private members

        private bool disposedValue;

        #endregion

        #region public members

        /// <summary>
        /// These defaults apply only to new instances. DataContractSerializer builds objects
        /// without running constructors, so deserialized instances hold only what the data
        /// supplied.
        /// </summary>
        public Configuration()
        {
            Codeplugs = new List<Codeplug>();
            Name = string.Empty;
            Comment = string.Empty;
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ConfigurationBaseName { get; set; }

        [DataMember]
        public Nullable<System.DateTime> CreatedDate { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public Nullable<System.Guid> DBNodeUuid { get; set; }

        [DataMember]
        public int RadioCount { get; set; }

        /// <summary>
        /// Excluded here because DBNodeCmpBytes carries the same tree in compressed form.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        public DBNode DBNode { get; set; }

        [DataMember]
        public virtual List<Codeplug> Codeplugs { get; set; }

        [DataMember]
        public ProductFamily ProductFamily { get; set; }

        [DataMember]
        public string MinimalMVO { get; set; }

        [DataMember]
        public string OrginalCPVersion { get; set; }

        [DataMember]
        public string Original_RadioSN { get; set; }

        [DataMember]
        public string Original_FirmwareVersion { get; set; }

        [DataMember]
        public string Original_OptionsWithPCI { get; set; }

        [DataMember]
        public ConfigurationExtention ConfigurationExt { get; set; }

        /// <summary>
        /// NotMapped keeps Entity Framework from treating this computed value as a column. The
        /// getter yields null when no node is attached and otherwise the zipped serialization of
        /// DBNode. The setter replaces DBNode with whatever DeserializeFromZip returns for the
        /// given bytes.
        /// </summary>
        [DataMember]
        [NotMapped]
        [JsonProperty(nameof(DBNodeCmpBytes))]
        public byte[] DBNodeCmpBytes
        {
            get
            {
                if (DBNode == null)
                    return null;
                else
                    return DBNode.SerializeAndZip();
            }
            set { DBNode = DBNode.DeserializeFromZip(value); }
        }

        [DataMember]
        public string BaseCodeplug { get; set; }

        [DataMember]
        public virtual List<ConfigurationPermission> ConfigurationPermissions { get; set; }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    DBNode?.Dispose();
                    // The Codeplugs are not disposed here; only the node tree and the extension
                    // are released.
                    ConfigurationExt?.Dispose();
                }

                disposedValue = true;
            }
        }

        ~Configuration()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
