namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {
        
        public static string Cannot_Delete_Nonexisting_User {
            get {
                return ResourceManager.GetString("Cannot_Delete_Nonexisting_User", resourceCulture);
            }
        }
        
        public static string Cannot_Generate_SystemKey_Request_File {
            get {
                return ResourceManager.GetString("Cannot_Generate_SystemKey_Request_File", resourceCulture);
            }
        }
        
        public static string Cannot_Get_Template_List_When_Apply_Template {
            get {
                return ResourceManager.GetString("Cannot_Get_Template_List_When_Apply_Template", resourceCulture);
            }
        }
        
        public static string Cannot_Load_SystemKey_Request_File {
            get {
                return ResourceManager.GetString("Cannot_Load_SystemKey_Request_File", resourceCulture);
            }
        }
        
        public static string Cannot_Read_Key {
            get {
                return ResourceManager.GetString("Cannot_Read_Key", resourceCulture);
            }
        }
        
        public static string Cannot_reformat_expired_device {
            get {
                return ResourceManager.GetString("Cannot_reformat_expired_device", resourceCulture);
            }
        }
        
        public static string Cannot_set_expiration {
            get {
                return ResourceManager.GetString("Cannot_set_expiration", resourceCulture);
            }
        }
        
        public static string Cannot_Update_Role_Name {
            get {
                return ResourceManager.GetString("Cannot_Update_Role_Name", resourceCulture);
            }
        }
        
        public static string CannotApplyTemplate {
            get {
                return ResourceManager.GetString("CannotApplyTemplate", resourceCulture);
            }
        }
        
        public static string CannotApplyTemplate_Change_ToDevice {
            get {
                return ResourceManager.GetString("CannotApplyTemplate_Change_ToDevice", resourceCulture);
            }
        }
        
        public static string CannotApplyTemplate_Change_ToFWChangedDevice {
            get {
                return ResourceManager.GetString("CannotApplyTemplate_Change_ToFWChangedDevice", resourceCulture);
            }
        }
        
        public static string CannotApplyTemplate_Error {
            get {
                return ResourceManager.GetString("CannotApplyTemplate_Error", resourceCulture);
            }
        }
        
        public static string CannotFoundKeyOnServer {
            get {
                return ResourceManager.GetString("CannotFoundKeyOnServer", resourceCulture);
            }
        }
        
        public static string CCC_TIMEOUT {
            get {
                return ResourceManager.GetString("CCC_TIMEOUT", resourceCulture);
            }
        }
        
        public static string CCCSbepBuildBufferFail {
            get {
                return ResourceManager.GetString("CCCSbepBuildBufferFail", resourceCulture);
            }
        }
        
        public static string CCCSbepDecodeReplyMsgBodyFail {
            get {
                return ResourceManager.GetString("CCCSbepDecodeReplyMsgBodyFail", resourceCulture);
            }
        }
        
        public static string CCCSbepDecodeReplyMsgOpcodeFail {
            get {
                return ResourceManager.GetString("CCCSbepDecodeReplyMsgOpcodeFail", resourceCulture);
            }
        }
        
        public static string CertAlreadyExisted {
            get {
                return ResourceManager.GetString("CertAlreadyExisted", resourceCulture);
            }
        }
        
        public static string CertAlreadyExpired {
            get {
                return ResourceManager.GetString("CertAlreadyExpired", resourceCulture);
            }
        }
        
        public static string CertGeneralError {
            get {
                return ResourceManager.GetString("CertGeneralError", resourceCulture);
            }
        }
        
        public static string CertificateEnrollingInitiated {
            get {
                return ResourceManager.GetString("CertificateEnrollingInitiated", resourceCulture);
            }
        }
        
        public static string CertificateEnrollingSuccessful {
            get {
                return ResourceManager.GetString("CertificateEnrollingSuccessful", resourceCulture);
            }
        }
        
        public static string CertificateIsNotApplicable {
            get {
                return ResourceManager.GetString("CertificateIsNotApplicable", resourceCulture);
            }
        }
        
        public static string CertIsNotUsable {
            get {
                return ResourceManager.GetString("CertIsNotUsable", resourceCulture);
            }
        }
        
        public static string CFF_TP_7800Failsoft_AnnouncementGroupASTRO25FailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_AnnouncementGroupASTRO25FailsoftFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_7800Failsoft_AnnouncementGroupFailsoft {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_AnnouncementGroupFailsoft", resourceCulture);
            }
        }
        
        public static string CFF_TP_7800Failsoft_AnnouncementGroupFailsoftChannelId {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_AnnouncementGroupFailsoftChannelId", resourceCulture);
            }
        }
        
        public static string CFF_TP_7800Failsoft_AnnouncementGroupTypeIIFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_AnnouncementGroupTypeIIFailsoftFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_7800Failsoft_FailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_FailsoftFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_7800Failsoft_FailsoftType {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_FailsoftType", resourceCulture);
            }
        }
        
        public static string CFF_TP_EmergencyRevert_RevertAnnouncementGroupforTypeII {
            get {
                return ResourceManager.GetString("CFF_TP_EmergencyRevert_RevertAnnouncementGroupforTypeII", resourceCulture);
            }
        }
        
        public static string CFF_TP_EmergencyRevert_RevertTalkgroup {
            get {
                return ResourceManager.GetString("CFF_TP_EmergencyRevert_RevertTalkgroup", resourceCulture);
            }
        }
        
        public static string CFF_TP_General_AnnouncementGroup {
            get {
                return ResourceManager.GetString("CFF_TP_General_AnnouncementGroup", resourceCulture);
            }
        }
        
        public static string CFF_TP_OBTFailsoft_ASTRO25ReceiveFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_ASTRO25ReceiveFailsoftFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_OBTFailsoft_ASTRO25TransmitFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_ASTRO25TransmitFailsoftFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_OBTFailsoft_OBTAnnouncementGroupFailsoft {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_OBTAnnouncementGroupFailsoft", resourceCulture);
            }
        }
        
        public static string CFF_TP_OBTFailsoft_OBTFailsoftType {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_OBTFailsoftType", resourceCulture);
            }
        }
        
        public static string CFF_TP_OBTFailsoft_ReceiveFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_ReceiveFailsoftFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_OBTFailsoft_TransmitFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_TransmitFailsoftFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_OBTFailsoft_TypeIIReceiveFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_TypeIIReceiveFailsoftFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_OBTFailsoft_TypeIITransmitFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_TypeIITransmitFailsoftFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_ASTRO25Talkgroup {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_ASTRO25Talkgroup", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_FSASTRO25RxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSASTRO25RxFreq", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_FSASTRO25RxFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSASTRO25RxFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_FSASTRO25TxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSASTRO25TxFreq", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_FSASTRO25TxFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSASTRO25TxFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_FSChanBandwidth {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSChanBandwidth", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_FSEnable {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSEnable", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_FSTypeIIRxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSTypeIIRxFreq", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_FSTypeIIRxFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSTypeIIRxFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_FSTypeIITxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSTypeIITxFreq", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_KeySelect {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_KeySelect", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_OBTFailsoftEnable {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_OBTFailsoftEnable", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_SecureClearStrapping {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_SecureClearStrapping", resourceCulture);
            }
        }
        
        public static string CFF_TP_TalkgroupTable_Talkgroup {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_Talkgroup", resourceCulture);
            }
        }
        
        public static string CFF_TS_7800ASTRO25ControlChanTbl_ReceiveFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_7800ASTRO25ControlChanTbl_ReceiveFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TS_Advanced_SplinterChannel {
            get {
                return ResourceManager.GetString("CFF_TS_Advanced_SplinterChannel", resourceCulture);
            }
        }
        
        public static string CFF_TS_ASTRO25_SiteId {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25_SiteId", resourceCulture);
            }
        }
        
        public static string CFF_TS_ASTRO25OmniLink_RFSSId {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25OmniLink_RFSSId", resourceCulture);
            }
        }
        
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_BaseFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_BaseFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_ChannelSpacing {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_ChannelSpacing", resourceCulture);
            }
        }
        
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_IdentifierEnable {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_IdentifierEnable", resourceCulture);
            }
        }
        
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_TransmitOffset {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_TransmitOffset", resourceCulture);
            }
        }
        
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_TransmitOffsetSign {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_TransmitOffsetSign", resourceCulture);
            }
        }
        
        public static string CFF_TS_BandPlanTable_BandPlanChanBW {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_BandPlanChanBW", resourceCulture);
            }
        }
        
        public static string CFF_TS_BandPlanTable_BandPlanChanId {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_BandPlanChanId", resourceCulture);
            }
        }
        
        public static string CFF_TS_BandPlanTable_BaseFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_BaseFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TS_BandPlanTable_ChannelSpacing {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_ChannelSpacing", resourceCulture);
            }
        }
        
        public static string CFF_TS_BandPlanTable_MSTxOffset {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_MSTxOffset", resourceCulture);
            }
        }
        
        public static string CFF_TS_BandPlanTable_MSUTxOffsetSign {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_MSUTxOffsetSign", resourceCulture);
            }
        }
        
        public static string CFF_TS_Data_OTAPEnable {
            get {
                return ResourceManager.GetString("CFF_TS_Data_OTAPEnable", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_HomeSystemId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HomeSystemId", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_HomeWACNId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HomeWACNId", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_HPDHomeSystemId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HPDHomeSystemId", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_HPDHomeWACNId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HPDHomeWACNId", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_HPDUnitId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HPDUnitId", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_TrkCoverageSiteId {
            get {
                return ResourceManager.GetString("CFF_TS_General_TrkCoverageSiteId", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_TrunkingCoverageType {
            get {
                return ResourceManager.GetString("CFF_TS_General_TrunkingCoverageType", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_TrunkSysConnectTone {
            get {
                return ResourceManager.GetString("CFF_TS_General_TrunkSysConnectTone", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_TrunkSysConnectToneHz {
            get {
                return ResourceManager.GetString("CFF_TS_General_TrunkSysConnectToneHz", resourceCulture);
            }
        }
        
        public static string CFF_TS_General_UnitIdDecimal {
            get {
                return ResourceManager.GetString("CFF_TS_General_UnitIdDecimal", resourceCulture);
            }
        }
        
        public static string CFF_TS_OBTASTRO25ControlChanTbl_ChanBandwidth {
            get {
                return ResourceManager.GetString("CFF_TS_OBTASTRO25ControlChanTbl_ChanBandwidth", resourceCulture);
            }
        }
        
        public static string CFF_TS_OBTASTRO25ControlChanTbl_RxFreq {
            get {
                return ResourceManager.GetString("CFF_TS_OBTASTRO25ControlChanTbl_RxFreq", resourceCulture);
            }
        }
        
        public static string CFF_TS_OBTASTRO25ControlChanTbl_TxFreq {
            get {
                return ResourceManager.GetString("CFF_TS_OBTASTRO25ControlChanTbl_TxFreq", resourceCulture);
            }
        }
        
        public static string CFF_TS_StaticChannelsTable_RxChanFreq {
            get {
                return ResourceManager.GetString("CFF_TS_StaticChannelsTable_RxChanFreq", resourceCulture);
            }
        }
        
        public static string CFF_TS_StaticChannelsTable_StaticChanBW {
            get {
                return ResourceManager.GetString("CFF_TS_StaticChannelsTable_StaticChanBW", resourceCulture);
            }
        }
        
        public static string CFF_TS_StaticChannelsTable_TxChanFreq {
            get {
                return ResourceManager.GetString("CFF_TS_StaticChannelsTable_TxChanFreq", resourceCulture);
            }
        }
        
        public static string CFF_TS_TrunkOBTControlChanTbl_RxFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_TrunkOBTControlChanTbl_RxFrequency", resourceCulture);
            }
        }
        
        public static string CFF_TS_TrunkOBTControlChanTbl_TxFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_TrunkOBTControlChanTbl_TxFrequency", resourceCulture);
            }
        }
        
        public static string CFP_None {
            get {
                return ResourceManager.GetString("CFP_None", resourceCulture);
            }
        }
        
        public static string CFP_Read {
            get {
                return ResourceManager.GetString("CFP_Read", resourceCulture);
            }
        }
        
        public static string CFP_ReadWrite {
            get {
                return ResourceManager.GetString("CFP_ReadWrite", resourceCulture);
            }
        }
        
        public static string Change_Device_Expiration_Date_ID {
            get {
                return ResourceManager.GetString("Change_Device_Expiration_Date_ID", resourceCulture);
            }
        }
        
        public static string Change_Device_Expiration_ID {
            get {
                return ResourceManager.GetString("Change_Device_Expiration_ID", resourceCulture);
            }
        }
        
        public static string Change_Device_Expiration_Tooltip_ID {
            get {
                return ResourceManager.GetString("Change_Device_Expiration_Tooltip_ID", resourceCulture);
            }
        }
        
        public static string Change_Expiration_Date_ID {
            get {
                return ResourceManager.GetString("Change_Expiration_Date_ID", resourceCulture);
            }
        }
        
        public static string ChangeArchivePassword {
            get {
                return ResourceManager.GetString("ChangeArchivePassword", resourceCulture);
            }
        }
        
        public static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        public static string ChangeTELTERAPasswordIDBatchJob {
            get {
                return ResourceManager.GetString("ChangeTELTERAPasswordIDBatchJob", resourceCulture);
            }
        }
        
        public static string ChangeTELTERAPasswordValueBatchJob {
            get {
                return ResourceManager.GetString("ChangeTELTERAPasswordValueBatchJob", resourceCulture);
            }
        }
        
        public static string Changing_expiration_cancelled {
            get {
                return ResourceManager.GetString("Changing_expiration_cancelled", resourceCulture);
            }
        }
        
        public static string Changing_expiration_completed {
            get {
                return ResourceManager.GetString("Changing_expiration_completed", resourceCulture);
            }
        }
        
        public static string Changing_expiration_failed_ID {
            get {
                return ResourceManager.GetString("Changing_expiration_failed_ID", resourceCulture);
            }
        }
        
        public static string Channel_Band_width {
            get {
                return ResourceManager.GetString("Channel_Band_width", resourceCulture);
            }
        }
        
        public static string Channel_Band_width1 {
            get {
                return ResourceManager.GetString("Channel_Band_width1", resourceCulture);
            }
        }
        
        public static string Channel_Id_Number {
            get {
                return ResourceManager.GetString("Channel_Id_Number", resourceCulture);
            }
        }
        
        public static string Check_Devices_Is_Match_FlashKey {
            get {
                return ResourceManager.GetString("Check_Devices_Is_Match_FlashKey", resourceCulture);
            }
        }
        
        public static string CheckforPassword {
            get {
                return ResourceManager.GetString("CheckforPassword", resourceCulture);
            }
        }
        
        public static string Chinese_Language_ID {
            get {
                return ResourceManager.GetString("Chinese_Language_ID", resourceCulture);
            }
        }
        
        public static string ChooseTemplate_DiscardTemplate {
            get {
                return ResourceManager.GetString("ChooseTemplate_DiscardTemplate", resourceCulture);
            }
        }
        
        public static string ChooseTemplateForm_Name {
            get {
                return ResourceManager.GetString("ChooseTemplateForm_Name", resourceCulture);
            }
        }
        
        public static string ChooseTemplateForm_SelectTemplate {
            get {
                return ResourceManager.GetString("ChooseTemplateForm_SelectTemplate", resourceCulture);
            }
        }
        
        public static string ClearAll_ID {
            get {
                return ResourceManager.GetString("ClearAll_ID", resourceCulture);
            }
        }
        
        public static string CLI_ERROR {
            get {
                return ResourceManager.GetString("CLI_ERROR", resourceCulture);
            }
        }
        
        public static string CLI_FAILED_GET_DEVICE_QUERY {
            get {
                return ResourceManager.GetString("CLI_FAILED_GET_DEVICE_QUERY", resourceCulture);
            }
        }
        
        public static string CLI_FAILED_GET_ENTITLEMENT_DETAILS {
            get {
                return ResourceManager.GetString("CLI_FAILED_GET_ENTITLEMENT_DETAILS", resourceCulture);
            }
        }
        
        public static string CLI_FAILED_INITIALIZE_CLL {
            get {
                return ResourceManager.GetString("CLI_FAILED_INITIALIZE_CLL", resourceCulture);
            }
        }
        
        public static string CLI_FAILED_INITIALIZE_LICENSING {
            get {
                return ResourceManager.GetString("CLI_FAILED_INITIALIZE_LICENSING", resourceCulture);
            }
        }
        
        public static string CLI_FAILED_QUERY_FEATURES_FROM_RESPONSE {
            get {
                return ResourceManager.GetString("CLI_FAILED_QUERY_FEATURES_FROM_RESPONSE", resourceCulture);
            }
        }
        
        public static string CLI_FAILED_QUERY_FEATURES_FROM_TS {
            get {
                return ResourceManager.GetString("CLI_FAILED_QUERY_FEATURES_FROM_TS", resourceCulture);
            }
        }
        
        public static string CLI_FAILED_SEND_RECOVER_REQUEST_TO_SERVER {
            get {
                return ResourceManager.GetString("CLI_FAILED_SEND_RECOVER_REQUEST_TO_SERVER", resourceCulture);
            }
        }
        
        public static string CLI_FAILED_SEND_REQUEST_TO_SERVER {
            get {
                return ResourceManager.GetString("CLI_FAILED_SEND_REQUEST_TO_SERVER", resourceCulture);
            }
        }
        
        public static string CLI_NO_RESPONSE_FROM_SERVER {
            get {
                return ResourceManager.GetString("CLI_NO_RESPONSE_FROM_SERVER", resourceCulture);
            }
        }
        
        public static string Click_to_select {
            get {
                return ResourceManager.GetString("Click_to_select", resourceCulture);
            }
        }
        
        public static string Click_to_sort {
            get {
                return ResourceManager.GetString("Click_to_sort", resourceCulture);
            }
        }
        
        public static string Client_Server_Not_Compatible_But_Server_NotSupport_Autoupdate {
            get {
                return ResourceManager.GetString("Client_Server_Not_Compatible_But_Server_NotSupport_Autoupdate", resourceCulture);
            }
        }
        
        public static string CloneEnabledIPReserved {
            get {
                return ResourceManager.GetString("CloneEnabledIPReserved", resourceCulture);
            }
        }
        
        public static string CloneSACRecordsBatchJob {
            get {
                return ResourceManager.GetString("CloneSACRecordsBatchJob", resourceCulture);
            }
        }
        
        public static string CloneTGSARecordsBatchJob {
            get {
                return ResourceManager.GetString("CloneTGSARecordsBatchJob", resourceCulture);
            }
        }
        
        public static string Close_ID {
            get {
                return ResourceManager.GetString("Close_ID", resourceCulture);
            }
        }
        
        public static string CMDCPS_CANNOT_CLONE_ANALOG_CHANNEL_TO_DIGITAL_ONLY_DEVICE {
            get {
                return ResourceManager.GetString("CMDCPS_CANNOT_CLONE_ANALOG_CHANNEL_TO_DIGITAL_ONLY_DEVICE", resourceCulture);
            }
        }
        
        public static string CMDCPS_CANNOT_GEN_WRITEVALID_FILED {
            get {
                return ResourceManager.GetString("CMDCPS_CANNOT_GEN_WRITEVALID_FILED", resourceCulture);
            }
        }
        
        public static string CMDCPS_CANNOT_GET_FIELD_VALUE {
            get {
                return ResourceManager.GetString("CMDCPS_CANNOT_GET_FIELD_VALUE", resourceCulture);
            }
        }
        
        public static string CMDCPS_CANNOT_INIT_COMM {
            get {
                return ResourceManager.GetString("CMDCPS_CANNOT_INIT_COMM", resourceCulture);
            }
        }
        
        public static string CMDCPS_CANNOT_READ_ARCHIVE {
            get {
                return ResourceManager.GetString("CMDCPS_CANNOT_READ_ARCHIVE", resourceCulture);
            }
        }
        
        public static string CMDCPS_CANNOT_READ_PBA {
            get {
                return ResourceManager.GetString("CMDCPS_CANNOT_READ_PBA", resourceCulture);
            }
        }
        
        public static string CMDCPS_CANNOT_SAVE_ARCHIVE {
            get {
                return ResourceManager.GetString("CMDCPS_CANNOT_SAVE_ARCHIVE", resourceCulture);
            }
        }
        
        public static string CMDCPS_CANNOT_SET_FIELD_VALUE {
            get {
                return ResourceManager.GetString("CMDCPS_CANNOT_SET_FIELD_VALUE", resourceCulture);
            }
        }
        
        public static string CMDCPS_CLONE_FAILED {
            get {
                return ResourceManager.GetString("CMDCPS_CLONE_FAILED", resourceCulture);
            }
        }
        
        public static string CMDCPS_CONVERT_WRTIE_TO_FULL_PBA_FAILED {
            get {
                return ResourceManager.GetString("CMDCPS_CONVERT_WRTIE_TO_FULL_PBA_FAILED", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_IMPORT_ARCHIVE_CONFIGMODE_FAILED {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_IMPORT_ARCHIVE_CONFIGMODE_FAILED", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_IMPORT_FAILED_INVALID_REGION {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_IMPORT_FAILED_INVALID_REGION", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_OPERATION_FAILED_CPS_NOT_FOUND {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_OPERATION_FAILED_CPS_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_PASSWORD_VALIDATION_FAILS {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_PASSWORD_VALIDATION_FAILS", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_RADIO_INHIBITED {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_RADIO_INHIBITED", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_RADIO_KILLED {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_RADIO_KILLED", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_READ_FAILED_CAPMAX_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_READ_FAILED_CAPMAX_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_UPGRADE_FAILED {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_UPGRADE_FAILED", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_UPGRADE_FAILED_INVALID_REGION {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_UPGRADE_FAILED_INVALID_REGION", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_UPGRADE_FAILED_INVALID_TUNING_VERSION {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_UPGRADE_FAILED_INVALID_TUNING_VERSION", resourceCulture);
            }
        }
        
        public static string CMDCPS_CRUNCHER_UPGRADE_FAILED_NO_AVAILABLE_PACKAGE {
            get {
                return ResourceManager.GetString("CMDCPS_CRUNCHER_UPGRADE_FAILED_NO_AVAILABLE_PACKAGE", resourceCulture);
            }
        }
        
        public static string CMDCPS_DECODE_PBA_FAILED {
            get {
                return ResourceManager.GetString("CMDCPS_DECODE_PBA_FAILED", resourceCulture);
            }
        }
        
        public static string CMDCPS_ENCODE_PBA_FAILED {
            get {
                return ResourceManager.GetString("CMDCPS_ENCODE_PBA_FAILED", resourceCulture);
            }
        }
        
        public static string CMDCPS_ERROR_CLONE {
            get {
                return ResourceManager.GetString("CMDCPS_ERROR_CLONE", resourceCulture);
            }
        }
        
        public static string CMDCPS_ERROR_DIFFERENTIAL_WRITE {
            get {
                return ResourceManager.GetString("CMDCPS_ERROR_DIFFERENTIAL_WRITE", resourceCulture);
            }
        }
        
        public static string CMDCPS_ERROR_INVALID_LICENCES {
            get {
                return ResourceManager.GetString("CMDCPS_ERROR_INVALID_LICENCES", resourceCulture);
            }
        }
        
        public static string CMDCPS_ERROR_INVALID_UPGRADE_FEATURE {
            get {
                return ResourceManager.GetString("CMDCPS_ERROR_INVALID_UPGRADE_FEATURE", resourceCulture);
            }
        }
        
        public static string CMDCPS_ERROR_UNKNOWN_FW_TYPE {
            get {
                return ResourceManager.GetString("CMDCPS_ERROR_UNKNOWN_FW_TYPE", resourceCulture);
            }
        }
        
        public static string CMDCPS_ERROR_UNSUPPORTEDMODEL {
            get {
                return ResourceManager.GetString("CMDCPS_ERROR_UNSUPPORTEDMODEL", resourceCulture);
            }
        }
        
        public static string CMDCPS_ERROR_UPDATE_TEMPLATE_FEATURES {
            get {
                return ResourceManager.GetString("CMDCPS_ERROR_UPDATE_TEMPLATE_FEATURES", resourceCulture);
            }
        }
    }
}
