/*
 * Defines a data-contract entity for one codeplug record, holding radio, firmware, template,
 * configuration and provisioning identifiers, version stamps and password settings, and can be
 * sent through DataContractSerializer or Json.NET. Its navigation properties link it to a
 * Template, a Configuration and an RMFile. The Configuration in turn lists its Codeplugs, so the
 * object graph can contain cycles. Disposal follows the standard pattern: Dispose releases the
 * linked Configuration once and suppresses finalization, while the finalizer only marks the object
 * disposed.
 */
using System;
using Pritatro.CommonCPS.Server.EntityModel.DefineAttributes;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer write a shared object once and refer back to
    /// it, which matters because Configuration.Codeplugs points back at this instance. The
    /// KnownType list lets the three listed subclasses travel wherever a Codeplug is declared.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(APXCodeplug))]
    [KnownType(typeof(MatrixCodeplug))]
    [KnownType(typeof(TELTERACodeplug))]
    public class Codeplug : IEntity, IDisposable
    {
        #region private member variables

        /// <summary>
        /// Set by the first Dispose(bool) call so that any repeat call does nothing.
        /// </summary>
        private bool disposedValue;

        #endregion

        #region public member variables

        [DataMember]
        public string CFS { get; set; }

        [DataMember]
        [CompareIgnore]
        public string CFSEncrypt { get; set; }

        [DataMember]
        public Nullable<System.Guid> FileUuid { get; set; }

        [DataMember]
        [CompareIgnore]
        public Nullable<System.DateTime> CreatedDate { get; set; }

        [DataMember]
        [CompareIgnore]
        public Nullable<System.DateTime> ModifiedDate { get; set; }

        [DataMember]
        [CompareIgnore]
        public string Comment { get; set; }

        [DataMember]
        public Nullable<System.Guid> RadioUuid { get; set; }

        [DataMember]
        public string CodeplugVersion { get; set; }

        [DataMember]
        public string RadioAlias { get; set; }

        [DataMember]
        public string FirmwareVersion { get; set; }

        [DataMember]
        public string BBFBundleVersion { get; set; }

        [DataMember]
        public Nullable<System.Guid> TemplateUuid { get; set; }

        [DataMember]
        public Nullable<System.Guid> ConfigurationUuid { get; set; }

        [DataMember]
        [CompareIgnore]
        public Nullable<int> ChangeIndicator { get; set; }

        [DataMember]
        public Nullable<System.DateTime> LastProgrammedDate { get; set; }

        [DataMember]
        public Nullable<bool> UpgradeAbility { get; set; }

        [DataMember]
        public virtual Template Template { get; set; }

        [DataMember]
        public virtual Configuration Configuration { get; set; }

        [DataMember]
        public virtual RMFile RMFile { get; set; }

        [DataMember]
        public Nullable<long> ConfigurationVersionStamp { get; set; }

        [DataMember]
        public long HOptionVersionStamp { get; set; }

        [DataMember]
        public long BLLSyncDataVersionStamp { get; set; }

        [DataMember]
        public string CodeplugPassword { get; set; }

        [DataMember]
        public bool PasswordPerDevice { get; set; }

        [DataMember]
        public byte[] ConfigurationOptionsList { get; set; }

        [DataMember]
        [CompareIgnore]
        public bool? CPModified { get; set; }

        [DataMember]
        public string ProvisioningName { get; set; }

        [DataMember]
        public Guid? ProvisioningUuid { get; set; }

        [DataMember]
        public TELTERAProvisioning Provisioning { get; set; }

        [DataMember]
        public Guid? LastSetJobUuid { get; set; }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Disposing a codeplug also disposes its Configuration, which other entries in
                    // that Configuration's Codeplugs list may also reference.
                    Configuration?.Dispose();
                }

                disposedValue = true;
            }
        }

        ~Codeplug()
        {
            // Passes false so that no managed objects are touched, since Configuration may already
            // have been finalized.
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
