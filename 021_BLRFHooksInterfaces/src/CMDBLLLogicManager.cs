using System.Collections.Generic;
using System.IO;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using BL.Compile.Interface;
using ContextForWriteTarget = BL.Compile.Interface.ContextForWriteTarget;
using IBLDocument = BL.Core.Interface.IBLDocument;
using BL.Compile.Interface.Parameters;
using BL.Utility;

namespace BL.RFHooksInterfaces
{
    /// <summary>
    /// A class to manage CMDBLL Logic.
    /// </summary>
    public abstract class CMDBLLLogicManager : IRFHandler
    {

        /// <summary>
        /// Each handler reports a fixed name; families may override it to give their own.
        /// </summary>
        public virtual string Name
        {
            get { return "CMDBLLLogicManager"; }
        }

        /// <summary>
        /// Get the validation fields bu the implementation of the Handler.
        /// Seed Codeplug Validation.
        /// </summary>
        /// <param name="pba">The pba.</param>
        /// <param name="contextForWriteTarget">The context for write target.</param>
        /// <param name="productFamily">productfamily.</param>
        /// <param name="devInfo">devInfo.</param>
        /// <returns>List of ValidationField.</returns>
        public abstract List<ValidationField> PopulateValidationFields(PbaObject pba,
                                                      ContextForWriteTarget contextForWriteTarget, 
                                                      ProductFamily productFamily,DeviceInfo devInfo);

        /// <summary>
        /// Get the upgrade validation fields bu the implementation of the Handler.
        /// Existing Codeplug Validation.
        /// </summary>
        /// <param name="pba">The pba.</param>
        /// <param name="contextForWriteTarget">The context for write target.</param>
        /// <param name="changeIndicator">changeIndicator.</param>
        /// <param name="productFamily">product Family.</param>
        /// <param name="devInfo">devInfo.</param>
        /// <returns>ist of ValidationField.</returns>
        public abstract List<ValidationField> PopulateUpgradeValidationFields(PbaObject pba,
                                                              ContextForWriteTarget contextForWriteTarget,
                                                              int? changeIndicator,ProductFamily productFamily,
                                                              DeviceInfo devInfo);

        /// <summary>
        /// Gets the validation infos from pba.
        /// </summary>
        /// <param name="codePlug">The code plug.</param>
        /// <param name="contextForWriteTarget">The context for write target.</param>
        /// <returns>The validation infos from pba.</returns>
        public abstract List<ValidationInfo> PopulateValidationInfosFromPBA(Codeplug codePlug,
                                                          ContextForWriteTarget contextForWriteTarget);

        /// <summary>
        /// Gets the upgrade validation infos from pba.
        /// </summary>
        /// <param name="currentCodeplug">Current Codeplug</param>
        /// <param name="targetCodeplug">The target Codeplug</param>
        /// <param name="contextForWriteTarget">The context for write target.</param>
        /// <returns>The upgrade validation infos from pba.</returns>
        public abstract List<ValidationInfo> PopulateUpgradeValidationInfosFromPBA(
                                                Codeplug currentCodeplug,
                                                Codeplug targetCodeplug,
                                                ContextForWriteTarget contextForWriteTarget);

        /// <summary>
        /// Builds the update data for cruncher.
        /// </summary>
        /// <param name="deviceInfo">The device info.</param>
        /// <param name="upgradedPba">The upgraded pba.</param>
        /// <param name="codeplug">The codeplug.</param>
        /// <returns>update datafor cruncher.</returns>
        public abstract UpdateDeviceData BuildUpdateDataForCruncher(ref DeviceInfo deviceInfo,PbaObject upgradedPba, Codeplug codeplug);


        /// <summary>
        /// Generates the devices info fromBL.
        /// document.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <returns>The device info fromBL.</returns>
        public abstract DeviceInfo GenerateDeviceInfofromBLDocument(IBLDocument doc);

        /// <summary>
        /// Populates the columns.
        /// </summary>
        /// <param name="cruncherData">The job profile.</param>
        /// <param name="doc">The doc.</param>
        public abstract void PopulateColumns(CruncherData cruncherData, IBLDocument doc);

        /// <summary>
        /// The PCI Validations Happend here.
        /// </summary>
        /// <param name="workingDoc">The working doc.</param>
        /// <param name="currentPBA">The current pba.</param>
        public abstract void PCIValidate(IBLDocument workingDoc, Pritatro.Common.Communication.Pba.PbaObject currentPBA);

