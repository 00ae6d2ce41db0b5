#pragma warning disable 1591

namespace Pritatro.CommonCPS.ResourceRepository {
    
    
    public partial class Resources {
        
        public static string Communication_SequenceManager_Pcr_UnknownDeviceType {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Pcr_UnknownDeviceType", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_PcrDMR3Controller_ConfigVerionMismatch {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_PcrDMR3Controller_ConfigVerionMismatch", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Provisioning_Authentication_Failed {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Provisioning_Authentication_Failed", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Provisioning_CannotConnectToConfigurationService {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Provisioning_CannotConnectToConfigurationService", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Provisioning_CannotConnectToDevice {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Provisioning_CannotConnectToDevice", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Provisioning_InvalidCFSHardwareID {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Provisioning_InvalidCFSHardwareID", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Provisioning_PreShared_Key_Missing {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Provisioning_PreShared_Key_Missing", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Provisioning_ReadFailed {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Provisioning_ReadFailed", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Provisioning_ReadInfoFailed {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Provisioning_ReadInfoFailed", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Provisioning_WriteFailed {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Provisioning_WriteFailed", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_RadioIsBusy {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_RadioIsBusy", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_SensorSettings_NotSupported_RadioFirmware {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_SensorSettings_NotSupported_RadioFirmware", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Tetra_GetFDTUnitFailure {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Tetra_GetFDTUnitFailure", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Tetra_ReadImageFailure {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Tetra_ReadImageFailure", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Tetra_WriteImageFailure {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Tetra_WriteImageFailure", resourceCulture);
            }
        }
        
        public static string Communication_SequenceManager_Unable_Read_Serial_Number {
            get {
                return ResourceManager.GetString("Communication_SequenceManager_Unable_Read_Serial_Number", resourceCulture);
            }
        }
        
        public static string CommunicationDataMessageAckTimeout {
            get {
                return ResourceManager.GetString("CommunicationDataMessageAckTimeout", resourceCulture);
            }
        }
        
        public static string CommunicationManagerCreateSequenceManagerFailure {
            get {
                return ResourceManager.GetString("CommunicationManagerCreateSequenceManagerFailure", resourceCulture);
            }
        }
        
        public static string CommunicationManagerDeviceDetectorStartFailure {
            get {
                return ResourceManager.GetString("CommunicationManagerDeviceDetectorStartFailure", resourceCulture);
            }
        }
        
        public static string CommunicationManagerDeviceInvalid {
            get {
                return ResourceManager.GetString("CommunicationManagerDeviceInvalid", resourceCulture);
            }
        }
        
        public static string CommunicationManagerDeviceNotFound {
            get {
                return ResourceManager.GetString("CommunicationManagerDeviceNotFound", resourceCulture);
            }
        }
        
        public static string CommunicationManagerDeviceNotReady {
            get {
                return ResourceManager.GetString("CommunicationManagerDeviceNotReady", resourceCulture);
            }
        }
        
        public static string CommunicationManagerGenerateNewUnqiueIDFailure {
            get {
                return ResourceManager.GetString("CommunicationManagerGenerateNewUnqiueIDFailure", resourceCulture);
            }
        }
        
        public static string CommunicationManagerInconsistentConnectionInfo {
            get {
                return ResourceManager.GetString("CommunicationManagerInconsistentConnectionInfo", resourceCulture);
            }
        }
        
        public static string CommunicationManagerLocalPortConflict {
            get {
                return ResourceManager.GetString("CommunicationManagerLocalPortConflict", resourceCulture);
            }
        }
        
        public static string CommunicationManagerNoMatchedInitializer {
            get {
                return ResourceManager.GetString("CommunicationManagerNoMatchedInitializer", resourceCulture);
            }
        }
        
        public static string CommunicationManagerNotSupportForDevice {
            get {
                return ResourceManager.GetString("CommunicationManagerNotSupportForDevice", resourceCulture);
            }
        }
        
        public static string CommunicationManagerNullConnectionInfo {
            get {
                return ResourceManager.GetString("CommunicationManagerNullConnectionInfo", resourceCulture);
            }
        }
        
        public static string CommunicationManagerNullDeviceInfo {
            get {
                return ResourceManager.GetString("CommunicationManagerNullDeviceInfo", resourceCulture);
            }
        }
        
        public static string CommunicationManagerReadBasicDeviceInfoFailure {
            get {
                return ResourceManager.GetString("CommunicationManagerReadBasicDeviceInfoFailure", resourceCulture);
            }
        }
        
        public static string CommunicationManagerSequenceManagerNotCreated {
            get {
                return ResourceManager.GetString("CommunicationManagerSequenceManagerNotCreated", resourceCulture);
            }
        }
        
        public static string CommunicationManagerSessionNotMatched {
            get {
                return ResourceManager.GetString("CommunicationManagerSessionNotMatched", resourceCulture);
            }
        }
        
        public static string CommunicationManagerSessionNotOpened {
            get {
                return ResourceManager.GetString("CommunicationManagerSessionNotOpened", resourceCulture);
            }
        }
        
        public static string CommunicationManagerTooManyMatchedInitializer {
            get {
                return ResourceManager.GetString("CommunicationManagerTooManyMatchedInitializer", resourceCulture);
            }
        }
        
        public static string CommunicationManagerUnknownDeviceFamily {
            get {
                return ResourceManager.GetString("CommunicationManagerUnknownDeviceFamily", resourceCulture);
            }
        }
        
        public static string CommunicationManagerUnsupportConnectionInfo {
            get {
                return ResourceManager.GetString("CommunicationManagerUnsupportConnectionInfo", resourceCulture);
            }
        }
        
        public static string CommunicationManagerWireDeviceIdentityMismatched {
            get {
                return ResourceManager.GetString("CommunicationManagerWireDeviceIdentityMismatched", resourceCulture);
            }
        }
        
        public static string CommunicationNLPayloadHasBadData {
            get {
                return ResourceManager.GetString("CommunicationNLPayloadHasBadData", resourceCulture);
            }
        }
        
        public static string CommunicationPipeAlreadyOpened {
            get {
                return ResourceManager.GetString("CommunicationPipeAlreadyOpened", resourceCulture);
            }
        }
        
        public static string CommunicationPipeBaudrateInitFail {
            get {
                return ResourceManager.GetString("CommunicationPipeBaudrateInitFail", resourceCulture);
            }
        }
        
        public static string CommunicationPipeCloseFailure {
            get {
                return ResourceManager.GetString("CommunicationPipeCloseFailure", resourceCulture);
            }
        }
        
        public static string CommunicationPipeConfigurationFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeConfigurationFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeDisableAllSysCertificateFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeDisableAllSysCertificateFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeEnableAllSysCertificateFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeEnableAllSysCertificateFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeFactoryResetFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeFactoryResetFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeHomeSetFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeHomeSetFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeInstallAppFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeInstallAppFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeInstallCertificateFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeInstallCertificateFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeInvalidConnectorPosition {
            get {
                return ResourceManager.GetString("CommunicationPipeInvalidConnectorPosition", resourceCulture);
            }
        }
        
        public static string CommunicationPipeInvalidFlowControl {
            get {
                return ResourceManager.GetString("CommunicationPipeInvalidFlowControl", resourceCulture);
            }
        }
        
        public static string CommunicationPipeInvalidPacketHeader {
            get {
                return ResourceManager.GetString("CommunicationPipeInvalidPacketHeader", resourceCulture);
            }
        }
        
        public static string CommunicationPipeInvalidRadioReply {
            get {
                return ResourceManager.GetString("CommunicationPipeInvalidRadioReply", resourceCulture);
            }
        }
        
        public static string CommunicationPipeNotOpened {
            get {
                return ResourceManager.GetString("CommunicationPipeNotOpened", resourceCulture);
            }
        }
        
        public static string CommunicationPipeOpenComPortFailure {
            get {
                return ResourceManager.GetString("CommunicationPipeOpenComPortFailure", resourceCulture);
            }
        }
        
        public static string CommunicationPipeOpenFailure {
            get {
                return ResourceManager.GetString("CommunicationPipeOpenFailure", resourceCulture);
            }
        }
        
        public static string CommunicationPipeOpenTimeout {
            get {
                return ResourceManager.GetString("CommunicationPipeOpenTimeout", resourceCulture);
            }
        }
        
        public static string CommunicationPipePackageProvisioningFailed {
            get {
                return ResourceManager.GetString("CommunicationPipePackageProvisioningFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipePeekFailure {
            get {
                return ResourceManager.GetString("CommunicationPipePeekFailure", resourceCulture);
            }
        }
        
        public static string CommunicationPipeReadAppInventoryFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeReadAppInventoryFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeReadDeviceInventoryFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeReadDeviceInventoryFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeReadFailure {
            get {
                return ResourceManager.GetString("CommunicationPipeReadFailure", resourceCulture);
            }
        }
        
        public static string CommunicationPipeReadLicenseInventoryFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeReadLicenseInventoryFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeReadLMRCodeplugFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeReadLMRCodeplugFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeReadTimeout {
            get {
                return ResourceManager.GetString("CommunicationPipeReadTimeout", resourceCulture);
            }
        }
        
        public static string CommunicationPipeReadUELogFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeReadUELogFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeReceiveDataFailure {
            get {
                return ResourceManager.GetString("CommunicationPipeReceiveDataFailure", resourceCulture);
            }
        }
        
        public static string CommunicationPipeReceivedDataLengthGreaterThanExpectedLength {
            get {
                return ResourceManager.GetString("CommunicationPipeReceivedDataLengthGreaterThanExpectedLength", resourceCulture);
            }
        }
        
        public static string CommunicationPipeRemoveAppFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeRemoveAppFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeSimpleTouchFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeSimpleTouchFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeUnexpectedEndOfConnection {
            get {
                return ResourceManager.GetString("CommunicationPipeUnexpectedEndOfConnection", resourceCulture);
            }
        }
        
        public static string CommunicationPipeUnexpectedIncomingData {
            get {
                return ResourceManager.GetString("CommunicationPipeUnexpectedIncomingData", resourceCulture);
            }
        }
        
        public static string CommunicationPipeUninstallAllCertificateFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeUninstallAllCertificateFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeUpdateFirmwareFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeUpdateFirmwareFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeUpdateLicenseFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeUpdateLicenseFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeWhiteListFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeWhiteListFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeWiFiListFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeWiFiListFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeWriteFailure {
            get {
                return ResourceManager.GetString("CommunicationPipeWriteFailure", resourceCulture);
            }
        }
        
        public static string CommunicationPipeWriteLMRCodeplugFailed {
            get {
                return ResourceManager.GetString("CommunicationPipeWriteLMRCodeplugFailed", resourceCulture);
            }
        }
        
        public static string CommunicationPipeWriteTimeout {
            get {
                return ResourceManager.GetString("CommunicationPipeWriteTimeout", resourceCulture);
            }
        }
        
        public static string CommunicationServerCommunicationError {
            get {
                return ResourceManager.GetString("CommunicationServerCommunicationError", resourceCulture);
            }
        }
        
        public static string CommunicationServerNotAvailabe {
            get {
                return ResourceManager.GetString("CommunicationServerNotAvailabe", resourceCulture);
            }
        }
        
        public static string CommunicationServerTimeout {
            get {
                return ResourceManager.GetString("CommunicationServerTimeout", resourceCulture);
            }
        }
        
        public static string CommunicationServiceCommunicationError {
            get {
                return ResourceManager.GetString("CommunicationServiceCommunicationError", resourceCulture);
            }
        }
        
        public static string CommunicationServiceDeviceDiscoveryParametersMismatched {
            get {
                return ResourceManager.GetString("CommunicationServiceDeviceDiscoveryParametersMismatched", resourceCulture);
            }
        }
        
        public static string CommunicationServiceNotAllowedGetDiscoveryServiceTwice {
            get {
                return ResourceManager.GetString("CommunicationServiceNotAllowedGetDiscoveryServiceTwice", resourceCulture);
            }
        }
        
        public static string CommunicationServiceNotAvailabe {
            get {
                return ResourceManager.GetString("CommunicationServiceNotAvailabe", resourceCulture);
            }
        }
        
        public static string CommunicationServiceTimeout {
            get {
                return ResourceManager.GetString("CommunicationServiceTimeout", resourceCulture);
            }
        }
        
        public static string CommunicationXnlAlreadyConnected {
            get {
                return ResourceManager.GetString("CommunicationXnlAlreadyConnected", resourceCulture);
            }
        }
        
        public static string CommunicationXnlAuthenticationFailure {
            get {
                return ResourceManager.GetString("CommunicationXnlAuthenticationFailure", resourceCulture);
            }
        }
        
        public static string CommunicationXnlAuthenticationRequestFailure {
            get {
                return ResourceManager.GetString("CommunicationXnlAuthenticationRequestFailure", resourceCulture);
            }
        }
        
        public static string CommunicationXnlConnectFailure {
            get {
                return ResourceManager.GetString("CommunicationXnlConnectFailure", resourceCulture);
            }
        }
        
        public static string CommunicationXnlConnectionAbort {
            get {
                return ResourceManager.GetString("CommunicationXnlConnectionAbort", resourceCulture);
            }
        }
        
        public static string CommunicationXnlConnectionInitFailure {
            get {
                return ResourceManager.GetString("CommunicationXnlConnectionInitFailure", resourceCulture);
            }
        }
        
        public static string CommunicationXnlConnectionRequestFailure {
            get {
                return ResourceManager.GetString("CommunicationXnlConnectionRequestFailure", resourceCulture);
            }
        }
        
        public static string CommunicationXnlGenericFailure {
            get {
                return ResourceManager.GetString("CommunicationXnlGenericFailure", resourceCulture);
            }
        }
        
        public static string CommunicationXnlInvalidArgument {
            get {
                return ResourceManager.GetString("CommunicationXnlInvalidArgument", resourceCulture);
            }
        }
        
        public static string CommunicationXnlInvalidTransactionID {
            get {
                return ResourceManager.GetString("CommunicationXnlInvalidTransactionID", resourceCulture);
            }
        }
        
        public static string CommunicationXnlNoMasterBroadcast {
            get {
                return ResourceManager.GetString("CommunicationXnlNoMasterBroadcast", resourceCulture);
            }
        }
        
        public static string CommunicationXnlNotConnected {
            get {
                return ResourceManager.GetString("CommunicationXnlNotConnected", resourceCulture);
            }
        }
        
        public static string CommunicationXnlNotDualBoard {
            get {
                return ResourceManager.GetString("CommunicationXnlNotDualBoard", resourceCulture);
            }
        }
        
        public static string CommunicationXnlNotInitialized {
            get {
                return ResourceManager.GetString("CommunicationXnlNotInitialized", resourceCulture);
            }
        }
        
        public static string CommunicationXnlNotSupportedCommand {
            get {
                return ResourceManager.GetString("CommunicationXnlNotSupportedCommand", resourceCulture);
            }
        }
        
        public static string CommunicationXnlOSFailure {
            get {
                return ResourceManager.GetString("CommunicationXnlOSFailure", resourceCulture);
            }
        }
        
        public static string CommunicationXnlReceiveMessageFailure {
            get {
                return ResourceManager.GetString("CommunicationXnlReceiveMessageFailure", resourceCulture);
            }
        }
        
        public static string CommunicationXnlReceiveMessageTimeout {
            get {
                return ResourceManager.GetString("CommunicationXnlReceiveMessageTimeout", resourceCulture);
            }
        }
        
        public static string Compare_Versions_Bad_Format {
            get {
                return ResourceManager.GetString("Compare_Versions_Bad_Format", resourceCulture);
            }
        }
        
        public static string CompleteRadioBatchJob {
            get {
                return ResourceManager.GetString("CompleteRadioBatchJob", resourceCulture);
            }
        }
        
        public static string ComponentDeploySessionIdNotMatched {
            get {
                return ResourceManager.GetString("ComponentDeploySessionIdNotMatched", resourceCulture);
            }
        }
        
        public static string ComponentReadFileFailure {
            get {
                return ResourceManager.GetString("ComponentReadFileFailure", resourceCulture);
            }
        }
        
        public static string ComponentReadIshListFailure {
            get {
                return ResourceManager.GetString("ComponentReadIshListFailure", resourceCulture);
            }
        }
        
        public static string ComponentSessionBusy {
            get {
                return ResourceManager.GetString("ComponentSessionBusy", resourceCulture);
            }
        }
        
        public static string ComponentSessionDeployFailure {
            get {
                return ResourceManager.GetString("ComponentSessionDeployFailure", resourceCulture);
            }
        }
        
        public static string ComponentSessionFailure {
            get {
                return ResourceManager.GetString("ComponentSessionFailure", resourceCulture);
            }
        }
        
        public static string CONFIGURATION_ALREADY_CONVERT_BEFORE {
            get {
                return ResourceManager.GetString("CONFIGURATION_ALREADY_CONVERT_BEFORE", resourceCulture);
            }
        }
        
        public static string Configuration_Must_Selected_Schedule_Job {
            get {
                return ResourceManager.GetString("Configuration_Must_Selected_Schedule_Job", resourceCulture);
            }
        }
        
        public static string ConfigurationForModelNumber {
            get {
                return ResourceManager.GetString("ConfigurationForModelNumber", resourceCulture);
            }
        }
        
        public static string CONFIGURATIONMISSING {
            get {
                return ResourceManager.GetString("CONFIGURATIONMISSING", resourceCulture);
            }
        }
        
        public static string ConfiguredCertificateTypeNotFound {
            get {
                return ResourceManager.GetString("ConfiguredCertificateTypeNotFound", resourceCulture);
            }
        }
        
        public static string ConfigureNTPFailure {
            get {
                return ResourceManager.GetString("ConfigureNTPFailure", resourceCulture);
            }
        }
        
        public static string ConfigurePasswordPerDevice {
            get {
                return ResourceManager.GetString("ConfigurePasswordPerDevice", resourceCulture);
            }
        }
        
        public static string Confirm_DeleteJob_With_Amount {
            get {
                return ResourceManager.GetString("Confirm_DeleteJob_With_Amount", resourceCulture);
            }
        }
        
        public static string Confirm_DeleteRadio {
            get {
                return ResourceManager.GetString("Confirm_DeleteRadio", resourceCulture);
            }
        }
        
        public static string Confirm_DeleteRadiowithLicenseForAstro {
            get {
                return ResourceManager.GetString("Confirm_DeleteRadiowithLicenseForAstro", resourceCulture);
            }
        }
        
        public static string Confirm_DeleteRadiowithLicenseForPCR {
            get {
                return ResourceManager.GetString("Confirm_DeleteRadiowithLicenseForPCR", resourceCulture);
            }
        }
        
        public static string Confirm_Deletion_ID {
            get {
                return ResourceManager.GetString("Confirm_Deletion_ID", resourceCulture);
            }
        }
        
        public static string Confirm_DiscardCodeplugChanges {
            get {
                return ResourceManager.GetString("Confirm_DiscardCodeplugChanges", resourceCulture);
            }
        }
        
        public static string Confirm_DiscardCodeplugChanges_PCR {
            get {
                return ResourceManager.GetString("Confirm_DiscardCodeplugChanges_PCR", resourceCulture);
            }
        }
        
        public static string Confirm_Password_No_Colon {
            get {
                return ResourceManager.GetString("Confirm_Password_No_Colon", resourceCulture);
            }
        }
        
        public static string Confirm_RecoverAllLicense {
            get {
                return ResourceManager.GetString("Confirm_RecoverAllLicense", resourceCulture);
            }
        }
        
        public static string Confirm_RecoverAllLicenseWithSettingChanged {
            get {
                return ResourceManager.GetString("Confirm_RecoverAllLicenseWithSettingChanged", resourceCulture);
            }
        }
        
        public static string Confirm_RecoverAppLicense {
            get {
                return ResourceManager.GetString("Confirm_RecoverAppLicense", resourceCulture);
            }
        }
        
        public static string Confirm_RecoverAppLicenseWithSettingChanged1 {
            get {
                return ResourceManager.GetString("Confirm_RecoverAppLicenseWithSettingChanged1", resourceCulture);
            }
        }
        
        public static string Confirm_RecoverLicense {
            get {
                return ResourceManager.GetString("Confirm_RecoverLicense", resourceCulture);
            }
        }
        
        public static string Confirm_RestoreRadio {
            get {
                return ResourceManager.GetString("Confirm_RestoreRadio", resourceCulture);
            }
        }
        
        public static string ConfirmKeyViewPassword_Label {
            get {
                return ResourceManager.GetString("ConfirmKeyViewPassword_Label", resourceCulture);
            }
        }
        
        public static string ConfirmNewPassword {
            get {
                return ResourceManager.GetString("ConfirmNewPassword", resourceCulture);
            }
        }
        
        public static string Connect_To_Server_Failed {
            get {
                return ResourceManager.GetString("Connect_To_Server_Failed", resourceCulture);
            }
        }
        
        public static string ConnectionMethod_Any {
            get {
                return ResourceManager.GetString("ConnectionMethod_Any", resourceCulture);
            }
        }
        
        public static string ConnectionMethod_ASTROPOP25 {
            get {
                return ResourceManager.GetString("ConnectionMethod_ASTROPOP25", resourceCulture);
            }
        }
        
        public static string ConnectionMethod_ASTROUSB {
            get {
                return ResourceManager.GetString("ConnectionMethod_ASTROUSB", resourceCulture);
            }
        }
        
        public static string ConnectionMethod_OvertheAir {
            get {
                return ResourceManager.GetString("ConnectionMethod_OvertheAir", resourceCulture);
            }
        }
        
        public static string ConnectionMethod_RP {
            get {
                return ResourceManager.GetString("ConnectionMethod_RP", resourceCulture);
            }
        }
        
        public static string ConnectionMethod_Wired {
            get {
                return ResourceManager.GetString("ConnectionMethod_Wired", resourceCulture);
            }
        }
        
        public static string ConnectToRadioInBootModeFailure {
            get {
                return ResourceManager.GetString("ConnectToRadioInBootModeFailure", resourceCulture);
            }
        }
        
        public static string ConnectToWiFiAccessPointFailure {
            get {
                return ResourceManager.GetString("ConnectToWiFiAccessPointFailure", resourceCulture);
            }
        }
        
        public static string Constrain_BluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("Constrain_BluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string Constrain_BluetoothDUNPeerIP_NoSame_PeerIP {
            get {
                return ResourceManager.GetString("Constrain_BluetoothDUNPeerIP_NoSame_PeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_BluetoothDUNPeerIP_NoSame_SubIP {
            get {
                return ResourceManager.GetString("Constrain_BluetoothDUNPeerIP_NoSame_SubIP", resourceCulture);
            }
        }
        
        public static string Constrain_BluetoothDUNSubIP_NoSame_BDUNPeerIP {
            get {
                return ResourceManager.GetString("Constrain_BluetoothDUNSubIP_NoSame_BDUNPeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_BluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("Constrain_BluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string Constrain_BluetoothDUNSubIP_NoSame_LocationServerIPAddress {
            get {
                return ResourceManager.GetString("Constrain_BluetoothDUNSubIP_NoSame_LocationServerIPAddress", resourceCulture);
            }
        }
        
        public static string Constrain_BluetoothDUNSubIP_NoSame_PeerIP {
            get {
                return ResourceManager.GetString("Constrain_BluetoothDUNSubIP_NoSame_PeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_BluetoothDUNSubIP_NoSame_SubIP {
            get {
                return ResourceManager.GetString("Constrain_BluetoothDUNSubIP_NoSame_SubIP", resourceCulture);
            }
        }
        
        public static string Constrain_BluetoothName_Over14Chars {
            get {
                return ResourceManager.GetString("Constrain_BluetoothName_Over14Chars", resourceCulture);
            }
        }
        
        public static string Constrain_InvalidOTARId {
            get {
                return ResourceManager.GetString("Constrain_InvalidOTARId", resourceCulture);
            }
        }
        
        public static string Constrain_InvalidRadioAlias {
            get {
                return ResourceManager.GetString("Constrain_InvalidRadioAlias", resourceCulture);
            }
        }
        
        public static string Constrain_IP_NoStartZero {
            get {
                return ResourceManager.GetString("Constrain_IP_NoStartZero", resourceCulture);
            }
        }
        
        public static string Constrain_IP_NotProperClassAFormat {
            get {
                return ResourceManager.GetString("Constrain_IP_NotProperClassAFormat", resourceCulture);
            }
        }
        
        public static string Constrain_IP_NotProperClassBFormat {
            get {
                return ResourceManager.GetString("Constrain_IP_NotProperClassBFormat", resourceCulture);
            }
        }
        
        public static string Constrain_IP_NotProperClassCFormat {
            get {
                return ResourceManager.GetString("Constrain_IP_NotProperClassCFormat", resourceCulture);
            }
        }
        
        public static string Constrain_IP_NotProperFormat {
            get {
                return ResourceManager.GetString("Constrain_IP_NotProperFormat", resourceCulture);
            }
        }
        
        public static string Constrain_IPFirstPart_NotProperNumber {
            get {
                return ResourceManager.GetString("Constrain_IPFirstPart_NotProperNumber", resourceCulture);
            }
        }
        
        public static string Constrain_PCRSubScriberIP_NotProperFormat {
            get {
                return ResourceManager.GetString("Constrain_PCRSubScriberIP_NotProperFormat", resourceCulture);
            }
        }
        
        public static string Constrain_PeerIP_NoSame_AirInterfaceIP {
            get {
                return ResourceManager.GetString("Constrain_PeerIP_NoSame_AirInterfaceIP", resourceCulture);
            }
        }
        
        public static string Constrain_PeerIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("Constrain_PeerIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string Constrain_PeerIP_NoSame_PeerIPLink2 {
            get {
                return ResourceManager.GetString("Constrain_PeerIP_NoSame_PeerIPLink2", resourceCulture);
            }
        }
        
        public static string Constrain_PeerIP_NoSame_SubIPLink2 {
            get {
                return ResourceManager.GetString("Constrain_PeerIP_NoSame_SubIPLink2", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileBluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("Constrain_ProfileBluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileBluetoothDUNPeerIP_NoSame_ProfilePeerIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileBluetoothDUNPeerIP_NoSame_ProfilePeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileBluetoothDUNPeerIP_NoSame_ProfileSubIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileBluetoothDUNPeerIP_NoSame_ProfileSubIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileBluetoothDUNPeerIP_Same_DataWideBluetoothDUNPeerIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileBluetoothDUNPeerIP_Same_DataWideBluetoothDUNPeerIP", resourceCulture);
            }
        }
    }
}
