/*
 * Defines two serializable entities, a radio and its per-feature records, that hold both
 * foreign-key Guids and navigation properties to related entities. Radio starts with empty job and
 * feature lists, and each RadioFeature points back to its radio through RadioUuid and the Radio
 * navigation. Both follow the dispose pattern. Dispose releases held data and suppresses
 * finalization. The finalizer calls the same routine with disposing false, so it only sets the
 * flag.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;


namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    [DataContract(IsReference=true)]
    [KnownType(typeof(APXRadio))]
    [KnownType(typeof(MatrixRadio))]
    [KnownType(typeof(TELTERARadio))]
    public class Radio : IEntity, IDisposable
    {

        /// <summary>
        /// Set once Dispose(bool) has run, so a second Dispose call skips the cleanup.
        /// </summary>
        private bool disposedValue = false;

        public Radio()
        {
            // Both lists start empty so callers can add items at once; the setters can still
            // replace them with null, which is why Dispose checks for null.
            this.RadioFeatures = new List<RadioFeature>();
            this.Jobs = new List<ReadWriteJob>();
        }

		[DataMember]
        public string DeviceID { get; set; }
		[DataMember]
        public string SerialNumber { get; set; }
		[DataMember]
		public string ModelNumber { get; set; }

        //Cascade with Group, if group deleted, set value to null
        [DataMember]
        public Guid? GroupUuid { get; set; }
        [DataMember]
        public virtual List<ReadWriteJob> Jobs { get; set; }

        [DataMember]
        public Int32 RadioStatus { get; set; }  //Radio Idle/Active/Owned status

        [DataMember]
        //Cascade with Jobs, if job deleted, set value to null
        public Guid? LastJobUuid { get; set; }
		[DataMember]
		public virtual List<RadioFeature> RadioFeatures { get; set; }
		[DataMember]
        public string Comments { get; set; }
		[DataMember]
		public virtual Codeplug CurrentCodeplug { get; set; }

        /// <summary>
        /// Each Uuid member is the key matching the navigation property of the same name, and the
        /// two are set and serialized independently.
        /// </summary>
        [DataMember]
        public Guid? WorkingCodeplugUuid { get; set; }
		[DataMember]
		public virtual Codeplug WorkingCodeplug { get; set; }

        [DataMember]
        public Guid? CurrentCodeplugUuid { get; set; }

        [DataMember]
        public virtual Group Group { get; set; }

        [DataMember]
        public virtual ReadWriteJob LastJob { get; set; }
        [DataMember]
        public Nullable<Int32> ProductFamily { get; set; }
        [DataMember]
        public Nullable<RegionName> RegionName { get; set; }
        [DataMember]
        public string HardwareUuid { get; set; }
        [DataMember]
        public Int64 ReservedStatus { get; set; }
        [DataMember]
        public WorkMode WorkMode{get;set;}

        /// <summary>
        /// IP Program system UUID
        /// </summary>
        [DataMember]
        public Guid? IPProgramSystemUuid { get; set; }
        /// <summary>
        /// IP Program system entiey
        /// </summary>
        [DataMember]
        public virtual IPProgramSystem IPProgramSystem { get; set; }

        /// <summary>
        /// Radio Activity Status
        /// </summary>
        [DataMember]
        public virtual EntityModel.RadioActivityStatus ActivityStatus { get; set; }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                // Other managed objects are touched only on the explicit Dispose path; when called
                // from the finalizer they may already be collected, so only the flag is set.
                if (disposing)
                {
                    // Clear empties the list in place, so any other holder of the same list
                    // instance also sees it empty.
                    if (this.Jobs != null) this.Jobs.Clear();
                    if (this.RadioFeatures != null) this.RadioFeatures.Clear();
                    //WorkingCodeplug and CurrentCodeplug need also be cleared after assign to UI.
                    if (this.CurrentCodeplug != null) { this.CurrentCodeplug.Dispose(); }
                    // If WorkingCodeplug and CurrentCodeplug are the same object, that object
                    // receives Dispose twice.
                    if (this.WorkingCodeplug != null) { this.WorkingCodeplug.Dispose(); }
                }
            }
            // Set outside the checks, so the finalizer path with disposing false also marks the
            // object disposed.
            this.disposedValue = true;
        }

        ~Radio()
        {
            // Do not change this code.  Put cleanup code in Dispose(ByVal disposing As Boolean) above.
            Dispose(false);
        }

        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(ByVal disposing As Boolean) above.
            Dispose(true);
            // After explicit cleanup the finalizer would have nothing left to do, so it is
            // cancelled.
            GC.SuppressFinalize(this);
        }
    }

    [Serializable]
	[DataContract(IsReference=true)]
    public class RadioFeature : IEntity, IDisposable
    {
        private bool disposedValue = false;

		/// <summary>
		/// A null radioFeatureUuid gets a fresh Guid, while a given one is copied into Uuid.
		/// LicenseName, the encrypted strings and the CMSC fields are left unset.
		/// </summary>
		public static RadioFeature CreateRadioFeature(Guid? radioFeatureUuid, Guid deviceUuid, Int32 featureName,
			Int32 currentStatus, Int32 workingStatus, bool modified, Int32 displayStatus, Int32 licenseFrom,
			Int32 featureType = 0, string featureNotice = "")
        {
			RadioFeature radioFeature = new RadioFeature();
            if (radioFeatureUuid != null)
            {
                radioFeature.Uuid = (Guid)radioFeatureUuid;
            }
            else
            {
                radioFeature.Uuid = Guid.NewGuid();
            }            
            // Only the key is set here; the Radio navigation stays null until a caller or loader
            // fills it in.
            radioFeature.RadioUuid = deviceUuid;
            radioFeature.FeatureName = featureName;
            radioFeature.CurrentStatus = currentStatus;
            radioFeature.WorkingStatus = workingStatus;
            radioFeature.Modified = modified;
            radioFeature.DisplayStatus = displayStatus;
            radioFeature.LicenseFrom = licenseFrom;
			radioFeature.FeatureType = featureType;
			radioFeature.FeatureNotice = featureNotice;

            return radioFeature;
        }

        public RadioFeature()
        {
            // Features start visible, and that includes every one built by CreateRadioFeature,
            // which goes through this constructor.
            IsVisible = true;
        }

        [DataMember]
        public Guid? RadioUuid { get; set; }
        [DataMember]
		public Int32 FeatureName {get;set;}
        [DataMember]
		public Int32 CurrentStatus {get;set;}
        [DataMember]
		public Int32 WorkingStatus {get;set;}
        [DataMember]
		public bool Modified {get;set;}
        [DataMember]
		public Int32 DisplayStatus {get;set;}
        /// <summary>
        /// NotMapped keeps this value out of the Entity Framework mapping while DataMember still
        /// sends it over the wire. Only the string member that follows is stored.
        /// </summary>
        [NotMapped]
        [DataMember]
		public Int32 LicenseFrom { set; get; }
        [DataMember]
		public string LicenseFromEncrypt { set; get; }
        /// <summary>
        /// Like LicenseFrom, this is serialized but not stored; its persisted counterpart is the
        /// next member.
        /// </summary>
        [NotMapped]
        [DataMember]
		public string LicenseName { set; get; }
        [DataMember]
		public string LicenseNameEncrypt { get; set; }
        [DataMember]
		public byte[] RegisteredFlashCode { get; set; }
        [DataMember]
		public string RegisteredFlashCodeEncrypt { get; set; }
        [DataMember]
		public string SerialNumber { get; set; }
        [DataMember]
		public string IMEI { get; set; }
        [DataMember]
		public string ProductIdentifier { get; set; }
        [DataMember]
        public string ModelNumber { get; set; }
        [DataMember]
		public string Comments { get; set; }
		[DataMember]
		public virtual Radio Radio { get; set; }
        [DataMember]
        public Int32 FeatureType { get; set; }
        [DataMember]
        public string CMSCHostID { get; set; }
        [DataMember]
        public int CMSCRegisterQuantity { get; set; }
        [DataMember]
        public bool IsVisible { get; set; }
        [DataMember]
        public string FeatureNotice { get; set; }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    if (this.RegisteredFlashCode != null)
                    {
                        // This drops only the reference. The array's bytes are not overwritten, so
                        // any other holder of the same array still sees them.
                        this.RegisteredFlashCode = null;
                    }
                }
            }
            // Setting the flag unconditionally makes repeated Dispose calls harmless no-ops.
            this.disposedValue = true;
        }
        ~RadioFeature()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppresses the finalizer once the explicit cleanup has run.
            GC.SuppressFinalize(this);
        }
    }

}