        /// <summary>
        /// Gets the welcome bitmap.
        /// </summary>
        /// <param name="pba">The pba.</param>
        /// <param name="doc">The doc.</param>        
        public abstract void GetWelcomeBitmap(PbaObject pba, IBLDocument doc, ProductFamily productFamily);
	       
        /// <summary>
        /// Populates the database columns after read.
        /// </summary>
        /// <param name="jpData">The jp data.</param>
        /// <param name="pba">The pba.</param>        
        /// <param name="devInfo">The device info.</param>
        public abstract void PopulateDBColumnsAfterRead(CruncherData jpData, PbaObject pba, DeviceInfo devInfo);

        /// <summary>
        /// Populates the database columns from the document after read.
        /// </summary>        
        public virtual void PopulateDBColumnsFromDocAfterRead(CruncherData jpData, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }

        /// <summary>
        /// Determines whether the specified change indicator is upgrade.
        /// </summary>
        /// <param name="changeIndicator">The change indicator.</param>
        public abstract bool IsUpgrade(int? changeIndicator);

        /// <summary>
        /// Populates the language package after read.
        /// </summary>
        public abstract void PopulateLanguagePackageAfterRead(Codeplug codePlug, PbaObject pba, IBLDocument doc);

        /// <summary>
        /// Populates the voice announcement after read.
        /// </summary>
        public abstract void PopulateVoiceAnnouncementAfterRead(CruncherData cruncherData, PbaObject pba, IBLDocument doc);

        /// <summary>
        /// Optional hooks like this one do nothing by default, so a family overrides only the steps
        /// it supports.
        /// </summary>
        public virtual void PopulateTextToSpeech(Codeplug codePlug, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }

        /// <summary>
        /// Unlike PopulateTextToSpeech, this hook is abstract, so every family has to provide it.
        /// </summary>
        public abstract void PopulateCruncherDataWithTTSVoiceAnnouncementsAfterRead(CruncherData cruncherData, PbaObject pba, IBLDocument doc);

        /// <summary>
        /// Populates the CA certificates after read.
        /// </summary>
        public virtual void PopulateCACertificatesAfterRead(CruncherData cruncherData, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }

        public virtual void GetCACertificates(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }

        /// <summary>
        /// Post-read validation is optional; by default no checks run after a read.
        /// </summary>
        public virtual void ValidateRadioAfterRead(IBLDocument doc)
        {
            // do nothing.
        }

        /// <summary>
        /// Validates the password.
        /// </summary>
        public abstract bool ValidatePassword(DeviceInfo deviceInfo, OperationType op, string password, IBLDocument doc);

        /// <summary>
        /// Checks a password against a stored radio rather than a document.
        /// </summary>
        public virtual bool ValidatePassword(string password, Radio radio, OperationType op)
        {
            // With no override, this overload refuses every password, so a family that does not
            // override it cannot pass validation through this path.
            return false;
        }

        /// <summary>
        /// Applies the password.
        /// </summary>
        public abstract void ApplyPasswordToBLDoc(IBLDocument doc, Codeplug codeplug, ProductFamily productFamily);

        /// <summary>
        /// Writes the password into the codeplug column of the radio and codeplug pair; it does
        /// nothing by default.
        /// </summary>
        public virtual void PopulatePassword2CodeplugColumn(IBLDocument doc, OperationType op, KeyValuePair<Radio, Codeplug> EMRadio, DeviceInfo devInfo)
        {
            // Do nothing.
        }

        /// <summary>
        /// Handles the vatts dependency.
        /// </summary>
        public abstract void HandleVATTSDependency(IBLDocument doc, Codeplug codeplug);

        /// <summary>
        /// Optional; by default no firmware type check is added to validationFields.
        /// </summary>
        public virtual void AddFwTypeValidation(ProductFamily productFamily, string modelNumber, List<ValidationField> validationFields, PbaObject TargetPba)
        {
            // Do nothing.
        }

        /// <summary>
        /// Runs before an upgrade; by default the pin password is left as it is.
        /// </summary>
        public virtual void UpdatePinPasswordBeforeUpgrade(IBLDocument doc)
        {
           // Do nothing.
        }

        public virtual bool PinPasswordFlag(PbaObject currentPba)
        {
            // The default reports the pin password flag as off for every pba.
            return false;
        }

        /// <summary>
        /// Adds the password validation.
        /// </summary>
        public abstract void AddPasswordValidation(List<ValidationField> validationFields, PbaObject TargetPba, string Password);

