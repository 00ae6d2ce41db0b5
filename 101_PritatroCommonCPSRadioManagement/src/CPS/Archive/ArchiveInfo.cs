using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive
{
    [Serializable]
    public class ArchiveInfo : IDisposable
    {
        /// <summary>
        /// Not serialized, so a deserialized copy has a null UI configuration; Dispose handles that
        /// through its null-conditional call.
        /// </summary>
        [NonSerialized]
        private Configuration _uiConfiguration;
        /// <summary>
        /// Also not serialized, so a deserialized copy starts as not disposed, even if the source
        /// was disposed.
        /// </summary>
        [NonSerialized]
        private bool disposedValue;

        /// <summary>
        /// Set once per constructed instance. Deserialization runs no constructor, so a
        /// deserialized copy keeps the stored id.
        /// </summary>
        public Guid Guid { get; } = Guid.NewGuid();

        /// <summary>
        /// Constructor
        /// </summary>
        public ArchiveInfo()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="radio"></param>
        /// <param name="filePath"></param>
        /// <param name="keyViewPassword"></param>
        /// <param name="archiveProtectionPasswordHash"></param>
        public ArchiveInfo(Radio radio, string filePath, string keyViewPassword, byte[] archiveProtectionPasswordHash)
        {
            this.Radio = radio;
            this.FilePath = filePath;
            this.KeyViewPassword = keyViewPassword;
            this.ArchiveProtectionPasswordHash = archiveProtectionPasswordHash;
        }

        /// <summary>
        /// Constructor for Matrix Config
        /// </summary>
        public ArchiveInfo(MatrixConfiguration emConfiguration = null, Configuration uiConfiguration = null)
        {
            this.EmConfiguration = emConfiguration;
            this.UiConfiguration = uiConfiguration;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ArchiveInfo(DeviceInfo deviceInfo = null, PbaObject pbaObject = null, Radio radio = null, string filePath = null)
        {
            this.DeviceInfo = deviceInfo;
            this.PbaObject = pbaObject;
            this.Radio = radio;
            this.FilePath = filePath;
        }
         /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="filePath"></param>
        public ArchiveInfo(Cps2ArchiveTypes type, string filePath)
        {
             this.Type = type;
             this.FilePath = filePath;
        }

        public ArchiveInfo(Cps2ArchiveTypes type, DeviceInfo deviceInfo, PbaObject pbaObject, string filePath, List<KeyValuePair<ObjectIdentifier, object>> additionalObjectList)
        {
            this.Type = type;
            this.DeviceInfo = deviceInfo;
            this.PbaObject = pbaObject;
            this.FilePath = filePath;
            this.AdditionalObjectList = additionalObjectList;
        }
        /// <summary>
        /// Archive content type
        /// </summary>
        public Cps2ArchiveTypes Type { get; set; }

        /// <summary>
        /// DeviceInfo from device
        /// </summary>
        public DeviceInfo DeviceInfo { get; set; }

        /// <summary>
        /// PBA of the selected devices.
        /// </summary>
        public PbaObject PbaObject { get; set; }

        /// <summary>
        /// Radio object to be archived
        /// </summary>
        public Radio Radio { get; set; }

        public Server.EntityModel.Configuration EmConfiguration { get; set; }

        /// <summary>
        /// Backed by the non-serialized field, so this value is lost on serialization.
        /// </summary>
        public Configuration UiConfiguration
        {
            get
            {
                return _uiConfiguration;
            }
            set {
               _uiConfiguration = value; 
            }
        }

        /// <summary>
        /// Archive file path
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Key View password when archiving
        /// </summary>
        public string KeyViewPassword { get; set; }
        /// <summary>
        /// No constructor sets this, so it stays false until assigned.
        /// </summary>
        public bool IsKeyViewPasswordValid { get; set; }

        /// <summary>
        /// Password for archive file
        /// </summary>
        public byte[] ArchiveProtectionPasswordHash { get; set; }

        /// <summary>
        /// additional items that linked with archive list
        /// </summary>
        public List<KeyValuePair<ObjectIdentifier, object>> AdditionalObjectList { get; set; }

        /// <summary>
        /// Only the first call does any work. When called from the finalizer, held objects are left
        /// alone because they may already have been finalized.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The list is held by reference, so this also empties the list the caller
                    // passed in.
                    this.AdditionalObjectList?.Clear();
                    Radio?.Dispose();
                    ((UIModelBase)_uiConfiguration)?.Dispose();
                }
                disposedValue = true;
            }
        }
        ~ArchiveInfo()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(false);
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(true);
            // After a full Dispose, the finalizer is skipped so Dispose(false) does not run again.
            GC.SuppressFinalize(this);
        }
    }
    
}
