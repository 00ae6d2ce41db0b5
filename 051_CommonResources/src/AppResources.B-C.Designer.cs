namespace CommonResources {
    using System;
    
    
    public partial class AppResources {
        
        /// <summary>
        ///   Looks up a localized string similar to Blank Write?.
        /// </summary>
        public static string Blank_Write_Radio {
            get {
                return ResourceManager.GetString("Blank_Write_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check for newSystems when cloning using Clone Express..
        /// </summary>
        public static string Block_CloneExpress_newSys_Check {
            get {
                return ResourceManager.GetString("Block_CloneExpress_newSys_Check", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block packing if codeplug has invalid fields.
        /// </summary>
        public static string Block_packing_if_codeplug_has_invalid_fields {
            get {
                return ResourceManager.GetString("Block_packing_if_codeplug_has_invalid_fields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth Dial-up Networking Addresses.
        /// </summary>
        public static string Bluetooth_Dial_Up_Networking_Addresses {
            get {
                return ResourceManager.GetString("Bluetooth_Dial_Up_Networking_Addresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DUN Peer IP Address.
        /// </summary>
        public static string Bluetooth_DUN_Peer_IP_Address {
            get {
                return ResourceManager.GetString("Bluetooth_DUN_Peer_IP_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DUN Peer IP Subscriber Address.
        /// </summary>
        public static string Bluetooth_DUN_Subscriber_IP_Address {
            get {
                return ResourceManager.GetString("Bluetooth_DUN_Subscriber_IP_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X1p Bluetooth Friendly Name.
        /// </summary>
        public static string Bluetooth_Friendly_Name {
            get {
                return ResourceManager.GetString("Bluetooth_Friendly_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluetooth Id.
        /// </summary>
        public static string Bluetooth_Id {
            get {
                return ResourceManager.GetString("Bluetooth_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom buttons.
        /// </summary>
        public static string Bottom_Buttons {
            get {
                return ResourceManager.GetString("Bottom_Buttons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Some radios require the presence of an ARS to be programmed..
        /// </summary>
        public static string BP_Warning_Some_radios_require_the_presence_of_an_ARS_to_be_programmed {
            get {
                return ResourceManager.GetString("BP_Warning_Some_radios_require_the_presence_of_an_ARS_to_be_programmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse for a Codeplug File.
        /// </summary>
        public static string Browse_for_a_Codeplug {
            get {
                return ResourceManager.GetString("Browse_for_a_Codeplug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse for a new image to set as your application background..
        /// </summary>
        public static string Browse_for_a_new_image_to_set_your_application_background {
            get {
                return ResourceManager.GetString("Browse_for_a_new_image_to_set_your_application_background", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy ID Input File.
        /// </summary>
        public static string Browse_Id {
            get {
                return ResourceManager.GetString("Browse_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suspension ID File.
        /// </summary>
        public static string Browse_Suspension {
            get {
                return ResourceManager.GetString("Browse_Suspension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse to a directory containing voice announcement name and corresponding audio.
        /// </summary>
        public static string Browse_to_a_directory_containing_voice_announcement {
            get {
                return ResourceManager.GetString("Browse_to_a_directory_containing_voice_announcement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse to a directory where voice announcement name and corresponding audio will be exported.
        /// </summary>
        public static string Browse_to_a_directory_where_voice_announcement {
            get {
                return ResourceManager.GetString("Browse_to_a_directory_where_voice_announcement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse to the directory containing the zone .rul files.
        /// </summary>
        public static string Browse_To_The_Directory_Containing_The_Radio_List_Files {
            get {
                return ResourceManager.GetString("Browse_To_The_Directory_Containing_The_Radio_List_Files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Button 1.
        /// </summary>
        public static string Button_1 {
            get {
                return ResourceManager.GetString("Button_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Button 2.
        /// </summary>
        public static string Button_2 {
            get {
                return ResourceManager.GetString("Button_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Button 3.
        /// </summary>
        public static string Button_3 {
            get {
                return ResourceManager.GetString("Button_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Button 4.
        /// </summary>
        public static string Button_4 {
            get {
                return ResourceManager.GetString("Button_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Button 5.
        /// </summary>
        public static string Button_5 {
            get {
                return ResourceManager.GetString("Button_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button Id.
        /// </summary>
        public static string Button_Id {
            get {
                return ResourceManager.GetString("Button_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buttons and Controls.
        /// </summary>
        public static string Buttons_and_Controls {
            get {
                return ResourceManager.GetString("Buttons_and_Controls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buttons Id.
        /// </summary>
        public static string Buttons_Id {
            get {
                return ResourceManager.GetString("Buttons_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The ByteArray file was successfully created..
        /// </summary>
        public static string ByteArray_file_successfully_created {
            get {
                return ResourceManager.GetString("ByteArray_file_successfully_created", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call Format.
        /// </summary>
        public static string Call_Format {
            get {
                return ResourceManager.GetString("Call_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call ID.
        /// </summary>
        public static string Call_ID {
            get {
                return ResourceManager.GetString("Call_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call IDs Max Reached.
        /// </summary>
        public static string Call_IDs_Max_Reached {
            get {
                return ResourceManager.GetString("Call_IDs_Max_Reached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Call Lists.
        /// </summary>
        public static string Call_List {
            get {
                return ResourceManager.GetString("Call_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call List Configuration.
        /// </summary>
        public static string Call_List_Configuration {
            get {
                return ResourceManager.GetString("Call_List_Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import To Call List from Options.
        /// </summary>
        public static string Call_List_Import {
            get {
                return ResourceManager.GetString("Call_List_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call List Wide.
        /// </summary>
        public static string Call_List_Wide {
            get {
                return ResourceManager.GetString("Call_List_Wide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call Page.
        /// </summary>
        public static string Call_Page {
            get {
                return ResourceManager.GetString("Call_Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call Type.
        /// </summary>
        public static string Call_Type {
            get {
                return ResourceManager.GetString("Call_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Caller ID.
        /// </summary>
        public static string CallID_Id {
            get {
                return ResourceManager.GetString("CallID_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Access Level Programming.
        /// </summary>
        public static string Cancel_Access_Level {
            get {
                return ResourceManager.GetString("Cancel_Access_Level", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Batch Programming.
        /// </summary>
        public static string Cancel_Batch_Programming {
            get {
                return ResourceManager.GetString("Cancel_Batch_Programming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Batch Programming Schedule.
        /// </summary>
        public static string Cancel_Batch_Programming_Schedule {
            get {
                return ResourceManager.GetString("Cancel_Batch_Programming_Schedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Id.
        /// </summary>
        public static string Cancel_Id {
            get {
                return ResourceManager.GetString("Cancel_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel private call privacy programming.
        /// </summary>
        public static string Cancel_Tooltip {
            get {
                return ResourceManager.GetString("Cancel_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Canceled Edit.
        /// </summary>
        public static string Canceled_Edit {
            get {
                return ResourceManager.GetString("Canceled_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancelled Id.
        /// </summary>
        public static string Cancelled_Id {
            get {
                return ResourceManager.GetString("Cancelled_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cannot be empty.
        /// </summary>
        public static string Cannot_be_empty {
            get {
                return ResourceManager.GetString("Cannot_be_empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t change expiration date for a device where expiration is not currently set.
        /// </summary>
        public static string Cannot_change_expiration {
            get {
                return ResourceManager.GetString("Cannot_change_expiration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t change password without modifying permissions.
        /// </summary>
        public static string Cannot_change_password_without_modifying_permissions {
            get {
                return ResourceManager.GetString("Cannot_change_password_without_modifying_permissions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot edit template file, please open a preprogrammed file and try again.
        /// </summary>
        public static string Cannot_Edit_Template_File {
            get {
                return ResourceManager.GetString("Cannot_Edit_Template_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot import this file. This file does not contain the selected record type.
        /// </summary>
        public static string Cannot_import_file {
            get {
                return ResourceManager.GetString("Cannot_import_file", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t log any further, cloning is cancelled, completed or timeout.
        /// </summary>
        public static string Cannot_Log_Status_Any_Further {
            get {
                return ResourceManager.GetString("Cannot_Log_Status_Any_Further", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot open old CP when it is not English.
        /// </summary>
        public static string Cannot_Open_Old_CP_NonEng {
            get {
                return ResourceManager.GetString("Cannot_Open_Old_CP_NonEng", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot reformat an expired device.
        /// </summary>
        public static string Cannot_reformat_expired_device {
            get {
                return ResourceManager.GetString("Cannot_reformat_expired_device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot set expiration to anything other than expired for devices with permission to change it.
        /// </summary>
        public static string Cannot_set_expiration {
            get {
                return ResourceManager.GetString("Cannot_set_expiration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CATEGORY ID.
        /// </summary>
        public static string Category_Id {
            get {
                return ResourceManager.GetString("Category_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CBI Program.
        /// </summary>
        public static string CBI_Program {
            get {
                return ResourceManager.GetString("CBI_Program", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Common Board Interface Programming.
        /// </summary>
        public static string CBI_Programming {
            get {
                return ResourceManager.GetString("CBI_Programming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CBI Serial Number.
        /// </summary>
        public static string CBI_Serial_Number {
            get {
                return ResourceManager.GetString("CBI_Serial_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Call Center ID.
        /// </summary>
        public static string center_ID {
            get {
                return ResourceManager.GetString("center_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certificate Warning.
        /// </summary>
        public static string Certificate_Warning {
            get {
                return ResourceManager.GetString("Certificate_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failsoft - ASTRO25 Failsoft Frequency.
        /// </summary>
        public static string CFF_TP_7800Failsoft_AnnouncementGroupASTRO25FailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_AnnouncementGroupASTRO25FailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failsoft - Announcement Group.
        /// </summary>
        public static string CFF_TP_7800Failsoft_AnnouncementGroupFailsoft {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_AnnouncementGroupFailsoft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failsoft - Failsoft Channel Identifier.
        /// </summary>
        public static string CFF_TP_7800Failsoft_AnnouncementGroupFailsoftChannelId {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_AnnouncementGroupFailsoftChannelId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failsoft - Type II Announcement Frequency.
        /// </summary>
        public static string CFF_TP_7800Failsoft_AnnouncementGroupTypeIIFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_AnnouncementGroupTypeIIFailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failsoft Frequency.
        /// </summary>
        public static string CFF_TP_7800Failsoft_FailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_FailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failsoft - Failsoft Type.
        /// </summary>
        public static string CFF_TP_7800Failsoft_FailsoftType {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_FailsoftType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fleet Wide Failsoft.
        /// </summary>
        public static string CFF_TP_7800Failsoft_FleetWideFailsoft {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_FleetWideFailsoft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fleet Wide Failsoft Frequency.
        /// </summary>
        public static string CFF_TP_7800Failsoft_FleetWideFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_7800Failsoft_FleetWideFailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emergency Call Revert - Emergency Revert Size Code.
        /// </summary>
        public static string CFF_TP_EmergencyRevert_EmergencyRevertSizeCodeforTypeIIi {
            get {
                return ResourceManager.GetString("CFF_TP_EmergencyRevert_EmergencyRevertSizeCodeforTypeIIi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emergency Call Revert - Announcement Group.
        /// </summary>
        public static string CFF_TP_EmergencyRevert_RevertAnnouncementGroupforTypeII {
            get {
                return ResourceManager.GetString("CFF_TP_EmergencyRevert_RevertAnnouncementGroupforTypeII", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emergency Call Revert - Subfleet.
        /// </summary>
        public static string CFF_TP_EmergencyRevert_RevertSubfleet {
            get {
                return ResourceManager.GetString("CFF_TP_EmergencyRevert_RevertSubfleet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emergency Call Revert - Talkgroup.
        /// </summary>
        public static string CFF_TP_EmergencyRevert_RevertTalkgroup {
            get {
                return ResourceManager.GetString("CFF_TP_EmergencyRevert_RevertTalkgroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Failsoft - Announcement Group.
        /// </summary>
        public static string CFF_TP_General_AnnouncementGroup {
            get {
                return ResourceManager.GetString("CFF_TP_General_AnnouncementGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Failsoft - Size Code.
        /// </summary>
        public static string CFF_TP_General_SizeCode {
            get {
                return ResourceManager.GetString("CFF_TP_General_SizeCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBT Failsoft Configuration - ASTRO25 Failsoft Receive Frequency.
        /// </summary>
        public static string CFF_TP_OBTFailsoft_ASTRO25ReceiveFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_ASTRO25ReceiveFailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBT Failsoft Configuration - ASTRO25 Failsoft Transmit Frequency.
        /// </summary>
        public static string CFF_TP_OBTFailsoft_ASTRO25TransmitFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_ASTRO25TransmitFailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBT Failsoft Configuration - Failsoft Announcement Group.
        /// </summary>
        public static string CFF_TP_OBTFailsoft_OBTAnnouncementGroupFailsoft {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_OBTAnnouncementGroupFailsoft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On-Board Trunking Failsoft - Failsoft Type.
        /// </summary>
        public static string CFF_TP_OBTFailsoft_OBTFailsoftType {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_OBTFailsoftType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBT Failsoft Configuration - Type II Receive Failsoft Frequency.
        /// </summary>
        public static string CFF_TP_OBTFailsoft_ReceiveFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_ReceiveFailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBT Failsoft Configuration - Type II Transmit Failsoft Frequency.
        /// </summary>
        public static string CFF_TP_OBTFailsoft_TransmitFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_TransmitFailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBT Failsoft Configuration - Failsoft Receive Frequency.
        /// </summary>
        public static string CFF_TP_OBTFailsoft_TypeIIReceiveFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_TypeIIReceiveFailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OBT Failsoft Configuration - Failsoft Transmit Frequency.
        /// </summary>
        public static string CFF_TP_OBTFailsoft_TypeIITransmitFailsoftFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_OBTFailsoft_TypeIITransmitFailsoftFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - ASTRO25 Talkgroup.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_ASTRO25Talkgroup {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_ASTRO25Talkgroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personality - Failsoft - ASTRO25 Receive Frequency.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_FSASTRO25RxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSASTRO25RxFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - Failsoft - ASTRO25 Receive Frequency.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_FSASTRO25RxFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSASTRO25RxFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personality - Failsoft - ASTRO25 Transmit Frequency.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_FSASTRO25TxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSASTRO25TxFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - Failsoft - ASTRO25 Transmit Frequency.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_FSASTRO25TxFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSASTRO25TxFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - Failsoft Channel Bandwidth.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_FSChanBandwidth {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSChanBandwidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - Failsoft Mode.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_FSEnable {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personality - Failsoft - Type II Receive Frequency.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_FSTypeIIRxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSTypeIIRxFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - Failsoft - Type II Receive Frequency.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_FSTypeIIRxFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSTypeIIRxFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personality - Failsoft - Type II Transmit Frequency.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_FSTypeIITxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_FSTypeIITxFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - Key Select.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_KeySelect {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_KeySelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - OBT Failsoft Enable.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_OBTFailsoftEnable {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_OBTFailsoftEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - Secure/Clear Strapping.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_SecureClearStrapping {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_SecureClearStrapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup - Talkgroup.
        /// </summary>
        public static string CFF_TP_TalkgroupTable_Talkgroup {
            get {
                return ResourceManager.GetString("CFF_TP_TalkgroupTable_Talkgroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TRUNK PER SUBFLEET TBL - FAILSOFT FREQUENCY.
        /// </summary>
        public static string CFF_TP_TrunkPerSubfleetTbl_FSFrequency {
            get {
                return ResourceManager.GetString("CFF_TP_TrunkPerSubfleetTbl_FSFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TRUNK PER SUBFLEET TBL - SUBFLEET.
        /// </summary>
        public static string CFF_TP_TrunkPerSubfleetTbl_Subfleet {
            get {
                return ResourceManager.GetString("CFF_TP_TrunkPerSubfleetTbl_Subfleet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WACAMSS Paging Channels - Receive Frequency.
        /// </summary>
        public static string CFF_TP_WACAMSSTable_RxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_WACAMSSTable_RxFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WACAMSS Paging Channels - Transmit Frequency.
        /// </summary>
        public static string CFF_TP_WACAMSSTable_TxFreq {
            get {
                return ResourceManager.GetString("CFF_TP_WACAMSSTable_TxFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTRO25 Conventional Channels - Receive Frequency.
        /// </summary>
        public static string CFF_TS_7800ASTRO25ControlChanTbl_ReceiveFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_7800ASTRO25ControlChanTbl_ReceiveFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced - Splinter Channel.
        /// </summary>
        public static string CFF_TS_Advanced_SplinterChannel {
            get {
                return ResourceManager.GetString("CFF_TS_Advanced_SplinterChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTRO25 Overview - Site ID.
        /// </summary>
        public static string CFF_TS_ASTRO25_SiteId {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25_SiteId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTRO25 OmniLink - RFSS ID.
        /// </summary>
        public static string CFF_TS_ASTRO25OmniLink_RFSSId {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25OmniLink_RFSSId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTRO25 Trunked Paging Channels - Base Frequency.
        /// </summary>
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_BaseFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_BaseFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTRO25 Trunked Paging Channels - Channel Spacing.
        /// </summary>
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_ChannelSpacing {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_ChannelSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTRO25 Trunked Paging Channels - Trunking Control Channel Identifier.
        /// </summary>
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_IdentifierEnable {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_IdentifierEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTRO25 Trunked Paging Channels - Transmit Offset.
        /// </summary>
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_TransmitOffset {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_TransmitOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTRO25 Trunked Paging Channels - Transmit Offset Sign.
        /// </summary>
        public static string CFF_TS_ASTRO25TrunkChanIDTbl_TransmitOffsetSign {
            get {
                return ResourceManager.GetString("CFF_TS_ASTRO25TrunkChanIDTbl_TransmitOffsetSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band Plan - ASTRO25 BandPlan Channel Bandwidth.
        /// </summary>
        public static string CFF_TS_BandPlanTable_BandPlanChanBW {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_BandPlanChanBW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band Plan - ASTRO25 BandPlan Channel Identifier.
        /// </summary>
        public static string CFF_TS_BandPlanTable_BandPlanChanId {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_BandPlanChanId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band Plan - Base Frequency.
        /// </summary>
        public static string CFF_TS_BandPlanTable_BaseFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_BaseFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band Plan - Channel Spacing.
        /// </summary>
        public static string CFF_TS_BandPlanTable_ChannelSpacing {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_ChannelSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band Plan - ASTRO25 BandPlan - MS Transmit Offset.
        /// </summary>
        public static string CFF_TS_BandPlanTable_MSTxOffset {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_MSTxOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Band Plan - ASTRO25 BandPlan - MS Transmit Offset Sign.
        /// </summary>
        public static string CFF_TS_BandPlanTable_MSUTxOffsetSign {
            get {
                return ResourceManager.GetString("CFF_TS_BandPlanTable_MSUTxOffsetSign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Configuration - Over-the-Air Programming Enable.
        /// </summary>
        public static string CFF_TS_Data_OTAPEnable {
            get {
                return ResourceManager.GetString("CFF_TS_Data_OTAPEnable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings - System ID.
        /// </summary>
        public static string CFF_TS_General_HomeSystemId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HomeSystemId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings - WACN ID.
        /// </summary>
        public static string CFF_TS_General_HomeWACNId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HomeWACNId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings - Home Permitted System ID.
        /// </summary>
        public static string CFF_TS_General_HPDHomeSystemId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HPDHomeSystemId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings - Home Permitted WACN ID.
        /// </summary>
        public static string CFF_TS_General_HPDHomeWACNId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HPDHomeWACNId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings - Home Permitted Unit ID.
        /// </summary>
        public static string CFF_TS_General_HPDUnitId {
            get {
                return ResourceManager.GetString("CFF_TS_General_HPDUnitId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conventional Settings - ASTRO25 Trunk Coverage Area - Site ID.
        /// </summary>
        public static string CFF_TS_General_TrkCoverageSiteId {
            get {
                return ResourceManager.GetString("CFF_TS_General_TrkCoverageSiteId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings - Trunking Coverage Type.
        /// </summary>
        public static string CFF_TS_General_TrunkingCoverageType {
            get {
                return ResourceManager.GetString("CFF_TS_General_TrunkingCoverageType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings - Enable Trunking System Connect Tone.
        /// </summary>
        public static string CFF_TS_General_TrunkSysConnectTone {
            get {
                return ResourceManager.GetString("CFF_TS_General_TrunkSysConnectTone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings - Trunking System Connect Tone Frequency in Hz.
        /// </summary>
        public static string CFF_TS_General_TrunkSysConnectToneHz {
            get {
                return ResourceManager.GetString("CFF_TS_General_TrunkSysConnectToneHz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Settings - Unit ID, decimal.
        /// </summary>
        public static string CFF_TS_General_UnitIdDecimal {
            get {
                return ResourceManager.GetString("CFF_TS_General_UnitIdDecimal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On-Board Trunking Conventional Channel Table - ASTRO25 Channel Bandwidth.
        /// </summary>
        public static string CFF_TS_OBTASTRO25ControlChanTbl_ChanBandwidth {
            get {
                return ResourceManager.GetString("CFF_TS_OBTASTRO25ControlChanTbl_ChanBandwidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To date APCO P25 Trunking Control Channels - Receive Frequency.
        /// </summary>
        public static string CFF_TS_OBTASTRO25ControlChanTbl_RxFreq {
            get {
                return ResourceManager.GetString("CFF_TS_OBTASTRO25ControlChanTbl_RxFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On-Board Trunking Conventional Channel Table - Transmit Frequency.
        /// </summary>
        public static string CFF_TS_OBTASTRO25ControlChanTbl_TxFreq {
            get {
                return ResourceManager.GetString("CFF_TS_OBTASTRO25ControlChanTbl_TxFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rx Channel Frequency.
        /// </summary>
        public static string CFF_TS_StaticChannelsTable_RxChanFreq {
            get {
                return ResourceManager.GetString("CFF_TS_StaticChannelsTable_RxChanFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Channel Bandwidth.
        /// </summary>
        public static string CFF_TS_StaticChannelsTable_StaticChanBW {
            get {
                return ResourceManager.GetString("CFF_TS_StaticChannelsTable_StaticChanBW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tx Channel Frequency.
        /// </summary>
        public static string CFF_TS_StaticChannelsTable_TxChanFreq {
            get {
                return ResourceManager.GetString("CFF_TS_StaticChannelsTable_TxChanFreq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trunking Control Channel Table - Rx Frequency.
        /// </summary>
        public static string CFF_TS_TrunkOBTControlChanTbl_RxFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_TrunkOBTControlChanTbl_RxFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trunking Control Channel Table - Tx Frequency.
        /// </summary>
        public static string CFF_TS_TrunkOBTControlChanTbl_TxFrequency {
            get {
                return ResourceManager.GetString("CFF_TS_TrunkOBTControlChanTbl_TxFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Application Logo.
        /// </summary>
        public static string Change_Application_Logo {
            get {
                return ResourceManager.GetString("Change_Application_Logo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Device Expiration Date.
        /// </summary>
        public static string Change_Device_Expiration_Date_ID {
            get {
                return ResourceManager.GetString("Change_Device_Expiration_Date_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Device Expiration.
        /// </summary>
        public static string Change_Device_Expiration_ID {
            get {
                return ResourceManager.GetString("Change_Device_Expiration_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manually select date for the device to expire on.
        /// </summary>
        public static string Change_Device_Expiration_Tooltip_ID {
            get {
                return ResourceManager.GetString("Change_Device_Expiration_Tooltip_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Expiration Date.
        /// </summary>
        public static string Change_Expiration_Date_ID {
            get {
                return ResourceManager.GetString("Change_Expiration_Date_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Home Screen Logo.
        /// </summary>
        public static string Change_Home_Screen_Logo {
            get {
                return ResourceManager.GetString("Change_Home_Screen_Logo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Password.
        /// </summary>
        public static string Change_Password {
            get {
                return ResourceManager.GetString("Change_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Read/Write Password.
        /// </summary>
        public static string Change_Read_Write_Password {
            get {
                return ResourceManager.GetString("Change_Read_Write_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Password.
        /// </summary>
        public static string ChangePassword_Id {
            get {
                return ResourceManager.GetString("ChangePassword_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changes Saved.
        /// </summary>
        public static string Changes_Saved {
            get {
                return ResourceManager.GetString("Changes_Saved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration change cancelled.
        /// </summary>
        public static string Changing_expiration_cancelled {
            get {
                return ResourceManager.GetString("Changing_expiration_cancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration updated!.
        /// </summary>
        public static string Changing_expiration_completed {
            get {
                return ResourceManager.GetString("Changing_expiration_completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to edit expiration.
        /// </summary>
        public static string Changing_expiration_failed_ID {
            get {
                return ResourceManager.GetString("Changing_expiration_failed_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel Bandwidth.
        /// </summary>
        public static string Channel_Band_width {
            get {
                return ResourceManager.GetString("Channel_Band_width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel: .
        /// </summary>
        public static string Channel_Colon_Space {
            get {
                return ResourceManager.GetString("Channel_Colon_Space", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel Identifier.
        /// </summary>
        public static string Channel_ID {
            get {
                return ResourceManager.GetString("Channel_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel ID Number.
        /// </summary>
        public static string Channel_Id_Number {
            get {
                return ResourceManager.GetString("Channel_Id_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channels Id.
        /// </summary>
        public static string Channels_Id {
            get {
                return ResourceManager.GetString("Channels_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check Password on Read Radio.
        /// </summary>
        public static string Check_Password_on_Read_File {
            get {
                return ResourceManager.GetString("Check_Password_on_Read_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check Password on Read Radio.
        /// </summary>
        public static string Check_Password_on_Read_Radio {
            get {
                return ResourceManager.GetString("Check_Password_on_Read_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check Password on Write Radio.
        /// </summary>
        public static string Check_Password_on_Write_Radio {
            get {
                return ResourceManager.GetString("Check_Password_on_Write_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chinese.
        /// </summary>
        public static string Chinese_ID {
            get {
                return ResourceManager.GetString("Chinese_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chinese Language.
        /// </summary>
        public static string Chinese_Language_ID {
            get {
                return ResourceManager.GetString("Chinese_Language_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classic.
        /// </summary>
        public static string Classic_ID {
            get {
                return ResourceManager.GetString("Classic_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear.
        /// </summary>
        public static string Clear_Id {
            get {
                return ResourceManager.GetString("Clear_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to select.
        /// </summary>
        public static string Click_to_select {
            get {
                return ResourceManager.GetString("Click_to_select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to sort.
        /// </summary>
        public static string Click_to_sort {
            get {
                return ResourceManager.GetString("Click_to_sort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone A Radio.
        /// </summary>
        public static string Clone_A_Radio {
            get {
                return ResourceManager.GetString("Clone_A_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone attached device using Clone Express?.
        /// </summary>
        public static string Clone_attached_device_using_Clone_Express {
            get {
                return ResourceManager.GetString("Clone_attached_device_using_Clone_Express", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone attached device using Clone Wizard?.
        /// </summary>
        public static string Clone_attached_device_using_Clone_Wizard {
            get {
                return ResourceManager.GetString("Clone_attached_device_using_Clone_Wizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone between SoldierMAC FCC and RTTE.cpg.
        /// </summary>
        public static string Clone_Between_SoldierMAC_FCC_And_RTTE_Cpg {
            get {
                return ResourceManager.GetString("Clone_Between_SoldierMAC_FCC_And_RTTE_Cpg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone Express.
        /// </summary>
        public static string Clone_Express {
            get {
                return ResourceManager.GetString("Clone_Express", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone Express Wizard Status.
        /// </summary>
        public static string Clone_Express_Status {
            get {
                return ResourceManager.GetString("Clone_Express_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone Id.
        /// </summary>
        public static string Clone_Id {
            get {
                return ResourceManager.GetString("Clone_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone a Radio.
        /// </summary>
        public static string Clone_lowercase_a_Radio {
            get {
                return ResourceManager.GetString("Clone_lowercase_a_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone Operation Successful.
        /// </summary>
        public static string Clone_Operation_Successful {
            get {
                return ResourceManager.GetString("Clone_Operation_Successful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone Radio.
        /// </summary>
        public static string Clone_Radio {
            get {
                return ResourceManager.GetString("Clone_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone Wi-Fi might be quite slower if the radio is aligned.
        /// </summary>
        public static string Clone_WiFi_Warning {
            get {
                return ResourceManager.GetString("Clone_WiFi_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clone Wizard Status.
        /// </summary>
        public static string Clone_Wizard_Status {
            get {
                return ResourceManager.GetString("Clone_Wizard_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cloning Id.
        /// </summary>
        public static string Cloning_Id {
            get {
                return ResourceManager.GetString("Cloning_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Codeplug.
        /// </summary>
        public static string Close_Codeplug {
            get {
                return ResourceManager.GetString("Close_Codeplug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Id.
        /// </summary>
        public static string Close_Id {
            get {
                return ResourceManager.GetString("Close_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closes this dialog.
        /// </summary>
        public static string Closes_this_dialog {
            get {
                return ResourceManager.GetString("Closes_this_dialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check for owning Technology System ID.
        /// </summary>
        public static string Cnv_check_for_owner_system_ID {
            get {
                return ResourceManager.GetString("Cnv_check_for_owner_system_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OPERATING MODE.
        /// </summary>
        public static string Cnv_Status {
            get {
                return ResourceManager.GetString("Cnv_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASTRO 25 System ID increment value.
        /// </summary>
        public static string Cnv_Sys_ASTRO_ID_Increment {
            get {
                return ResourceManager.GetString("Cnv_Sys_ASTRO_ID_Increment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System ID List.
        /// </summary>
        public static string Cnv_Sys_ID_List {
            get {
                return ResourceManager.GetString("Cnv_Sys_ID_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System ID List.
        /// </summary>
        public static string Cnv_Sys_ID_List_Status {
            get {
                return ResourceManager.GetString("Cnv_Sys_ID_List_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MDC System ID increment value.
        /// </summary>
        public static string Cnv_Sys_MDC_ID_Increment {
            get {
                return ResourceManager.GetString("Cnv_Sys_MDC_ID_Increment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Name.
        /// </summary>
        public static string Cnv_Sys_Name {
            get {
                return ResourceManager.GetString("Cnv_Sys_Name", resourceCulture);
            }
        }
    }
}