        /// <summary>
        /// Every family must prepare language data before a write and before an upgrade.
        /// </summary>
        public abstract void ProcessLanguageBeforeWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba, Codeplug currentCodeplug);

        public abstract void ProcessLanguageBeforeUpgrade(ContextForWriteTarget contextForWriteTarget, PbaObject TargetPba, Codeplug currentCodeplug);

        /// <summary>
        /// By default no flash size check is added, so the list is left unchanged.
        /// </summary>
        public virtual void AddFlashSizeValidation(List<ValidationField> validationFields, PbaObject TargetPba, DeviceInfo devInfo)
        {
            // Do nothing.
        }

        /// <summary>
        /// Called before packing so the document can be adjusted first.
        /// </summary>
        public abstract void UpdateDocumentBeforePacking(IBLDocument doc, PrepackData data);


        /// <summary>
        /// Optional; by default the security keys are left unchanged before packing.
        /// </summary>
        public virtual void ProcessSecurityKeysBeforePack(Configuration configuration)
        {
        }


        /// <summary>
        /// By default no language packs are processed for export.
        /// </summary>
        public virtual void ProcessLanguagePacksForExport(PbaObject pba, Codeplug workingCodeplug)
        {
            // Do nothing.
        }

        /// <summary>
        /// Abstract, so every family has to supply its voice announcement read.
        /// </summary>
        public abstract void GetVoiceAnnouncements(Codeplug codeplug, PbaObject pba, IBLDocument doc);

