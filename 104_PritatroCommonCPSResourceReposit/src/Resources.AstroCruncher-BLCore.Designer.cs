namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {
        
        public static string AstroCruncherPasswordValidationFailsRadioLocked {
            get {
                return ResourceManager.GetString("AstroCruncherPasswordValidationFailsRadioLocked", resourceCulture);
            }
        }
        
        public static string AstroCruncherPasswordValidationFailsRemainingAttempt {
            get {
                return ResourceManager.GetString("AstroCruncherPasswordValidationFailsRemainingAttempt", resourceCulture);
            }
        }
        
        public static string AstroCruncherRadioBeingReadIsINHIBITED {
            get {
                return ResourceManager.GetString("AstroCruncherRadioBeingReadIsINHIBITED", resourceCulture);
            }
        }
        
        public static string AstroCruncherRadioBeingReadIsKilled {
            get {
                return ResourceManager.GetString("AstroCruncherRadioBeingReadIsKilled", resourceCulture);
            }
        }
        
        public static string AstroCruncherReadFail {
            get {
                return ResourceManager.GetString("AstroCruncherReadFail", resourceCulture);
            }
        }
        
        public static string AstroCruncherReadPbaFileFail {
            get {
                return ResourceManager.GetString("AstroCruncherReadPbaFileFail", resourceCulture);
            }
        }
        
        public static string AstroCruncherReadPopulationFails {
            get {
                return ResourceManager.GetString("AstroCruncherReadPopulationFails", resourceCulture);
            }
        }
        
        public static string AstroCruncherSuccessful {
            get {
                return ResourceManager.GetString("AstroCruncherSuccessful", resourceCulture);
            }
        }
        
        public static string AstroCruncherUpgradeFail {
            get {
                return ResourceManager.GetString("AstroCruncherUpgradeFail", resourceCulture);
            }
        }
        
        public static string AstroCruncherWriteApplyFails {
            get {
                return ResourceManager.GetString("AstroCruncherWriteApplyFails", resourceCulture);
            }
        }
        
        public static string AstroCruncherWriteFail {
            get {
                return ResourceManager.GetString("AstroCruncherWriteFail", resourceCulture);
            }
        }
        
        public static string AstroLanguageSettingResetToEnglish {
            get {
                return ResourceManager.GetString("AstroLanguageSettingResetToEnglish", resourceCulture);
            }
        }
        
        public static string ASTROPassword_None {
            get {
                return ResourceManager.GetString("ASTROPassword_None", resourceCulture);
            }
        }
        
        public static string ASTROPassword_Open {
            get {
                return ResourceManager.GetString("ASTROPassword_Open", resourceCulture);
            }
        }
        
        public static string ASTROPassword_Read {
            get {
                return ResourceManager.GetString("ASTROPassword_Read", resourceCulture);
            }
        }
        
        public static string ASTROPassword_Write {
            get {
                return ResourceManager.GetString("ASTROPassword_Write", resourceCulture);
            }
        }
        
        public static string AstroPost7_12Radio_Need_TemplateContainLP {
            get {
                return ResourceManager.GetString("AstroPost7_12Radio_Need_TemplateContainLP", resourceCulture);
            }
        }

        public static string ASTROradioNotPurchasedAndConfigurationUsed {
            get {
                return ResourceManager.GetString("ASTROradioNotPurchasedAndConfigurationUsed", resourceCulture);
            }
        }
        
        public static string AstroSubSystemType_Astro {
            get {
                return ResourceManager.GetString("AstroSubSystemType_Astro", resourceCulture);
            }
        }
        
        public static string AstroSubSystemType_Astro25 {
            get {
                return ResourceManager.GetString("AstroSubSystemType_Astro25", resourceCulture);
            }
        }
        
        public static string AstroSubSystemType_DVRS {
            get {
                return ResourceManager.GetString("AstroSubSystemType_DVRS", resourceCulture);
            }
        }
        
        public static string AstroSubSystemType_MDC {
            get {
                return ResourceManager.GetString("AstroSubSystemType_MDC", resourceCulture);
            }
        }
        
        public static string AstroSubSystemType_None {
            get {
                return ResourceManager.GetString("AstroSubSystemType_None", resourceCulture);
            }
        }
        
        public static string AstroSubSystemType_QCII {
            get {
                return ResourceManager.GetString("AstroSubSystemType_QCII", resourceCulture);
            }
        }
        
        public static string AstroSubSystemType_TypeII {
            get {
                return ResourceManager.GetString("AstroSubSystemType_TypeII", resourceCulture);
            }
        }
        
        public static string AstroSystemType_BroadbandOnly {
            get {
                return ResourceManager.GetString("AstroSystemType_BroadbandOnly", resourceCulture);
            }
        }
        
        public static string AstroSystemType_Conventional {
            get {
                return ResourceManager.GetString("AstroSystemType_Conventional", resourceCulture);
            }
        }
        
        public static string AstroSystemType_ConventionalBroadband {
            get {
                return ResourceManager.GetString("AstroSystemType_ConventionalBroadband", resourceCulture);
            }
        }
        
        public static string AstroSystemType_Trunking {
            get {
                return ResourceManager.GetString("AstroSystemType_Trunking", resourceCulture);
            }
        }
        
        public static string AstroSystemType_TrunkingBroadband {
            get {
                return ResourceManager.GetString("AstroSystemType_TrunkingBroadband", resourceCulture);
            }
        }
        
        public static string AstroUpgradeKVLWarning {
            get {
                return ResourceManager.GetString("AstroUpgradeKVLWarning", resourceCulture);
            }
        }
        
        public static string Attached_Key_Expired {
            get {
                return ResourceManager.GetString("Attached_Key_Expired", resourceCulture);
            }
        }
        
        public static string Attached_Key_Expiring_Today {
            get {
                return ResourceManager.GetString("Attached_Key_Expiring_Today", resourceCulture);
            }
        }
        
        public static string Attached_Key_Will_Expire {
            get {
                return ResourceManager.GetString("Attached_Key_Will_Expire", resourceCulture);
            }
        }
        
        public static string Attention_ID {
            get {
                return ResourceManager.GetString("Attention_ID", resourceCulture);
            }
        }

        
        public static string AuthenticationKey_Cannot_Empty {
            get {
                return ResourceManager.GetString("AuthenticationKey_Cannot_Empty", resourceCulture);
            }
        }
        
        public static string AutoUpdate_Create_DownloadFolder_Error {
            get {
                return ResourceManager.GetString("AutoUpdate_Create_DownloadFolder_Error", resourceCulture);
            }
        }

        
        public static string AutoUpdate_DeleteExistingDownloadFile_Error {
            get {
                return ResourceManager.GetString("AutoUpdate_DeleteExistingDownloadFile_Error", resourceCulture);
            }
        }
        
        public static string AutoUpdate_NamedPipe_Unable_Connect_Server {
            get {
                return ResourceManager.GetString("AutoUpdate_NamedPipe_Unable_Connect_Server", resourceCulture);
            }
        }
        
        public static string AutoUpdate_UnzipFile_Error {
            get {
                return ResourceManager.GetString("AutoUpdate_UnzipFile_Error", resourceCulture);
            }
        }
        
        public static string AutoupdateDownloadProgressDesc {
            get {
                return ResourceManager.GetString("AutoupdateDownloadProgressDesc", resourceCulture);
            }
        }
        
        public static string AzMan_ApplicationNameCannotBeNullOrEmpty {
            get {
                return ResourceManager.GetString("AzMan_ApplicationNameCannotBeNullOrEmpty", resourceCulture);
            }
        }
        
        public static string AzMan_ApplicationNameCannotBeNullOrEmpty1 {
            get {
                return ResourceManager.GetString("AzMan_ApplicationNameCannotBeNullOrEmpty1", resourceCulture);
            }
        }
        
        public static string AzMan_ApplicationNameDoesNotExist {
            get {
                return ResourceManager.GetString("AzMan_ApplicationNameDoesNotExist", resourceCulture);
            }
        }
        
        public static string AzMan_ApplicationNameDoesNotExist1 {
            get {
                return ResourceManager.GetString("AzMan_ApplicationNameDoesNotExist1", resourceCulture);
            }
        }
        
        public static string Azman_Conv_Key {
            get {
                return ResourceManager.GetString("Azman_Conv_Key", resourceCulture);
            }
        }
        
        public static string AzMan_currentRidAttributeNotFound {
            get {
                return ResourceManager.GetString("AzMan_currentRidAttributeNotFound", resourceCulture);
            }
        }
        
        public static string AzMan_currentRidAttributeNotFound1 {
            get {
                return ResourceManager.GetString("AzMan_currentRidAttributeNotFound1", resourceCulture);
            }
        }
        
        public static string AzMan_currentRidAttributeSidInvalid {
            get {
                return ResourceManager.GetString("AzMan_currentRidAttributeSidInvalid", resourceCulture);
            }
        }
        
        public static string AzMan_currentRidAttributeSidInvalid1 {
            get {
                return ResourceManager.GetString("AzMan_currentRidAttributeSidInvalid1", resourceCulture);
            }
        }
        
        public static string AzMan_DefaultAuthorizationStoreProviderDescription {
            get {
                return ResourceManager.GetString("AzMan_DefaultAuthorizationStoreProviderDescription", resourceCulture);
            }
        }
        
        public static string AzMan_DefaultAuthorizationStoreProviderDescription1 {
            get {
                return ResourceManager.GetString("AzMan_DefaultAuthorizationStoreProviderDescription1", resourceCulture);
            }
        }
        
        public static string AzMan_DefaultAuthorizationStoreProviderName {
            get {
                return ResourceManager.GetString("AzMan_DefaultAuthorizationStoreProviderName", resourceCulture);
            }
        }
        
        public static string AzMan_DefaultAuthorizationStoreProviderName1 {
            get {
                return ResourceManager.GetString("AzMan_DefaultAuthorizationStoreProviderName1", resourceCulture);
            }
        }
        
        public static string AzMan_DefaultXmlSidStoreProviderDescription {
            get {
                return ResourceManager.GetString("AzMan_DefaultXmlSidStoreProviderDescription", resourceCulture);
            }
        }
        
        public static string AzMan_DefaultXmlSidStoreProviderDescription1 {
            get {
                return ResourceManager.GetString("AzMan_DefaultXmlSidStoreProviderDescription1", resourceCulture);
            }
        }
        
        public static string AzMan_DefaultXmlSidStoreProviderName {
            get {
                return ResourceManager.GetString("AzMan_DefaultXmlSidStoreProviderName", resourceCulture);
            }
        }
        
        public static string AzMan_DefaultXmlSidStoreProviderName1 {
            get {
                return ResourceManager.GetString("AzMan_DefaultXmlSidStoreProviderName1", resourceCulture);
            }
        }
        
        public static string AzMan_ErrorAddingSid {
            get {
                return ResourceManager.GetString("AzMan_ErrorAddingSid", resourceCulture);
            }
        }
        
        public static string AzMan_ErrorAddingUser {
            get {
                return ResourceManager.GetString("AzMan_ErrorAddingUser", resourceCulture);
            }
        }
        
        public static string AzMan_ErrorCreatingSid {
            get {
                return ResourceManager.GetString("AzMan_ErrorCreatingSid", resourceCulture);
            }
        }
        
        public static string AzMan_ErrorCreatingSid_InvalidSidType {
            get {
                return ResourceManager.GetString("AzMan_ErrorCreatingSid_InvalidSidType", resourceCulture);
            }
        }
        
        public static string AzMan_ErrorCreatingSid1 {
            get {
                return ResourceManager.GetString("AzMan_ErrorCreatingSid1", resourceCulture);
            }
        }
        
        public static string AzMan_ErrorRemovingComputer {
            get {
                return ResourceManager.GetString("AzMan_ErrorRemovingComputer", resourceCulture);
            }
        }
        
        public static string AzMan_ErrorRemovingSid {
            get {
                return ResourceManager.GetString("AzMan_ErrorRemovingSid", resourceCulture);
            }
        }
        
        public static string AzMan_ErrorRemovingUser {
            get {
                return ResourceManager.GetString("AzMan_ErrorRemovingUser", resourceCulture);
            }
        }
        
        public static string Azman_Key {
            get {
                return ResourceManager.GetString("Azman_Key", resourceCulture);
            }
        }
        
        public static string AzMan_MemberAlreadyAdded {
            get {
                return ResourceManager.GetString("AzMan_MemberAlreadyAdded", resourceCulture);
            }
        }
        
        public static string AzMan_MemberAlreadyAdded1 {
            get {
                return ResourceManager.GetString("AzMan_MemberAlreadyAdded1", resourceCulture);
            }
        }
        
        public static string AzMan_NameAlreadyExists {
            get {
                return ResourceManager.GetString("AzMan_NameAlreadyExists", resourceCulture);
            }
        }
        
        public static string AzMan_NameAlreadyExists1 {
            get {
                return ResourceManager.GetString("AzMan_NameAlreadyExists1", resourceCulture);
            }
        }
        
        public static string AzMan_ObjectAlreadyDisposed {
            get {
                return ResourceManager.GetString("AzMan_ObjectAlreadyDisposed", resourceCulture);
            }
        }
        
        public static string AzMan_ObjectAlreadyDisposed1 {
            get {
                return ResourceManager.GetString("AzMan_ObjectAlreadyDisposed1", resourceCulture);
            }
        }
        
        public static string AzMan_RoleMemberNameCannotBeNullOrBlank {
            get {
                return ResourceManager.GetString("AzMan_RoleMemberNameCannotBeNullOrBlank", resourceCulture);
            }
        }
        
        public static string AzMan_RoleMemberNameCannotBeNullOrBlank1 {
            get {
                return ResourceManager.GetString("AzMan_RoleMemberNameCannotBeNullOrBlank1", resourceCulture);
            }
        }
        
        public static string AzMan_RoleNameCannotBeNullOrBlank {
            get {
                return ResourceManager.GetString("AzMan_RoleNameCannotBeNullOrBlank", resourceCulture);
            }
        }
        
        public static string AzMan_RoleNameCannotBeNullOrBlank1 {
            get {
                return ResourceManager.GetString("AzMan_RoleNameCannotBeNullOrBlank1", resourceCulture);
            }
        }
        
        public static string AzMan_RoleNameNotFound {
            get {
                return ResourceManager.GetString("AzMan_RoleNameNotFound", resourceCulture);
            }
        }
        
        public static string AzMan_RoleNameNotFound1 {
            get {
                return ResourceManager.GetString("AzMan_RoleNameNotFound1", resourceCulture);
            }
        }
        
        public static string AzMan_SidAlreadyExists {
            get {
                return ResourceManager.GetString("AzMan_SidAlreadyExists", resourceCulture);
            }
        }
        
        public static string AzMan_SidAlreadyExists1 {
            get {
                return ResourceManager.GetString("AzMan_SidAlreadyExists1", resourceCulture);
            }
        }
        
        public static string AzMan_SidNameNotFound {
            get {
                return ResourceManager.GetString("AzMan_SidNameNotFound", resourceCulture);
            }
        }
        
        public static string AzMan_SidNameNotFound1 {
            get {
                return ResourceManager.GetString("AzMan_SidNameNotFound1", resourceCulture);
            }
        }
        
        public static string AzMan_SidNotFound {
            get {
                return ResourceManager.GetString("AzMan_SidNotFound", resourceCulture);
            }
        }
        
        public static string AzMan_SidTypeNotFound {
            get {
                return ResourceManager.GetString("AzMan_SidTypeNotFound", resourceCulture);
            }
        }
        
        public static string AzMan_SidTypeNotFound1 {
            get {
                return ResourceManager.GetString("AzMan_SidTypeNotFound1", resourceCulture);
            }
        }
        
        public static string AzMan_SidTypeNotRecognized {
            get {
                return ResourceManager.GetString("AzMan_SidTypeNotRecognized", resourceCulture);
            }
        }
        
        public static string AzMan_SidTypeNotRecognized1 {
            get {
                return ResourceManager.GetString("AzMan_SidTypeNotRecognized1", resourceCulture);
            }
        }
        
        public static string Azman_System_Key {
            get {
                return ResourceManager.GetString("Azman_System_Key", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToClearStore {
            get {
                return ResourceManager.GetString("AzMan_UnableToClearStore", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToClearStore1 {
            get {
                return ResourceManager.GetString("AzMan_UnableToClearStore1", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToCreateApplication {
            get {
                return ResourceManager.GetString("AzMan_UnableToCreateApplication", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToCreateApplication1 {
            get {
                return ResourceManager.GetString("AzMan_UnableToCreateApplication1", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToDeleteApplication {
            get {
                return ResourceManager.GetString("AzMan_UnableToDeleteApplication", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToDeleteApplication1 {
            get {
                return ResourceManager.GetString("AzMan_UnableToDeleteApplication1", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToLoadApplicationsFromAuthorizationStore {
            get {
                return ResourceManager.GetString("AzMan_UnableToLoadApplicationsFromAuthorizationStore", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToLoadApplicationsFromAuthorizationStore1 {
            get {
                return ResourceManager.GetString("AzMan_UnableToLoadApplicationsFromAuthorizationStore1", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToOpenAuthorizationStore {
            get {
                return ResourceManager.GetString("AzMan_UnableToOpenAuthorizationStore", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToOpenAuthorizationStore1 {
            get {
                return ResourceManager.GetString("AzMan_UnableToOpenAuthorizationStore1", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToOpenStore {
            get {
                return ResourceManager.GetString("AzMan_UnableToOpenStore", resourceCulture);
            }
        }
        
        public static string AzMan_UnableToOpenStore1 {
            get {
                return ResourceManager.GetString("AzMan_UnableToOpenStore1", resourceCulture);
            }
        }
        
        public static string AzMan_UserAlreadyInRole {
            get {
                return ResourceManager.GetString("AzMan_UserAlreadyInRole", resourceCulture);
            }
        }
        
        public static string AzMan_UserAlreadyInRole1 {
            get {
                return ResourceManager.GetString("AzMan_UserAlreadyInRole1", resourceCulture);
            }
        }
        
        public static string AzMan_UserDoesNotExist {
            get {
                return ResourceManager.GetString("AzMan_UserDoesNotExist", resourceCulture);
            }
        }
        
        public static string AzMan_UserNameCannotBeNullOrBlank {
            get {
                return ResourceManager.GetString("AzMan_UserNameCannotBeNullOrBlank", resourceCulture);
            }
        }
        
        public static string AzMan_UserNameCannotBeNullOrBlank1 {
            get {
                return ResourceManager.GetString("AzMan_UserNameCannotBeNullOrBlank1", resourceCulture);
            }
        }
        
        public static string AzMan_UserNamesCannotContainCommas {
            get {
                return ResourceManager.GetString("AzMan_UserNamesCannotContainCommas", resourceCulture);
            }
        }
        
        public static string AzMan_UserNamesCannotContainCommas1 {
            get {
                return ResourceManager.GetString("AzMan_UserNamesCannotContainCommas1", resourceCulture);
            }
        }
        
        public static string AzMan_UserNotFound {
            get {
                return ResourceManager.GetString("AzMan_UserNotFound", resourceCulture);
            }
        }
        
        public static string Azman_Wacn_Key {
            get {
                return ResourceManager.GetString("Azman_Wacn_Key", resourceCulture);
            }
        }
        
        public static string Band_Plan_Table {
            get {
                return ResourceManager.GetString("Band_Plan_Table", resourceCulture);
            }
        }
        
        public static string Black_Id {
            get {
                return ResourceManager.GetString("Black_Id", resourceCulture);
            }
        }
        
        public static string BLCompile_CMDBLLError {
            get {
                return ResourceManager.GetString("BLCompile_CMDBLLError", resourceCulture);
            }
        }
        
        public static string BLCompile_Converter_GeneralError {
            get {
                return ResourceManager.GetString("BLCompile_Converter_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCompile_GeneralError {
            get {
                return ResourceManager.GetString("BLCompile_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCompile_Metadata_GeneralError {
            get {
                return ResourceManager.GetString("BLCompile_Metadata_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCompile_Metadata_InitializeError {
            get {
                return ResourceManager.GetString("BLCompile_Metadata_InitializeError", resourceCulture);
            }
        }
        
        public static string BLCompile_Packing_Converter_GeneralError {
            get {
                return ResourceManager.GetString("BLCompile_Packing_Converter_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCompile_Packing_Fix_GeneralError {
            get {
                return ResourceManager.GetString("BLCompile_Packing_Fix_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCompile_UnPacking_Converter_GeneralError {
            get {
                return ResourceManager.GetString("BLCompile_UnPacking_Converter_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCompile_UnPacking_Fix_GeneralError {
            get {
                return ResourceManager.GetString("BLCompile_UnPacking_Fix_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCompile_UnPacking_Fix_InvalidDataInRadio {
            get {
                return ResourceManager.GetString("BLCompile_UnPacking_Fix_InvalidDataInRadio", resourceCulture);
            }
        }
        
        public static string BLCompile_UnsupportedVersion_For_Packing {
            get {
                return ResourceManager.GetString("BLCompile_UnsupportedVersion_For_Packing", resourceCulture);
            }
        }
        
        public static string BLCompile_UnsupportedVersion_For_Unpacking {
            get {
                return ResourceManager.GetString("BLCompile_UnsupportedVersion_For_Unpacking", resourceCulture);
            }
        }
        
        public static string BLConstructor_AppendDefaultRadioRecord2Configuration_FAILED {
            get {
                return ResourceManager.GetString("BLConstructor_AppendDefaultRadioRecord2Configuration_FAILED", resourceCulture);
            }
        }
        
        public static string BLConstructor_AppendDefaultRadioStructure2Configuration_FAILED {
            get {
                return ResourceManager.GetString("BLConstructor_AppendDefaultRadioStructure2Configuration_FAILED", resourceCulture);
            }
        }
        
        public static string BLConstructor_AppendVirtualRadionInfoStructure_FAILED {
            get {
                return ResourceManager.GetString("BLConstructor_AppendVirtualRadionInfoStructure_FAILED", resourceCulture);
            }
        }
        
        public static string BLConstructor_CreateDefStructureOfSet_FAILED {
            get {
                return ResourceManager.GetString("BLConstructor_CreateDefStructureOfSet_FAILED", resourceCulture);
            }
        }
        
        public static string BLConstructor_FillMissedConfigurationRecords_FAILED {
            get {
                return ResourceManager.GetString("BLConstructor_FillMissedConfigurationRecords_FAILED", resourceCulture);
            }
        }
        
        public static string BLConstructor_GenerateDefaultConfiguration_FAILED {
            get {
                return ResourceManager.GetString("BLConstructor_GenerateDefaultConfiguration_FAILED", resourceCulture);
            }
        }
        
        public static string BLConstructor_GenerateDefaultConfigurationStructure_FAILED {
            get {
                return ResourceManager.GetString("BLConstructor_GenerateDefaultConfigurationStructure_FAILED", resourceCulture);
            }
        }
        
        public static string BLConstructor_Metadata_GeneralError {
            get {
                return ResourceManager.GetString("BLConstructor_Metadata_GeneralError", resourceCulture);
            }
        }
        
        public static string BLConstructor_OpenBLDocument_FAILED {
            get {
                return ResourceManager.GetString("BLConstructor_OpenBLDocument_FAILED", resourceCulture);
            }
        }
        
        public static string BLConstructor_Recset_NotFound {
            get {
                return ResourceManager.GetString("BLConstructor_Recset_NotFound", resourceCulture);
            }
        }
        
        public static string BLConstructor_UpdateBLDocument_FAILED {
            get {
                return ResourceManager.GetString("BLConstructor_UpdateBLDocument_FAILED", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC1003_EnterConstraintsRunning {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC1003_EnterConstraintsRunning", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC1003_ExitCostraintRunning {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC1003_ExitCostraintRunning", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2001_CheckActiveValueSetterConstraintBeforeRunning {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2001_CheckActiveValueSetterConstraintBeforeRunning", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2001_RetrieveNodesFromTriggerDataForRecord {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2001_RetrieveNodesFromTriggerDataForRecord", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2001_RetrieveNodesFromTriggerDataForRecSet {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2001_RetrieveNodesFromTriggerDataForRecSet", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2014_CallConstraint {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2014_CallConstraint", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2014_CheckCurrentNode {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2014_CheckCurrentNode", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2014_DoPreCheckByCons {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2014_DoPreCheckByCons", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2014_DoSetActiveValueSetter {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2014_DoSetActiveValueSetter", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2014_DoValueConverterBackToSetValueIfNeed {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2014_DoValueConverterBackToSetValueIfNeed", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2014_EnterEditMode {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2014_EnterEditMode", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2014_UpdateSelRecord {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2014_UpdateSelRecord", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC2031_DoValidateAll {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC2031_DoValidateAll", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_BC3000_ValidCheck {
            get {
                return ResourceManager.GetString("BLCore_Checking_BC3000_ValidCheck", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_CA2038_RecordValidMessage {
            get {
                return ResourceManager.GetString("BLCore_Checking_CA2038_RecordValidMessage", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_Cons_LogicError {
            get {
                return ResourceManager.GetString("BLCore_Checking_Cons_LogicError", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_ConsManager_Error {
            get {
                return ResourceManager.GetString("BLCore_Checking_ConsManager_Error", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_DoFieldPassiveSetValue {
            get {
                return ResourceManager.GetString("BLCore_Checking_DoFieldPassiveSetValue", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_Element_LogicError {
            get {
                return ResourceManager.GetString("BLCore_Checking_Element_LogicError", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_Element_ValidateError {
            get {
                return ResourceManager.GetString("BLCore_Checking_Element_ValidateError", resourceCulture);
            }
        }
        
        public static string BLCore_Checking_Operation_LogicError {
            get {
                return ResourceManager.GetString("BLCore_Checking_Operation_LogicError", resourceCulture);
            }
        }
        
        public static string BLCore_Document_DiposedBefore {
            get {
                return ResourceManager.GetString("BLCore_Document_DiposedBefore", resourceCulture);
            }
        }
        
        public static string BLCore_Document_NodeChange_InternalStructureError {
            get {
                return ResourceManager.GetString("BLCore_Document_NodeChange_InternalStructureError", resourceCulture);
            }
        }
        
        public static string BLCore_Document_NodePath_Error {
            get {
                return ResourceManager.GetString("BLCore_Document_NodePath_Error", resourceCulture);
            }
        }
        
        public static string BLCore_Document_SetDefaultField_FieldIsNullError {
            get {
                return ResourceManager.GetString("BLCore_Document_SetDefaultField_FieldIsNullError", resourceCulture);
            }
        }
        
        public static string BLCore_Element_GetProperty_GeneralError {
            get {
                return ResourceManager.GetString("BLCore_Element_GetProperty_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCore_Element_SetChange_OutOfRange {
            get {
                return ResourceManager.GetString("BLCore_Element_SetChange_OutOfRange", resourceCulture);
            }
        }
        
        public static string BLCore_Element_SetProperty_GeneralError {
            get {
                return ResourceManager.GetString("BLCore_Element_SetProperty_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCore_GeneralError {
            get {
                return ResourceManager.GetString("BLCore_GeneralError", resourceCulture);
            }
        }
        
        public static string BLCore_GeneralError_Constraints {
            get {
                return ResourceManager.GetString("BLCore_GeneralError_Constraints", resourceCulture);
            }
        }
        
        public static string BLCore_Operation_Copy_ElementMismatch {
            get {
                return ResourceManager.GetString("BLCore_Operation_Copy_ElementMismatch", resourceCulture);
            }
        }
        
        public static string BLCore_Operation_LockError {
            get {
                return ResourceManager.GetString("BLCore_Operation_LockError", resourceCulture);
            }
        }
        
        public static string BLCore_Operation_Mode_AccessError {
            get {
                return ResourceManager.GetString("BLCore_Operation_Mode_AccessError", resourceCulture);
            }
        }
        
        public static string BLCore_Operation_Mode_CallError {
            get {
                return ResourceManager.GetString("BLCore_Operation_Mode_CallError", resourceCulture);
            }
        }
        
        public static string BLCore_Operation_Mode_NodeChangeError {
            get {
                return ResourceManager.GetString("BLCore_Operation_Mode_NodeChangeError", resourceCulture);
            }
        }
        
        public static string BLCore_Operation_Modify_DataError {
            get {
                return ResourceManager.GetString("BLCore_Operation_Modify_DataError", resourceCulture);
            }
        }
        
        public static string BLCore_Operation_RestrictedEditError {
            get {
                return ResourceManager.GetString("BLCore_Operation_RestrictedEditError", resourceCulture);
            }
        }
        
        public static string BLCore_Operation_Serial_Number_Null {
            get {
                return ResourceManager.GetString("BLCore_Operation_Serial_Number_Null", resourceCulture);
            }
        }
        
        public static string BLCore_Operation_Utility_ArgumementError {
            get {
                return ResourceManager.GetString("BLCore_Operation_Utility_ArgumementError", resourceCulture);
            }
        }
        
        public static string BLCore_RecSet_Operation_AddRecord_MaxLimitation {
            get {
                return ResourceManager.GetString("BLCore_RecSet_Operation_AddRecord_MaxLimitation", resourceCulture);
            }
        }
        
        public static string BLCore_RecSet_Operation_AddRecord_RecordIsNullError {
            get {
                return ResourceManager.GetString("BLCore_RecSet_Operation_AddRecord_RecordIsNullError", resourceCulture);
            }
        }
    }
}
