/*
 * Declares radio import, export and validation helpers. These cover codeplug and CFS checks,
 * import option selection, and CSV import of templates, configurations and IP program systems.
 * They also cover PCR app license and key lookups, and IP conflict checks that report failures
 * through an out error code.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using SharedUtility.Arguments;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IDeviceOperation
    {
        void ValidateCodeplugVersion(Radio radio);
        void PreImportRadioToServer(string filePath, Radio deviceToImport, Pritatro.CommonCPS.Server.CommonDBConstants.ImportOption option);

        /// <summary>
        /// The set is passed by ref, so an implementation may replace the caller's
        /// ValidateEntitySet instance, not only change its contents.
        /// </summary>
        void BuildValidateSetForPCRScheduleJob(Radio radio, Codeplug currentCodpelug, Codeplug workingCodeplug, ref ValidateEntitySet set);
        Pritatro.CommonCPS.Server.CommonDBConstants.ImportOption GetServerReadyJobtOption(bool generateTemplateOrConfig, bool applyToRadio);
        /// <summary>
        /// Takes the incoming request and a shared ImportCsvCache, and returns an
        /// ImportRadioFromCSVRequest. Because warningList is passed by ref, the caller's list
        /// reference can be replaced.
        /// </summary>
        ImportRadioFromCSVRequest HandleTemplateAndConfigForImportCSV(Radio existedRadio, string templateName, string configName, string copiedRadioSN, ImportRadioFromCSVRequest radioRq, ImportCsvCache cache, ref List<string> warningList);

        ImportRadioFromCSVRequest HandleIPProgramSystemForImportCSV(Radio existedRadio, string ipProgramSystemAlias, string copiedRadioSN, ImportRadioFromCSVRequest radioRq, ImportCsvCache cache, ref List<string> warningList);
        bool IsQualifiedRadio(Radio rd, ImportRadioFromCSVRequest rq);   
        
        /// <summary>
        /// The return type is nullable, so callers must handle the case where no region value comes
        /// back.
        /// </summary>
        RegionName? GetDefaultRegion();

        List<AppLicenseInfo> GetRegisteredAppLicenses();

        List<string> GetPCRAppLicenseNames();

        List<string> GetPCRDefaultAppLicenseNames();

        List<AppLicenseInfo> GetPCRDefaultAppLicenses();

        bool IsAppLicenseSupport_RRP(IList<RegionName?> regionList);

        PCRKeyData GetPCRKeys(Radio device);

        bool ValidatePCRCFS(string sourceCFS, string targetCFS);

        bool ValidatePCRCFS_Equal(string sourceCFS, string targetCFS);

        /// <summary>
        /// hasPBA is nullable, so a caller can pass null when that state is not known.
        /// </summary>
        string GetFileNameForExportCodeplug(string serialNumber, string templateName, string configName, bool? hasPBA);

        /// <summary>
        /// Four creation and apply flags map to one ImportOption. CanImportRadio takes two of the
        /// same flags.
        /// </summary>
        Pritatro.CommonCPS.Server.CommonDBConstants.ImportOption GetImportOption(bool isCreateRadio, bool isCreateTemplate, bool isCreateConfig, bool isApply);
        bool CanImportRadio(bool isCreateRadio, bool isCreateConfig);

        /// <summary>
        /// canOverride is an out parameter, so it is assigned on every normal return along with the
        /// bool result.
        /// </summary>
        bool IsInitializeImportRadio(out bool canOverride);
        bool IsValidAppLicense(string licenseName);        
        /// <summary>
        /// Takes the same nullable hasPBA as GetFileNameForExportCodeplug, together with a
        /// RadioStatus.
        /// </summary>
        bool CanExportCodeplug(RadioStatus radioStatus, bool? hasPBA);
        void FetchPCRKeysFromServer(PCRKeyData keyData);
        /// <summary>
        /// Validate all the radio ip data conflict with LocalServerIPAddress
        /// </summary>  
        bool ValidateIPConflictWithLocalServerIPAddress(Apx_ArgumentOfSharedConstraint arge, bool? locationEnable, bool? p25LocationReporting, int? arsMode, bool? directLocationRegistration, string locationServerIPAddress, out CommonErrorCode error);
        /// <summary>
        /// Validate all the radio ip data conflict with BluetoothPANNetworkBaseAddress
        /// </summary>    
        bool ValidataIPConflictWithBluetoothPANNetworkBaseAddress(Apx_ArgumentOfSharedConstraint arge,string bluetoothPANNetworkBaseAddress, out CommonErrorCode error);
        /// <summary>
        /// Validate Loc_Data_Server_IP and Msg_Data_Server_IP of Link2 conflict with SubscriberIP_Link2/PeerIP_Link2
        /// </summary>     
        bool ValidataIPConflictLink2IPs(Apx_ArgumentOfSharedConstraint arge,bool IsDVRSMSUOperation, string PeerIP_Link2, string SubscriberIP_Link2, out CommonErrorCode error);

        void ResetRegionWithAppRegion(Radio d);

    }
}