        /// <summary>
        /// The TTS, file item and WoC hooks below run before write or upgrade and do nothing unless
        /// overridden.
        /// </summary>
        public virtual void ProcessTTSLanguageBeforeWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba, Codeplug currentCodeplug)
        {
        }

        public virtual void ProcessTTSLanguageBeforeUpgrade(ContextForWriteTarget contextForWriteTarget, PbaObject TargetPba, Codeplug currentCodeplug)
        {
        }

        public virtual void ProcessFileItemBeforeWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
        }

        public virtual void ProcessWoCConfigFileForWrite(ContextForWriteTarget contextForWriteTarget, PbaObject pba)
        {
        }

        /// <summary>
        /// Modifies the target PBA object_for restore job.
        /// </summary>
        public abstract PbaObject ModifyTargetPbaObject_forRestoreJob(
            ProductFamily productFamily,
            PbaObject TargetPba, 
            InputParamForModifyPba_ForRestoreJob inputParameters,DeviceInfo devInfo);

        /// <summary>
        /// Creates the reference pba with voice announcement.
        /// </summary>
        /// <param name="voiceannouncementFilePathList">
        /// voice announcement files path list.
        /// </param>
        /// <returns>pbaobject with voice announcements</returns>
        public virtual PbaObject CreateReferencePbaWithVoiceAnnouncement(List<string> voiceannouncementFilePathList)
        {
            // A null return means no reference pba exists; callers have to handle null unless the
            // family overrides this.
            return null;
        }

        /// <summary>
        /// Gets the list of voice announcement file path and content in byte array form.
        /// </summary>
        /// <param name="pbaObject">
        /// pbaobject which contains voice announcement file path and content in byte array
        /// </param>
        /// <returns>list of voice announcement file path and content in byte array form</returns>
        public virtual List<KeyValuePair<string, byte[]>> GetVoiceannouncementFileContentKeyPairList(PbaObject pbaObject){
            // The default gives an empty list, never null, so callers can loop over it without a
            // null check.
            return new List<KeyValuePair<string, byte[]>>();
        }

        /// <summary>
        /// Used to update the CodeplugVersion
        /// </summary>
        public virtual void UpdateCodeplugVersion(Radio radio,Codeplug codeplug,DeviceInfo devInfo)
        {

        }

        /// <summary>
        /// Gets the TTS voice announcements.
        /// </summary>
        public virtual void GetTTSVoiceAnnouncements(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }

        /// <summary>
        /// Determines whether the codeplug of the product family needs unpacking.
        /// </summary>
        public virtual bool RequireUnpackCodeplug(ProductFamily productFamily)
        {
            // Unpacking and packing are on by default; a family that returns false here is handled
            // by ProcessNotRequireUnpackCodeplug instead.
            return true;
        }

        /// <summary>
        /// Determines whether the codeplug of the product family needs packing.
        /// </summary>
        public virtual bool RequirePackCodeplug(ProductFamily productFamily)
        {
            // Packing defaults to required for every product family.
            return true;
        }

        /// <summary>
        /// Handles an import whose codeplug is not unpacked.
        /// </summary>
        public virtual void ProcessNotRequireUnpackCodeplug(ResultOfImportPBA result, PbaObject pba, ProductFamily productFamily, KeyValuePair<Radio, Codeplug>? EMRadioOnServer)
        {
            // Do nothing.
        }

        /// <summary>
        /// Sets the language packages.
        /// </summary>
        public virtual void SetLanguagePackages(PbaObject pba, IBLDocument doc, bool forWrite = false, Dictionary<string, PcrLanguagePackInfo> packageInfoDict = null)
        {
            // Do nothing.
        }

        /// <summary>
        /// Sets the voice announcement packages.
        /// </summary>
        public virtual void SetVAPackages(PbaObject pba, IBLDocument doc, bool forWrite = false, Dictionary<string, FileInfo> packageFilePathDict = null)
        {
            // Do nothing.
        }

        /// <summary>
        /// Sets the TTS packages.
        /// </summary>
        public virtual void SetTTSPackages(PbaObject pba, IBLDocument doc, bool forWrite = false, Dictionary<string, Package> packageFilePathDict = null)
        {
            // Do nothing.
        }

        /// <summary>
        /// Sets the welcome bitmap.
        /// </summary>
        public virtual void SetWelcomeBitmap(PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }

        /// <summary>
        /// Clones the pba; returns the write pba by default.
        /// </summary>
        public virtual PbaObject ClonePba(ProductFamily family, PbaObject currentPba, PbaObject writePba, int? changeIndicator, DeviceInfo devInfo)
        {
            // By default the clone is the write pba itself rather than a copy, so callers that
            // then change the result also change writePba; currentPba, changeIndicator and devInfo
            // are ignored here.
            return writePba;
        }

        /// <summary>
        /// Is this a restore job
        /// </summary>
        /// <param name="cruncherData">Cruncher Data</param>
        /// <returns>True if restore.</returns>
        public bool IsRestore(CruncherData cruncherData)
        {
            // A job counts as a restore exactly when a restore target pba file is set; an empty
            // but non-null value still counts. This method is not virtual, so families cannot
            // change the rule, and a null cruncherData throws.
            return cruncherData.RestoreTargetPbaFile != null;
        }

        /// <summary>
        /// Updates the radio configuration during the upgrade job.
        /// </summary>
        public virtual RadioUpgradeResult UpgradeRadio(DeviceInfo deviceInfo, PbaObject pbaObject, CruncherData cruncherData)
        {
            // The default upgrade changes nothing: it hands back the same device info and pba it
            // was given, so an override is needed before any real change happens.
            return new RadioUpgradeResult { DeviceInfo = deviceInfo, Pba = pbaObject };
        }

        /// <summary>
        /// Updates the radio configuration during the upgrade job.
        /// </summary>
        public virtual RadioUpgradeResult UpgradeRadio(DeviceInfo deviceInfo, PbaObject pbaObject, Package package)
        {
            // Same pass-through as the CruncherData overload; a family that overrides one
            // UpgradeRadio overload does not change the other.
            return CreateRadioUpgradeResult(deviceInfo, pbaObject);
        }

        /// <summary>
        /// Recovers the radio during a recovery job; by default the inputs come back unchanged.
        /// </summary>
        public virtual RadioUpgradeResult ProcessRecoverJob(DeviceInfo deviceInfo, PbaObject pbaObject, CruncherData cruncherData)
        {
            return CreateRadioUpgradeResult(deviceInfo, pbaObject);
        }

        /// <summary>
        /// Recovers the radio.
        /// </summary>
        /// <param name="deviceInfo">The current device info.</param>
        /// <param name="pbaObject">The current pba object.</param>
        /// <param name="package">The package to recover.</param>
        /// <returns>A <see cref="RadioUpgradeResult"/> containing the result of the recovery.</returns>
        public virtual RadioUpgradeResult RecoverRadio(DeviceInfo deviceInfo, PbaObject pbaObject, Package package)
        {
            // Recovery by default returns the inputs unchanged, the same as an upgrade that does
            // nothing.
            return CreateRadioUpgradeResult(deviceInfo, pbaObject);
        }

        /// <summary>
        /// Both virtual UpgradeRadio(…, Package) and RecoverRadio build the result through this one
        /// helper, so the default pass-through result is assembled in one place.
        /// </summary>
        private static RadioUpgradeResult CreateRadioUpgradeResult(DeviceInfo deviceInfo, PbaObject pbaObject)
        {
            return new RadioUpgradeResult { DeviceInfo = deviceInfo, Pba = pbaObject };
        }

        /// <summary>
        /// Fill information to jobprofile.UpdateDataValue in upgrade job.
        /// </summary>
        public virtual void FillJobUpdateDataInUpgrade(CruncherData cruncherData, PbaObject pba, DeviceInfo deviceInfo)
        {
            
        }

        /// <summary>
        /// Syncs the codeplug data into update image [upgrade job only].
        /// </summary>
        public virtual void SyncCodeplugDataIntoUpdateImage(ProductFamily productFamily, int? changeIndicator, PbaObject pba, RadioUpgradeResult radioUpgradeResult, DeviceInfo deviceInfo)
        {
           
        }

        /// <summary>
        /// Optional read hook; by default no applications are collected.
        /// </summary>
        public virtual void GetApplications(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }


        /// <summary>
        /// Post handling and fixups for PBA.
        /// </summary>
        public virtual void PostHandlePBA(PbaObject pba, ContextForWriteTarget contextForWriteTarget, DeviceInfo devInfo)
        {
            // Do nothing.
        }
		
		/// <summary>
        /// Attach InterestTypeList to PBA
        /// </summary>
        public virtual void AttachInterestTypeList(PbaObject pba, ProductFamily productFamily)
        {
            // Do nothing.
        }

        /// <summary>
        /// Derived class should override this function if product family doesn't support directly modify PBA
        /// </summary>
        public virtual bool DoesntSupportDirectlyModifyPba(ProductFamily _productFamily, string Version)
        {
            // Do nothing.
            return false;
        }

        /// <summary>
        /// Update BL doc from DeviceInfo
        /// </summary>
        public virtual void UpdateField_DeviceInfoToDoc(DeviceInfo deviceInfo, IBLDocument docWithConfigAndRadio)
        {
            // Do nothing.
        }

        /// <summary>
        /// Update DeviceInfo from BL doc
        /// </summary>
        public virtual void UpdateField_DocToDeviceInfo(DeviceInfo deviceInfo, IBLDocument doc)
        {
            // Do nothing.
        }

        /// <summary>
        /// Populates the database columns from the device info.
        /// </summary>
        public virtual void PopulateDBColumnsFromDeviceInfo(CruncherData jpData, DeviceInfo devInfo)
        {
            // Do nothing.
        }

        /// <summary>
        /// By default no import columns are filled.
        /// </summary>
        public virtual void PopulateDbColumnsFromDeviceInfoForImport(DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> eMRadio)
        {
            // Do nothing.
        }

        /// <summary>
        /// This overload is not virtual and has an empty body, so families cannot replace it; the
        /// virtual ...ForImport method is the hook to override.
        /// </summary>
        public void PopulateDbColumnsFromDeviceInfo(DeviceInfo deviceInfo, KeyValuePair<Radio, Codeplug> eMRadio, PACType pacType)
        { }

        /// <summary>
        /// Specials the handling after packing.
        /// </summary>        
        public virtual void SpecialHandlingAfterPacking(byte[] provTables, PbaObject targetPBA)
        {
            //Do nothing.
        }

        /// <summary>
        /// By default no job is treated as a recover job.
        /// </summary>
        public virtual bool IsRecover(CruncherData jpData)
        {
            //Do nothing.
            return false;
        }

        /// <summary>
        /// Populates the sensor files after read.
        /// </summary>
        public virtual void PopulateSensorFilesAfterRead(CruncherData cruncherData, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }

        /// <summary>
        /// The sensor and WoC read hooks below do nothing unless a family overrides them.
        /// </summary>
        public virtual void GetSensorFiles(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }

        /// <summary>
        /// By default Bluetooth sensor files are not exported.
        /// </summary>
        public virtual void ProcessBluetoothSensorFilesForExport(PbaObject pba, Codeplug workingCodeplug)
        {
            // Do nothing.
        }

        /// <summary>
        /// Populates the woc config files after read.
        /// </summary>
        public virtual void PopulateWoCConfigFilesAfterRead(CruncherData cruncherData, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }

        /// <summary>
        /// Reads the WoC config files into the document; does nothing by default.
        /// </summary>
        public virtual void GetWoCConfigFiles(Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            // Do nothing.
        }
    }
}
