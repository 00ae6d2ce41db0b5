namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {
        
        public static string RMC_ImportCSV_RegionMismatchWithCopiedRadio {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_RegionMismatchWithCopiedRadio", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ReservedEntityError {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ReservedEntityError", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_SAC_CannotChangeDeviceType {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_SAC_CannotChangeDeviceType", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_SAC_CannotChangePSN {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_SAC_CannotChangePSN", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_SAC_CannotChangeSN {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_SAC_CannotChangeSN", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_SAC_CannotLocateGatewaySite {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_SAC_CannotLocateGatewaySite", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_SAC_CannotLocateSiteSelection {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_SAC_CannotLocateSiteSelection", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_SAC_DuplicateDeviceIDExists {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_SAC_DuplicateDeviceIDExists", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_SAC_RecSiteValidValueWarning {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_SAC_RecSiteValidValueWarning", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_SAC_TelGWSiteValidValueWarning {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_SAC_TelGWSiteValidValueWarning", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_SetCategoryLength_Error {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_SetCategoryLength_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_SetNameLength_Error {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_SetNameLength_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_SomeRadiosFailed {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_SomeRadiosFailed", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_SomeRadiosFailedNoWriteout {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_SomeRadiosFailedNoWriteout", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_StatAlreadyExistingImports {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_StatAlreadyExistingImports", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_StatAttemptedImports {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_StatAttemptedImports", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_StatFailedImports {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_StatFailedImports", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_StatSuccessfulImports {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_StatSuccessfulImports", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_TGSA_DuplicateTalkGroupIDExists {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_TGSA_DuplicateTalkGroupIDExists", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_WriteoutFailed {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_WriteoutFailed", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_WrongFieldCount {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_WrongFieldCount", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_WrongQuote {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_WrongQuote", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSVFile_Error {
            get {
                return ResourceManager.GetString("RMC_ImportCSVFile_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportDevice_Error {
            get {
                return ResourceManager.GetString("RMC_ImportDevice_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportedArchiveIsNotSupported {
            get {
                return ResourceManager.GetString("RMC_ImportedArchiveIsNotSupported", resourceCulture);
            }
        }
        
        public static string RMC_ImportFirmware {
            get {
                return ResourceManager.GetString("RMC_ImportFirmware", resourceCulture);
            }
        }
        
        public static string RMC_ImportPBA_ParseFileFail {
            get {
                return ResourceManager.GetString("RMC_ImportPBA_ParseFileFail", resourceCulture);
            }
        }
        
        public static string RMC_ImportPBA_RegionMismatch {
            get {
                return ResourceManager.GetString("RMC_ImportPBA_RegionMismatch", resourceCulture);
            }
        }
        
        public static string RMC_ImportRadio_InvalidFields {
            get {
                return ResourceManager.GetString("RMC_ImportRadio_InvalidFields", resourceCulture);
            }
        }
        
        public static string RMC_ImportRadio_OverrideOptions {
            get {
                return ResourceManager.GetString("RMC_ImportRadio_OverrideOptions", resourceCulture);
            }
        }
        
        public static string RMC_ImportTemplate_Error {
            get {
                return ResourceManager.GetString("RMC_ImportTemplate_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportTemplate_Password {
            get {
                return ResourceManager.GetString("RMC_ImportTemplate_Password", resourceCulture);
            }
        }
        
        public static string RMC_ImportTemplate_ReadError {
            get {
                return ResourceManager.GetString("RMC_ImportTemplate_ReadError", resourceCulture);
            }
        }
        
        public static string RMC_ImportTGSAFromContacts_Empty {
            get {
                return ResourceManager.GetString("RMC_ImportTGSAFromContacts_Empty", resourceCulture);
            }
        }
        
        public static string RMC_ImportTTSPackage {
            get {
                return ResourceManager.GetString("RMC_ImportTTSPackage", resourceCulture);
            }
        }
        
        public static string RMC_ImportVAPackage {
            get {
                return ResourceManager.GetString("RMC_ImportVAPackage", resourceCulture);
            }
        }
        
        public static string RMC_IncorrectKeyViewPassword {
            get {
                return ResourceManager.GetString("RMC_IncorrectKeyViewPassword", resourceCulture);
            }
        }
        
        public static string RMC_Information_SaveAsConfigurationWithoutApply {
            get {
                return ResourceManager.GetString("RMC_Information_SaveAsConfigurationWithoutApply", resourceCulture);
            }
        }
        
        public static string RMC_InputValueInvalidDateTime {
            get {
                return ResourceManager.GetString("RMC_InputValueInvalidDateTime", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_AuthenticationKey_For_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_AuthenticationKey_For_RRP", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_Comment_length {
            get {
                return ResourceManager.GetString("RMC_Invalid_Comment_length", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_Controller_IP_For_DMR3_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_Controller_IP_For_DMR3_RRP", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_Controller_UDP_Port_For_DMR3_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_Controller_UDP_Port_For_DMR3_RRP", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_Data_Export {
            get {
                return ResourceManager.GetString("RMC_Invalid_Data_Export", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_Error_FailedToResetField {
            get {
                return ResourceManager.GetString("RMC_Invalid_Error_FailedToResetField", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_Field_Value {
            get {
                return ResourceManager.GetString("RMC_Invalid_Field_Value", resourceCulture);
            }
        }
        
        public static string RMC_invalid_flashcode {
            get {
                return ResourceManager.GetString("RMC_invalid_flashcode", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_Incorrect_Password {
            get {
                return ResourceManager.GetString("RMC_Invalid_Incorrect_Password", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_JobType_For_DMR3Controller {
            get {
                return ResourceManager.GetString("RMC_Invalid_JobType_For_DMR3Controller", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_JobType_For_MNIS {
            get {
                return ResourceManager.GetString("RMC_Invalid_JobType_For_MNIS", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_LinkType_For_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_LinkType_For_RRP", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_MasterDNSAddress_For_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_MasterDNSAddress_For_RRP", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_MasterIP_For_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_MasterIP_For_RRP", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_MasterUDPPort_For_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_MasterUDPPort_For_RRP", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_Network_ID_For_DMR3_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_Network_ID_For_DMR3_RRP", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_ProductFamily_For_OTA {
            get {
                return ResourceManager.GetString("RMC_Invalid_ProductFamily_For_OTA", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_ProductFamily_For_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_ProductFamily_For_RRP", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_ProductFamily_For_Wired {
            get {
                return ResourceManager.GetString("RMC_Invalid_ProductFamily_For_Wired", resourceCulture);
            }
        }
        
        public static string RMC_Invalid_RadioID_For_RRP {
            get {
                return ResourceManager.GetString("RMC_Invalid_RadioID_For_RRP", resourceCulture);
            }
        }
        
        public static string RMC_InvalidBase16 {
            get {
                return ResourceManager.GetString("RMC_InvalidBase16", resourceCulture);
            }
        }
        
        public static string RMC_InvalidBase8 {
            get {
                return ResourceManager.GetString("RMC_InvalidBase8", resourceCulture);
            }
        }
        
        public static string RMC_InvalidBSFile {
            get {
                return ResourceManager.GetString("RMC_InvalidBSFile", resourceCulture);
            }
        }
        
        public static string RMC_InvalidDecimal {
            get {
                return ResourceManager.GetString("RMC_InvalidDecimal", resourceCulture);
            }
        }
        
        public static string RMC_InvalidDevice_Error {
            get {
                return ResourceManager.GetString("RMC_InvalidDevice_Error", resourceCulture);
            }
        }
        
        public static string RMC_InvalidDeviceUuid {
            get {
                return ResourceManager.GetString("RMC_InvalidDeviceUuid", resourceCulture);
            }
        }
        
        public static string RMC_InvalidFiedsInSystemAndDataProfile {
            get {
                return ResourceManager.GetString("RMC_InvalidFiedsInSystemAndDataProfile", resourceCulture);
            }
        }
        
        public static string RMC_InvalidField {
            get {
                return ResourceManager.GetString("RMC_InvalidField", resourceCulture);
            }
        }
        
        public static string RMC_InvalidField_For_ImportCSV {
            get {
                return ResourceManager.GetString("RMC_InvalidField_For_ImportCSV", resourceCulture);
            }
        }
        
        public static string RMC_InvalidFieldInDataProfile {
            get {
                return ResourceManager.GetString("RMC_InvalidFieldInDataProfile", resourceCulture);
            }
        }
        
        public static string RMC_InvalidFieldInSystem {
            get {
                return ResourceManager.GetString("RMC_InvalidFieldInSystem", resourceCulture);
            }
        }
        
        public static string RMC_InvalidInteger {
            get {
                return ResourceManager.GetString("RMC_InvalidInteger", resourceCulture);
            }
        }
        
        public static string RMC_InvalidMcFile {
            get {
                return ResourceManager.GetString("RMC_InvalidMcFile", resourceCulture);
            }
        }
        
        public static string RMC_InvalidNode_AssignUnloadSetConfirmation {
            get {
                return ResourceManager.GetString("RMC_InvalidNode_AssignUnloadSetConfirmation", resourceCulture);
            }
        }
        
        public static string RMC_InvalidNode_UnloadSet {
            get {
                return ResourceManager.GetString("RMC_InvalidNode_UnloadSet", resourceCulture);
            }
        }
        
        public static string RMC_InvalidTimeInTimeZone {
            get {
                return ResourceManager.GetString("RMC_InvalidTimeInTimeZone", resourceCulture);
            }
        }
        
        public static string RMC_InvalidTTSFile {
            get {
                return ResourceManager.GetString("RMC_InvalidTTSFile", resourceCulture);
            }
        }
        
        public static string RMC_InvalidVAFile {
            get {
                return ResourceManager.GetString("RMC_InvalidVAFile", resourceCulture);
            }
        }
        
        public static string RMC_InvalidVAFile_FileNameOutOfRange {
            get {
                return ResourceManager.GetString("RMC_InvalidVAFile_FileNameOutOfRange", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystem_Alias {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystem_Alias", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystem_DMR3 {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystem_DMR3", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystem_EmptyAliasError {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystem_EmptyAliasError", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystem_LE {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystem_LE", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystem_Other {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystem_Other", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystem_ProductFamilyNoCapMaxSupport {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystem_ProductFamilyNoCapMaxSupport", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystem_ProductFamilyNoCMSSSupport {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystem_ProductFamilyNoCMSSSupport", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystem_ProductFamilyNoLESupport {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystem_ProductFamilyNoLESupport", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystem_Required {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystem_Required", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystemAliasLength_Error {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystemAliasLength_Error", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystemNotExist_Warning_For_ImportCSV {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystemNotExist_Warning_For_ImportCSV", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystemNotSupported_Warning_For_ImportCSV {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystemNotSupported_Warning_For_ImportCSV", resourceCulture);
            }
        }
        
        public static string RMC_IPProgramSystemsExists_Error {
            get {
                return ResourceManager.GetString("RMC_IPProgramSystemsExists_Error", resourceCulture);
            }
        }
        
        public static string RMC_ItemMover_Add {
            get {
                return ResourceManager.GetString("RMC_ItemMover_Add", resourceCulture);
            }
        }
        
        public static string RMC_ItemMover_AddAll {
            get {
                return ResourceManager.GetString("RMC_ItemMover_AddAll", resourceCulture);
            }
        }
        
        public static string RMC_ItemMover_Remove {
            get {
                return ResourceManager.GetString("RMC_ItemMover_Remove", resourceCulture);
            }
        }
        
        public static string RMC_ItemMover_RemoveAll {
            get {
                return ResourceManager.GetString("RMC_ItemMover_RemoveAll", resourceCulture);
            }
        }
        
        public static string RMC_Job_Completed {
            get {
                return ResourceManager.GetString("RMC_Job_Completed", resourceCulture);
            }
        }
        
        public static string RMC_Job_ExecutedDate {
            get {
                return ResourceManager.GetString("RMC_Job_ExecutedDate", resourceCulture);
            }
        }
        
        public static string RMC_Job_Item {
            get {
                return ResourceManager.GetString("RMC_Job_Item", resourceCulture);
            }
        }
        
        public static string RMC_Job_Not_InCurrentMode {
            get {
                return ResourceManager.GetString("RMC_Job_Not_InCurrentMode", resourceCulture);
            }
        }
        
        public static string RMC_Job_Reason {
            get {
                return ResourceManager.GetString("RMC_Job_Reason", resourceCulture);
            }
        }
        
        public static string RMC_Job_Status {
            get {
                return ResourceManager.GetString("RMC_Job_Status", resourceCulture);
            }
        }
        
        public static string RMC_JobContainer_CreatedTime {
            get {
                return ResourceManager.GetString("RMC_JobContainer_CreatedTime", resourceCulture);
            }
        }
        
        public static string RMC_JobContainer_EndTime {
            get {
                return ResourceManager.GetString("RMC_JobContainer_EndTime", resourceCulture);
            }
        }
        
        public static string RMC_JobContainer_Expired {
            get {
                return ResourceManager.GetString("RMC_JobContainer_Expired", resourceCulture);
            }
        }
        
        public static string RMC_JobContainer_ItemsCompleted {
            get {
                return ResourceManager.GetString("RMC_JobContainer_ItemsCompleted", resourceCulture);
            }
        }
        
        public static string RMC_JobContainer_Name {
            get {
                return ResourceManager.GetString("RMC_JobContainer_Name", resourceCulture);
            }
        }
        
        public static string RMC_JobContainer_StartTime {
            get {
                return ResourceManager.GetString("RMC_JobContainer_StartTime", resourceCulture);
            }
        }
        
        public static string RMC_JobContainer_Status {
            get {
                return ResourceManager.GetString("RMC_JobContainer_Status", resourceCulture);
            }
        }
        
        public static string RMC_JobContainer_TotalItems {
            get {
                return ResourceManager.GetString("RMC_JobContainer_TotalItems", resourceCulture);
            }
        }
        
        public static string RMC_JobContainer_Type {
            get {
                return ResourceManager.GetString("RMC_JobContainer_Type", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerHasJobFailed_ToolTip {
            get {
                return ResourceManager.GetString("RMC_JobContainerHasJobFailed_ToolTip", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerStatus_Cancelled {
            get {
                return ResourceManager.GetString("RMC_JobContainerStatus_Cancelled", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerStatus_Completed {
            get {
                return ResourceManager.GetString("RMC_JobContainerStatus_Completed", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerStatus_Created {
            get {
                return ResourceManager.GetString("RMC_JobContainerStatus_Created", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerStatus_Downloaded {
            get {
                return ResourceManager.GetString("RMC_JobContainerStatus_Downloaded", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerStatus_Failed {
            get {
                return ResourceManager.GetString("RMC_JobContainerStatus_Failed", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerStatus_Pending {
            get {
                return ResourceManager.GetString("RMC_JobContainerStatus_Pending", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerStatus_Performed {
            get {
                return ResourceManager.GetString("RMC_JobContainerStatus_Performed", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerStatus_Running {
            get {
                return ResourceManager.GetString("RMC_JobContainerStatus_Running", resourceCulture);
            }
        }
        
        public static string RMC_JobContainerStatus_Scheduled {
            get {
                return ResourceManager.GetString("RMC_JobContainerStatus_Scheduled", resourceCulture);
            }
        }
        
        public static string RMC_JobJobContainerDeleted {
            get {
                return ResourceManager.GetString("RMC_JobJobContainerDeleted", resourceCulture);
            }
        }
        
        public static string RMC_JobSchedule_Error {
            get {
                return ResourceManager.GetString("RMC_JobSchedule_Error", resourceCulture);
            }
        }
        
        public static string RMC_JobSchedule_NoValidDevices {
            get {
                return ResourceManager.GetString("RMC_JobSchedule_NoValidDevices", resourceCulture);
            }
        }
        
        public static string RMC_JobSchedule_Warning_Conversion_ModifyState {
            get {
                return ResourceManager.GetString("RMC_JobSchedule_Warning_Conversion_ModifyState", resourceCulture);
            }
        }
        
        public static string RMC_JobSchedule_Warning_ErasePreviousConfig {
            get {
                return ResourceManager.GetString("RMC_JobSchedule_Warning_ErasePreviousConfig", resourceCulture);
            }
        }
        
        public static string RMC_JobSchedule_Warning_FactoryReset_ModifyState {
            get {
                return ResourceManager.GetString("RMC_JobSchedule_Warning_FactoryReset_ModifyState", resourceCulture);
            }
        }
        
        public static string RMC_JobSchedule_Warning_LackOfCriticalDataForWriteJob {
            get {
                return ResourceManager.GetString("RMC_JobSchedule_Warning_LackOfCriticalDataForWriteJob", resourceCulture);
            }
        }
        
        public static string RMC_JobSchedule_Warning_Read_ModifyState {
            get {
                return ResourceManager.GetString("RMC_JobSchedule_Warning_Read_ModifyState", resourceCulture);
            }
        }
        
        public static string RMC_JobSchedule_Warning_Recover {
            get {
                return ResourceManager.GetString("RMC_JobSchedule_Warning_Recover", resourceCulture);
            }
        }
        
        public static string RMC_JobSchedule_Warning_RemainAttempts {
            get {
                return ResourceManager.GetString("RMC_JobSchedule_Warning_RemainAttempts", resourceCulture);
            }
        }
        
        public static string RMC_JobScheduleStartDate_Error {
            get {
                return ResourceManager.GetString("RMC_JobScheduleStartDate_Error", resourceCulture);
            }
        }
        
        public static string RMC_JOBSERVER_UNAVAILABLE {
            get {
                return ResourceManager.GetString("RMC_JOBSERVER_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Canceled {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Canceled", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_CodeplugDownloaded {
            get {
                return ResourceManager.GetString("RMC_JobStatus_CodeplugDownloaded", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Completed {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Completed", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Created {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Created", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Expired {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Expired", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Failed {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Failed", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_PackageDownloaded {
            get {
                return ResourceManager.GetString("RMC_JobStatus_PackageDownloaded", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Pending {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Pending", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Performed {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Performed", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Running {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Running", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Running_CodeplugConversion {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Running_CodeplugConversion", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Running_Read {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Running_Read", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Running_Write {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Running_Write", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_RunningProcessingJob {
            get {
                return ResourceManager.GetString("RMC_JobStatus_RunningProcessingJob", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_RunningWaitingForDP {
            get {
                return ResourceManager.GetString("RMC_JobStatus_RunningWaitingForDP", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_RunningWaitingForJP {
            get {
                return ResourceManager.GetString("RMC_JobStatus_RunningWaitingForJP", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Scheduled {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Scheduled", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_ScheduledProcessingJob {
            get {
                return ResourceManager.GetString("RMC_JobStatus_ScheduledProcessingJob", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_10 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_10", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_20 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_20", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_30 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_30", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_40 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_40", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_50 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_50", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_60 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_60", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_70 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_70", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_80 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_80", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_90 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_90", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_Transferred_99 {
            get {
                return ResourceManager.GetString("RMC_JobStatus_Transferred_99", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_WaitingForConversionService {
            get {
                return ResourceManager.GetString("RMC_JobStatus_WaitingForConversionService", resourceCulture);
            }
        }
        
        public static string RMC_JobStatus_WaitingForJP {
            get {
                return ResourceManager.GetString("RMC_JobStatus_WaitingForJP", resourceCulture);
            }
        }
        
        public static string RMC_JobType_ImportRadios {
            get {
                return ResourceManager.GetString("RMC_JobType_ImportRadios", resourceCulture);
            }
        }
        
        public static string RMC_JobType_NewRadios {
            get {
                return ResourceManager.GetString("RMC_JobType_NewRadios", resourceCulture);
            }
        }
        
        public static string RMC_KMFExport_EnterPassphrase {
            get {
                return ResourceManager.GetString("RMC_KMFExport_EnterPassphrase", resourceCulture);
            }
        }
        
        public static string RMC_KMFExport_PassphraseLengthInvalid {
            get {
                return ResourceManager.GetString("RMC_KMFExport_PassphraseLengthInvalid", resourceCulture);
            }
        }
        
        public static string RMC_KMFExport_PassphrasePopUpTitle {
            get {
                return ResourceManager.GetString("RMC_KMFExport_PassphrasePopUpTitle", resourceCulture);
            }
        }
        
        public static string RMC_KMFExport_PassphrasesDontMatch {
            get {
                return ResourceManager.GetString("RMC_KMFExport_PassphrasesDontMatch", resourceCulture);
            }
        }
        
        public static string RMC_KMFExport_ReenterPassphrase {
            get {
                return ResourceManager.GetString("RMC_KMFExport_ReenterPassphrase", resourceCulture);
            }
        }
        
        public static string RMC_Label_Configuration_ProductFamily {
            get {
                return ResourceManager.GetString("RMC_Label_Configuration_ProductFamily", resourceCulture);
            }
        }
        
        public static string RMC_Label_ConfigurationEditor_Comments {
            get {
                return ResourceManager.GetString("RMC_Label_ConfigurationEditor_Comments", resourceCulture);
            }
        }
        
        public static string RMC_Label_ConfigurationEditor_Name {
            get {
                return ResourceManager.GetString("RMC_Label_ConfigurationEditor_Name", resourceCulture);
            }
        }
        
        public static string RMC_Label_Radio_Alias {
            get {
                return ResourceManager.GetString("RMC_Label_Radio_Alias", resourceCulture);
            }
        }
        
        public static string RMC_Label_Radio_Comments {
            get {
                return ResourceManager.GetString("RMC_Label_Radio_Comments", resourceCulture);
            }
        }
        
        public static string RMC_Label_Radio_ConfigurationName {
            get {
                return ResourceManager.GetString("RMC_Label_Radio_ConfigurationName", resourceCulture);
            }
        }
        
        public static string RMC_Label_Radio_JobCount {
            get {
                return ResourceManager.GetString("RMC_Label_Radio_JobCount", resourceCulture);
            }
        }
    }
}
