namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string Constrain_ProfileBluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("Constrain_ProfileBluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileBlueToothDunSubIP_NoSame_LocationServerIPAddress {
            get {
                return ResourceManager.GetString("Constrain_ProfileBlueToothDunSubIP_NoSame_LocationServerIPAddress", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileBluetoothDUNSubIP_NoSame_ProfileBDUNPeerIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileBluetoothDUNSubIP_NoSame_ProfileBDUNPeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileBluetoothDUNSubIP_NoSame_ProfilePeerIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileBluetoothDUNSubIP_NoSame_ProfilePeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileBluetoothDUNSubIP_NoSame_ProfileSubIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileBluetoothDUNSubIP_NoSame_ProfileSubIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileBluetoothDUNSubIP_Same_DataWideBluetoothDUNSubIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileBluetoothDUNSubIP_Same_DataWideBluetoothDUNSubIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfilePeerIP_NoSame_AirInterfaceIP {
            get {
                return ResourceManager.GetString("Constrain_ProfilePeerIP_NoSame_AirInterfaceIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfilePeerIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("Constrain_ProfilePeerIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string Constrain_ProfilePeerIP_Same_DataWidePeerIP {
            get {
                return ResourceManager.GetString("Constrain_ProfilePeerIP_Same_DataWidePeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileSubIP_NoSame_AirInterfaceIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileSubIP_NoSame_AirInterfaceIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileSubIP_NoSame_AutomaticRegistrationServerAddressIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileSubIP_NoSame_AutomaticRegistrationServerAddressIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileSubIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("Constrain_ProfileSubIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileSubIP_NoSame_LocationServerIPAddress {
            get {
                return ResourceManager.GetString("Constrain_ProfileSubIP_NoSame_LocationServerIPAddress", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileSubIP_NoSame_ProfilePeerIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileSubIP_NoSame_ProfilePeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_ProfileSubscriberIP_Same_DataWideSubscriberIP {
            get {
                return ResourceManager.GetString("Constrain_ProfileSubscriberIP_Same_DataWideSubscriberIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_AutomaticRegistrationServerAddressIP {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_AutomaticRegistrationServerAddressIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_BlueToothDUNPeerIP {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_BlueToothDUNPeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_BlueToothDUNSubIP {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_BlueToothDUNSubIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_LocationServerIPAddress {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_LocationServerIPAddress", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_PeerIP {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_PeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_ProfileBlueToothDUNPeerIP {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_ProfileBlueToothDUNPeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_ProfileBlueToothDUNSubIP {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_ProfileBlueToothDUNSubIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_ProfilePeerIP {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_ProfilePeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_ProfileSubIP {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_ProfileSubIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubAirInterfaceIP_NoSame_SubIP {
            get {
                return ResourceManager.GetString("Constrain_SubAirInterfaceIP_NoSame_SubIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubIP_NoSame_AutomaticRegistrationServerAddressIP {
            get {
                return ResourceManager.GetString("Constrain_SubIP_NoSame_AutomaticRegistrationServerAddressIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubIP_NoSame_LocationServerIPAddress {
            get {
                return ResourceManager.GetString("Constrain_SubIP_NoSame_LocationServerIPAddress", resourceCulture);
            }
        }
        
        public static string Constrain_SubIP_NoSame_PeerIP {
            get {
                return ResourceManager.GetString("Constrain_SubIP_NoSame_PeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubIP_NoSame_PeerIPLink2 {
            get {
                return ResourceManager.GetString("Constrain_SubIP_NoSame_PeerIPLink2", resourceCulture);
            }
        }
        
        public static string Constrain_SubIP_NoSame_ProfilePeerIP {
            get {
                return ResourceManager.GetString("Constrain_SubIP_NoSame_ProfilePeerIP", resourceCulture);
            }
        }
        
        public static string Constrain_SubIP_NoSame_SubIPLink2 {
            get {
                return ResourceManager.GetString("Constrain_SubIP_NoSame_SubIPLink2", resourceCulture);
            }
        }
        
        public static string Constrain_SubnetMismatch {
            get {
                return ResourceManager.GetString("Constrain_SubnetMismatch", resourceCulture);
            }
        }
        
        public static string Constrain_SubscriberIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("Constrain_SubscriberIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string Constrain_UserLoginUnitID_CannotAllWhiteSpace {
            get {
                return ResourceManager.GetString("Constrain_UserLoginUnitID_CannotAllWhiteSpace", resourceCulture);
            }
        }
        
        public static string Constrain_UserLoginUnitID_Exceed_User_Login_UnitID_Text_Size {
            get {
                return ResourceManager.GetString("Constrain_UserLoginUnitID_Exceed_User_Login_UnitID_Text_Size", resourceCulture);
            }
        }
        
        public static string Constrain_UserLoginUnitID_FormatError {
            get {
                return ResourceManager.GetString("Constrain_UserLoginUnitID_FormatError", resourceCulture);
            }
        }
        
        public static string Constrain_UserName_InvalidChars {
            get {
                return ResourceManager.GetString("Constrain_UserName_InvalidChars", resourceCulture);
            }
        }
        
        public static string Constrain_UserName_OverChars {
            get {
                return ResourceManager.GetString("Constrain_UserName_OverChars", resourceCulture);
            }
        }
        
        public static string Constrain_UserPin_FormatError {
            get {
                return ResourceManager.GetString("Constrain_UserPin_FormatError", resourceCulture);
            }
        }
        
        public static string Constrain_UserPin_OverChars {
            get {
                return ResourceManager.GetString("Constrain_UserPin_OverChars", resourceCulture);
            }
        }
        
        public static string ContextMenu_AddGroup {
            get {
                return ResourceManager.GetString("ContextMenu_AddGroup", resourceCulture);
            }
        }
        
        public static string Control_Channels {
            get {
                return ResourceManager.GetString("Control_Channels", resourceCulture);
            }
        }

        public static string CONTROLHEADMISSING {
            get {
                return ResourceManager.GetString("CONTROLHEADMISSING", resourceCulture);
            }
        }
        
        public static string Conventional_System_Test {
            get {
                return ResourceManager.GetString("Conventional_System_Test", resourceCulture);
            }
        }
        
        public static string Conventional_Tactical_Rekey {
            get {
                return ResourceManager.GetString("Conventional_Tactical_Rekey", resourceCulture);
            }
        }
        
        public static string Conventional_Voting_Scan {
            get {
                return ResourceManager.GetString("Conventional_Voting_Scan", resourceCulture);
            }
        }
        
        public static string Copy_Id {
            get {
                return ResourceManager.GetString("Copy_Id", resourceCulture);
            }
        }
        
        public static string Copy_of {
            get {
                return ResourceManager.GetString("Copy_of", resourceCulture);
            }
        }
        
        public static string Copy_Sys_Key_Permissions {
            get {
                return ResourceManager.GetString("Copy_Sys_Key_Permissions", resourceCulture);
            }
        }
        
        public static string Copy_Tooltip {
            get {
                return ResourceManager.GetString("Copy_Tooltip", resourceCulture);
            }
        }
        
        public static string Copyright_2008_XXXX_Pritatro_Solutions_Incorporated {
            get {
                return ResourceManager.GetString("Copyright_2008_XXXX_Pritatro_Solutions_Incorporated", resourceCulture);
            }
        }
        
        public static string Copyright_ID {
            get {
                return ResourceManager.GetString("Copyright_ID", resourceCulture);
            }
        }
        
        public static string Copyright_RadioCentral {
            get {
                return ResourceManager.GetString("Copyright_RadioCentral", resourceCulture);
            }
        }
        
        public static string CopySetFrom_Reject_Notification {
            get {
                return ResourceManager.GetString("CopySetFrom_Reject_Notification", resourceCulture);
            }
        }
        
        public static string CopySetFrom_Reject_Notification_NoAcceptSet {
            get {
                return ResourceManager.GetString("CopySetFrom_Reject_Notification_NoAcceptSet", resourceCulture);
            }
        }
        
        public static string Could_Not_Add_Member_To_Role {
            get {
                return ResourceManager.GetString("Could_Not_Add_Member_To_Role", resourceCulture);
            }
        }
        
        public static string Could_not_add_role_to_store {
            get {
                return ResourceManager.GetString("Could_not_add_role_to_store", resourceCulture);
            }
        }
        
        public static string Could_not_delete_SystemKeyRolePermission {
            get {
                return ResourceManager.GetString("Could_not_delete_SystemKeyRolePermission", resourceCulture);
            }
        }
        
        public static string Could_Not_Process_Request {
            get {
                return ResourceManager.GetString("Could_Not_Process_Request", resourceCulture);
            }
        }
        
        public static string Could_not_Remove_membership {
            get {
                return ResourceManager.GetString("Could_not_Remove_membership", resourceCulture);
            }
        }
        
        public static string Could_not_retrieve_machines {
            get {
                return ResourceManager.GetString("Could_not_retrieve_machines", resourceCulture);
            }
        }
        
        public static string Could_not_retrieve_members {
            get {
                return ResourceManager.GetString("Could_not_retrieve_members", resourceCulture);
            }
        }
        
        public static string Could_not_retrieve_users {
            get {
                return ResourceManager.GetString("Could_not_retrieve_users", resourceCulture);
            }
        }
        
        public static string Could_not_unlock_user {
            get {
                return ResourceManager.GetString("Could_not_unlock_user", resourceCulture);
            }
        }
        
        public static string Could_not_update_Role_Permission {
            get {
                return ResourceManager.GetString("Could_not_update_Role_Permission", resourceCulture);
            }
        }

        public static string CountFeatures {
            get {
                return ResourceManager.GetString("CountFeatures", resourceCulture);
            }
        }
        
        public static string Coverage_Type {
            get {
                return ResourceManager.GetString("Coverage_Type", resourceCulture);
            }
        }
        
        public static string CPFILEMISSING {
            get {
                return ResourceManager.GetString("CPFILEMISSING", resourceCulture);
            }
        }
        
        public static string CPS_File_Does_Not_Exist {
            get {
                return ResourceManager.GetString("CPS_File_Does_Not_Exist", resourceCulture);
            }
        }
        
        public static string CPS_MainTitle {
            get {
                return ResourceManager.GetString("CPS_MainTitle", resourceCulture);
            }
        }
        
        public static string CPS_OpenFile_InvalidFormat {
            get {
                return ResourceManager.GetString("CPS_OpenFile_InvalidFormat", resourceCulture);
            }
        }
        
        public static string CPS_Progress_Connecting {
            get {
                return ResourceManager.GetString("CPS_Progress_Connecting", resourceCulture);
            }
        }
        
        public static string CPS_Read_Progress {
            get {
                return ResourceManager.GetString("CPS_Read_Progress", resourceCulture);
            }
        }
        
        public static string CPS_Read_Progress_Percent_Complete {
            get {
                return ResourceManager.GetString("CPS_Read_Progress_Percent_Complete", resourceCulture);
            }
        }
        
        public static string CPS_Read_Progress_Percent_Completed {
            get {
                return ResourceManager.GetString("CPS_Read_Progress_Percent_Completed", resourceCulture);
            }
        }
        
        public static string CPS_Status_Ready {
            get {
                return ResourceManager.GetString("CPS_Status_Ready", resourceCulture);
            }
        }
        
        public static string CPS_Updates {
            get {
                return ResourceManager.GetString("CPS_Updates", resourceCulture);
            }
        }
        
        public static string CPS_XPBA_FILETYPE {
            get {
                return ResourceManager.GetString("CPS_XPBA_FILETYPE", resourceCulture);
            }
        }
        
        public static string CPS2_About_Title {
            get {
                return ResourceManager.GetString("CPS2_About_Title", resourceCulture);
            }
        }
        
        public static string CPS2_Action_Activate {
            get {
                return ResourceManager.GetString("CPS2_Action_Activate", resourceCulture);
            }
        }
        
        public static string CPS2_Action_Back {
            get {
                return ResourceManager.GetString("CPS2_Action_Back", resourceCulture);
            }
        }
        
        public static string CPS2_Action_More {
            get {
                return ResourceManager.GetString("CPS2_Action_More", resourceCulture);
            }
        }
        
        public static string CPS2_Action_Next {
            get {
                return ResourceManager.GetString("CPS2_Action_Next", resourceCulture);
            }
        }
        
        public static string CPS2_Action_Read_Features {
            get {
                return ResourceManager.GetString("CPS2_Action_Read_Features", resourceCulture);
            }
        }
        
        public static string CPS2_Action_Update {
            get {
                return ResourceManager.GetString("CPS2_Action_Update", resourceCulture);
            }
        }
        
        public static string CPS2_Activate_ActivateStatus {
            get {
                return ResourceManager.GetString("CPS2_Activate_ActivateStatus", resourceCulture);
            }
        }
        
        public static string CPS2_Activate_Device_Licenses_Title {
            get {
                return ResourceManager.GetString("CPS2_Activate_Device_Licenses_Title", resourceCulture);
            }
        }
        
        public static string CPS2_Activate_Device_Progress {
            get {
                return ResourceManager.GetString("CPS2_Activate_Device_Progress", resourceCulture);
            }
        }
        
        public static string CPS2_Activate_Header_Features {
            get {
                return ResourceManager.GetString("CPS2_Activate_Header_Features", resourceCulture);
            }
        }
        
        public static string CPS2_Activate_Header_Status {
            get {
                return ResourceManager.GetString("CPS2_Activate_Header_Status", resourceCulture);
            }
        }
        
        public static string CPS2_Activate_LicenseCheck_Progress {
            get {
                return ResourceManager.GetString("CPS2_Activate_LicenseCheck_Progress", resourceCulture);
            }
        }
        
        public static string CPS2_Activation_Digital_UpdateFw {
            get {
                return ResourceManager.GetString("CPS2_Activation_Digital_UpdateFw", resourceCulture);
            }
        }
        
        public static string CPS2_Activation_DigitalPhonePatch_UpdateFw {
            get {
                return ResourceManager.GetString("CPS2_Activation_DigitalPhonePatch_UpdateFw", resourceCulture);
            }
        }
        
        public static string CPS2_Activation_Error {
            get {
                return ResourceManager.GetString("CPS2_Activation_Error", resourceCulture);
            }
        }
        
        public static string CPS2_ActivationSuccessful {
            get {
                return ResourceManager.GetString("CPS2_ActivationSuccessful", resourceCulture);
            }
        }
        
        public static string CPS2_ArchiveProtection_ReminderMessage {
            get {
                return ResourceManager.GetString("CPS2_ArchiveProtection_ReminderMessage", resourceCulture);
            }
        }
        
        public static string CPS2_ArchiveProtection_ReminderTitle {
            get {
                return ResourceManager.GetString("CPS2_ArchiveProtection_ReminderTitle", resourceCulture);
            }
        }
        
        public static string CPS2_Button_Label_Clone {
            get {
                return ResourceManager.GetString("CPS2_Button_Label_Clone", resourceCulture);
            }
        }
        
        public static string CPS2_Button_Label_CloneExpress {
            get {
                return ResourceManager.GetString("CPS2_Button_Label_CloneExpress", resourceCulture);
            }
        }
        
        public static string CPS2_Button_Label_License {
            get {
                return ResourceManager.GetString("CPS2_Button_Label_License", resourceCulture);
            }
        }
        
        public static string CPS2_Button_Label_Open {
            get {
                return ResourceManager.GetString("CPS2_Button_Label_Open", resourceCulture);
            }
        }
        
        public static string CPS2_Button_Label_Read {
            get {
                return ResourceManager.GetString("CPS2_Button_Label_Read", resourceCulture);
            }
        }
        
        public static string CPS2_Button_Label_Save {
            get {
                return ResourceManager.GetString("CPS2_Button_Label_Save", resourceCulture);
            }
        }
        
        public static string CPS2_Button_Label_Update {
            get {
                return ResourceManager.GetString("CPS2_Button_Label_Update", resourceCulture);
            }
        }
        
        public static string CPS2_Button_Label_Write {
            get {
                return ResourceManager.GetString("CPS2_Button_Label_Write", resourceCulture);
            }
        }
        
        public static string CPS2_Button_Label_Write_Clone_Backward {
            get {
                return ResourceManager.GetString("CPS2_Button_Label_Write_Clone_Backward", resourceCulture);
            }
        }
        
        public static string CPS2_Cli_Failed_Initialize_Licensing {
            get {
                return ResourceManager.GetString("CPS2_Cli_Failed_Initialize_Licensing", resourceCulture);
            }
        }
        
        public static string CPS2_Clone_Express_General_Error {
            get {
                return ResourceManager.GetString("CPS2_Clone_Express_General_Error", resourceCulture);
            }
        }
        
        public static string CPS2_Clone_Progress {
            get {
                return ResourceManager.GetString("CPS2_Clone_Progress", resourceCulture);
            }
        }
        
        public static string CPS2_Clone_Progress_Title {
            get {
                return ResourceManager.GetString("CPS2_Clone_Progress_Title", resourceCulture);
            }
        }
        
        public static string CPS2_Clone_Successful {
            get {
                return ResourceManager.GetString("CPS2_Clone_Successful", resourceCulture);
            }
        }
        
        public static string CPS2_CloneExpress {
            get {
                return ResourceManager.GetString("CPS2_CloneExpress", resourceCulture);
            }
        }
        
        public static string CPS2_CloneExpress_Progress {
            get {
                return ResourceManager.GetString("CPS2_CloneExpress_Progress", resourceCulture);
            }
        }
        
        public static string CPS2_CloneRadio {
            get {
                return ResourceManager.GetString("CPS2_CloneRadio", resourceCulture);
            }
        }
        
        public static string CPS2_ConfirmationDialog_DoYouWantToContinue {
            get {
                return ResourceManager.GetString("CPS2_ConfirmationDialog_DoYouWantToContinue", resourceCulture);
            }
        }
        
        public static string CPS2_Convert_Archive_To_Emconfig_Failed {
            get {
                return ResourceManager.GetString("CPS2_Convert_Archive_To_Emconfig_Failed", resourceCulture);
            }
        }
        
        public static string CPS2_Decryption_Failed {
            get {
                return ResourceManager.GetString("CPS2_Decryption_Failed", resourceCulture);
            }
        }
        
        public static string CPS2_Default_Main_Title {
            get {
                return ResourceManager.GetString("CPS2_Default_Main_Title", resourceCulture);
            }
        }
        
        public static string CPS2_Device_Lic_Already_Registered {
            get {
                return ResourceManager.GetString("CPS2_Device_Lic_Already_Registered", resourceCulture);
            }
        }
        
        public static string CPS2_Device_Lic_Success {
            get {
                return ResourceManager.GetString("CPS2_Device_Lic_Success", resourceCulture);
            }
        }
        
        public static string CPS2_DeviceFirmwareUpdateFailed {
            get {
                return ResourceManager.GetString("CPS2_DeviceFirmwareUpdateFailed", resourceCulture);
            }
        }
        
        public static string CPS2_Dont_show_again {
            get {
                return ResourceManager.GetString("CPS2_Dont_show_again", resourceCulture);
            }
        }
        
        public static string CPS2_DuplicateFeatureName {
            get {
                return ResourceManager.GetString("CPS2_DuplicateFeatureName", resourceCulture);
            }
        }
        
        public static string CPS2_Encryption_Failed {
            get {
                return ResourceManager.GetString("CPS2_Encryption_Failed", resourceCulture);
            }
        }
        
        public static string CPS2_File_Access_Failure {
            get {
                return ResourceManager.GetString("CPS2_File_Access_Failure", resourceCulture);
            }
        }
        
        public static string CPS2_File_Format_Not_Supported {
            get {
                return ResourceManager.GetString("CPS2_File_Format_Not_Supported", resourceCulture);
            }
        }
        
        public static string CPS2_File_Name_Cannot_Be_Empty {
            get {
                return ResourceManager.GetString("CPS2_File_Name_Cannot_Be_Empty", resourceCulture);
            }
        }
        
        public static string CPS2_File_Not_Found {
            get {
                return ResourceManager.GetString("CPS2_File_Not_Found", resourceCulture);
            }
        }
        
        public static string CPS2_Filter_CTB_PBA_XCTB {
            get {
                return ResourceManager.GetString("CPS2_Filter_CTB_PBA_XCTB", resourceCulture);
            }
        }
        
        public static string CPS2_Filter_XCTB {
            get {
                return ResourceManager.GetString("CPS2_Filter_XCTB", resourceCulture);
            }
        }
        
        public static string CPS2_General_Codeplug_Version {
            get {
                return ResourceManager.GetString("CPS2_General_Codeplug_Version", resourceCulture);
            }
        }
        
        public static string CPS2_General_Tanapa_Number {
            get {
                return ResourceManager.GetString("CPS2_General_Tanapa_Number", resourceCulture);
            }
        }
        
        public static string CPS2_Generating_reports {
            get {
                return ResourceManager.GetString("CPS2_Generating_reports", resourceCulture);
            }
        }
        
        public static string CPS2_Generic_Error {
            get {
                return ResourceManager.GetString("CPS2_Generic_Error", resourceCulture);
            }
        }
        
        public static string CPS2_Gesture_Ctrl_S {
            get {
                return ResourceManager.GetString("CPS2_Gesture_Ctrl_S", resourceCulture);
            }
        }

        public static string CPS2_Header_Selected_Device {
            get {
                return ResourceManager.GetString("CPS2_Header_Selected_Device", resourceCulture);
            }
        }
        
        public static string CPS2_Home_Screen_Title {
            get {
                return ResourceManager.GetString("CPS2_Home_Screen_Title", resourceCulture);
            }
        }
        
        public static string CPS2_Import_Ctb_Archive_Failed {
            get {
                return ResourceManager.GetString("CPS2_Import_Ctb_Archive_Failed", resourceCulture);
            }
        }
        
        public static string CPS2_Import_Progress {
            get {
                return ResourceManager.GetString("CPS2_Import_Progress", resourceCulture);
            }
        }
        
        public static string CPS2_Import_Title {
            get {
                return ResourceManager.GetString("CPS2_Import_Title", resourceCulture);
            }
        }
        
        public static string CPS2_Import_VA_Failed {
            get {
                return ResourceManager.GetString("CPS2_Import_VA_Failed", resourceCulture);
            }
        }
        
        public static string CPS2_Import_VA_Successful {
            get {
                return ResourceManager.GetString("CPS2_Import_VA_Successful", resourceCulture);
            }
        }
        
        public static string CPS2_Import_Voice_Announcement {
            get {
                return ResourceManager.GetString("CPS2_Import_Voice_Announcement", resourceCulture);
            }
        }
        
        public static string CPS2_Import_WoC_Configuration_File_Failed {
            get {
                return ResourceManager.GetString("CPS2_Import_WoC_Configuration_File_Failed", resourceCulture);
            }
        }
        
        public static string CPS2_Import_WoC_Configuration_File_Successful {
            get {
                return ResourceManager.GetString("CPS2_Import_WoC_Configuration_File_Successful", resourceCulture);
            }
        }
        
        public static string CPS2_Invalid_Serial_Number {
            get {
                return ResourceManager.GetString("CPS2_Invalid_Serial_Number", resourceCulture);
            }
        }
        
        public static string CPS2_KeySecurity {
            get {
                return ResourceManager.GetString("CPS2_KeySecurity", resourceCulture);
            }
        }
        
        public static string CPS2_Language_Change_Notification {
            get {
                return ResourceManager.GetString("CPS2_Language_Change_Notification", resourceCulture);
            }
        }
        
        public static string CPS2_Language_Pack_Not_Found {
            get {
                return ResourceManager.GetString("CPS2_Language_Pack_Not_Found", resourceCulture);
            }
        }
        
        public static string CPS2_Lite_PCR_Product_Name {
            get {
                return ResourceManager.GetString("CPS2_Lite_PCR_Product_Name", resourceCulture);
            }
        }
        
        public static string CPS2_Log {
            get {
                return ResourceManager.GetString("CPS2_Log", resourceCulture);
            }
        }
        
        public static string CPS2_Logging_Change_Notification {
            get {
                return ResourceManager.GetString("CPS2_Logging_Change_Notification", resourceCulture);
            }
        }
        
        public static string CPS2_LogSetting {
            get {
                return ResourceManager.GetString("CPS2_LogSetting", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Activate_Device_Licenses {
            get {
                return ResourceManager.GetString("CPS2_Menu_Activate_Device_Licenses", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Device_Clone {
            get {
                return ResourceManager.GetString("CPS2_Menu_Device_Clone", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Device_Clone_Express {
            get {
                return ResourceManager.GetString("CPS2_Menu_Device_Clone_Express", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Device_Read {
            get {
                return ResourceManager.GetString("CPS2_Menu_Device_Read", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Device_Recover {
            get {
                return ResourceManager.GetString("CPS2_Menu_Device_Recover", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Device_Update {
            get {
                return ResourceManager.GetString("CPS2_Menu_Device_Update", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Device_Write {
            get {
                return ResourceManager.GetString("CPS2_Menu_Device_Write", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_File_Close {
            get {
                return ResourceManager.GetString("CPS2_Menu_File_Close", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_File_New {
            get {
                return ResourceManager.GetString("CPS2_Menu_File_New", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_File_Open {
            get {
                return ResourceManager.GetString("CPS2_Menu_File_Open", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_File_Recent_Files {
            get {
                return ResourceManager.GetString("CPS2_Menu_File_Recent_Files", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_File_Reports {
            get {
                return ResourceManager.GetString("CPS2_Menu_File_Reports", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_File_Save {
            get {
                return ResourceManager.GetString("CPS2_Menu_File_Save", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_File_Save_As {
            get {
                return ResourceManager.GetString("CPS2_Menu_File_Save_As", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Help {
            get {
                return ResourceManager.GetString("CPS2_Menu_Help", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Help_About {
            get {
                return ResourceManager.GetString("CPS2_Menu_Help_About", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Help_Contents {
            get {
                return ResourceManager.GetString("CPS2_Menu_Help_Contents", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Licenses {
            get {
                return ResourceManager.GetString("CPS2_Menu_Licenses", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Recover_Application_Licenses {
            get {
                return ResourceManager.GetString("CPS2_Menu_Recover_Application_Licenses", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Recover_Device_Licenses {
            get {
                return ResourceManager.GetString("CPS2_Menu_Recover_Device_Licenses", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Register_Application_Licenses {
            get {
                return ResourceManager.GetString("CPS2_Menu_Register_Application_Licenses", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Register_Device_Licenses {
            get {
                return ResourceManager.GetString("CPS2_Menu_Register_Device_Licenses", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Tools {
            get {
                return ResourceManager.GetString("CPS2_Menu_Tools", resourceCulture);
            }
        }
        
        public static string CPS2_Menu_Tools_Import_VA {
            get {
                return ResourceManager.GetString("CPS2_Menu_Tools_Import_VA", resourceCulture);
            }
        }
    }
}
