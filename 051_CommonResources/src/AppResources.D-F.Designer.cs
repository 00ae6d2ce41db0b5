namespace CommonResources {

    public partial class AppResources {
        public static string Done_Id {
            get {
                return ResourceManager.GetString("Done_Id", resourceCulture);
            }
        }
        public static string Double_Less_Than_Remove_All {
            get {
                return ResourceManager.GetString("Double_Less_Than_Remove_All", resourceCulture);
            }
        }
        public static string Doulbe_copy_is_not_allowed {
            get {
                return ResourceManager.GetString("Doulbe_copy_is_not_allowed", resourceCulture);
            }
        }
        public static string Down_Button {
            get {
                return ResourceManager.GetString("Down_Button", resourceCulture);
            }
        }
        public static string Download_directory_not_found {
            get {
                return ResourceManager.GetString("Download_directory_not_found", resourceCulture);
            }
        }
        public static string Download_Id {
            get {
                return ResourceManager.GetString("Download_Id", resourceCulture);
            }
        }
        public static string Download_Status {
            get {
                return ResourceManager.GetString("Download_Status", resourceCulture);
            }
        }
        public static string Downloads_selected_voice_files_to_output_file_location {
            get {
                return ResourceManager.GetString("Downloads_selected_voice_files_to_output_file_location", resourceCulture);
            }
        }
        public static string Drag_And_Drop_Report {
            get {
                return ResourceManager.GetString("Drag_And_Drop_Report", resourceCulture);
            }
        }
        public static string Drag_To_Resize_ID {
            get {
                return ResourceManager.GetString("Drag_To_Resize_ID", resourceCulture);
            }
        }
        public static string DTMF_Call_Hot_List {
            get {
                return ResourceManager.GetString("DTMF_Call_Hot_List", resourceCulture);
            }
        }
        public static string DTMF_CALL_HOT_LIST_capital {
            get {
                return ResourceManager.GetString("DTMF_CALL_HOT_LIST_capital", resourceCulture);
            }
        }
        public static string DTMF_Call_List {
            get {
                return ResourceManager.GetString("DTMF_Call_List", resourceCulture);
            }
        }
        public static string DTMF_Conventional_Hot_List {
            get {
                return ResourceManager.GetString("DTMF_Conventional_Hot_List", resourceCulture);
            }
        }
        public static string Dual_Radio_Operation {
            get {
                return ResourceManager.GetString("Dual_Radio_Operation", resourceCulture);
            }
        }
        public static string Dummy_Id {
            get {
                return ResourceManager.GetString("Dummy_Id", resourceCulture);
            }
        }
        public static string Dup_Access_Level_can_not_be_saved {
            get {
                return ResourceManager.GetString("Dup_Access_Level_can_not_be_saved", resourceCulture);
            }
        }
        public static string Dup_Access_Level_name_can_not_be_saved {
            get {
                return ResourceManager.GetString("Dup_Access_Level_name_can_not_be_saved", resourceCulture);
            }
        }
        public static string Duplicate_ASTRO_Conventional_System_Strings {
            get {
                return ResourceManager.GetString("Duplicate_ASTRO_Conventional_System_Strings", resourceCulture);
            }
        }
        public static string Duplicate_Dtmf_System_Strings {
            get {
                return ResourceManager.GetString("Duplicate_Dtmf_System_Strings", resourceCulture);
            }
        }
        public static string Duplicate_DVRS_Conventional_System_Strings {
            get {
                return ResourceManager.GetString("Duplicate_DVRS_Conventional_System_Strings", resourceCulture);
            }
        }
        public static string Duplicate_MDC_Conventional_System_Strings {
            get {
                return ResourceManager.GetString("Duplicate_MDC_Conventional_System_Strings", resourceCulture);
            }
        }
        public static string Duplicate_Secure_Kmf_Profile_Strings {
            get {
                return ResourceManager.GetString("Duplicate_Secure_Kmf_Profile_Strings", resourceCulture);
            }
        }
        public static string Duplicate_Trunking_System_Strings {
            get {
                return ResourceManager.GetString("Duplicate_Trunking_System_Strings", resourceCulture);
            }
        }
        public static string DVRS_Export {
            get {
                return ResourceManager.GetString("DVRS_Export", resourceCulture);
            }
        }
        public static string DVRS_Export_Location {
            get {
                return ResourceManager.GetString("DVRS_Export_Location", resourceCulture);
            }
        }
        public static string DVRS_Export_Location_Not_Exist_Or_Not_Reachable {
            get {
                return ResourceManager.GetString("DVRS_Export_Location_Not_Exist_Or_Not_Reachable", resourceCulture);
            }
        }
        public static string DVRS_Id {
            get {
                return ResourceManager.GetString("DVRS_Id", resourceCulture);
            }
        }
        public static string DVRS_MSU {
            get {
                return ResourceManager.GetString("DVRS_MSU", resourceCulture);
            }
        }
        public static string DVRS_MSU_Operation {
            get {
                return ResourceManager.GetString("DVRS_MSU_Operation", resourceCulture);
            }
        }
        public static string DVRS_PSU_Activation {
            get {
                return ResourceManager.GetString("DVRS_PSU_Activation", resourceCulture);
            }
        }
        public static string DVRS_Trunking_Status_ID {
            get {
                return ResourceManager.GetString("DVRS_Trunking_Status_ID", resourceCulture);
            }
        }
        public static string Edit_Contacts {
            get {
                return ResourceManager.GetString("Edit_Contacts", resourceCulture);
            }
        }
        public static string Edit_Hot_List {
            get {
                return ResourceManager.GetString("Edit_Hot_List", resourceCulture);
            }
        }
        public static string Edit_Id {
            get {
                return ResourceManager.GetString("Edit_Id", resourceCulture);
            }
        }
        public static string Edit_Phone_Number {
            get {
                return ResourceManager.GetString("Edit_Phone_Number", resourceCulture);
            }
        }
        public static string Edit_Radio_Id {
            get {
                return ResourceManager.GetString("Edit_Radio_Id", resourceCulture);
            }
        }
        public static string Edit_Template_Suspension {
            get {
                return ResourceManager.GetString("Edit_Template_Suspension", resourceCulture);
            }
        }
        public static string EM1234TA_Id {
            get {
                return ResourceManager.GetString("EM1234TA_Id", resourceCulture);
            }
        }
        public static string EM5678TB_Id {
            get {
                return ResourceManager.GetString("EM5678TB_Id", resourceCulture);
            }
        }
        public static string Emer_Tone_Cfg {
            get {
                return ResourceManager.GetString("Emer_Tone_Cfg", resourceCulture);
            }
        }
        public static string Emergency_Configuration {
            get {
                return ResourceManager.GetString("Emergency_Configuration", resourceCulture);
            }
        }
        public static string Emergency_Hot_Aux_Mic_ID {
            get {
                return ResourceManager.GetString("Emergency_Hot_Aux_Mic_ID", resourceCulture);
            }
        }
        public static string Emergency_On_ID {
            get {
                return ResourceManager.GetString("Emergency_On_ID", resourceCulture);
            }
        }
        public static string Emergency_Revert {
            get {
                return ResourceManager.GetString("Emergency_Revert", resourceCulture);
            }
        }
        public static string Emergency_Revert_Capable {
            get {
                return ResourceManager.GetString("Emergency_Revert_Capable", resourceCulture);
            }
        }
        public static string Emergency_Wide {
            get {
                return ResourceManager.GetString("Emergency_Wide", resourceCulture);
            }
        }
        public static string Empty_Entries_Not_Allowed_Please_Remove_Before_Continuing {
            get {
                return ResourceManager.GetString("Empty_Entries_Not_Allowed_Please_Remove_Before_Continuing", resourceCulture);
            }
        }
        public static string EMT_Id {
            get {
                return ResourceManager.GetString("EMT_Id", resourceCulture);
            }
        }
        public static string Enable_ARS_Server_IP_Address {
            get {
                return ResourceManager.GetString("Enable_ARS_Server_IP_Address", resourceCulture);
            }
        }
        public static string Enable_Dual_Band_Operation {
            get {
                return ResourceManager.GetString("Enable_Dual_Band_Operation", resourceCulture);
            }
        }
        public static string Enabled_Features {
            get {
                return ResourceManager.GetString("Enabled_Features", resourceCulture);
            }
        }
        public static string Enabled_Id {
            get {
                return ResourceManager.GetString("Enabled_Id", resourceCulture);
            }
        }
        public static string Enabled_in_Used_FLASHcode {
            get {
                return ResourceManager.GetString("Enabled_in_Used_FLASHcode", resourceCulture);
            }
        }
        public static string Encode_Type {
            get {
                return ResourceManager.GetString("Encode_Type", resourceCulture);
            }
        }
        public static string Encrypted_Tactical_Inhibit {
            get {
                return ResourceManager.GetString("Encrypted_Tactical_Inhibit", resourceCulture);
            }
        }
        public static string Encrypted_VPN_Gateway {
            get {
                return ResourceManager.GetString("Encrypted_VPN_Gateway", resourceCulture);
            }
        }
        public static string End_Comparator {
            get {
                return ResourceManager.GetString("End_Comparator", resourceCulture);
            }
        }
        public static string English_Language_ID {
            get {
                return ResourceManager.GetString("English_Language_ID", resourceCulture);
            }
        }
        public static string Enhanced_Data_Operation {
            get {
                return ResourceManager.GetString("Enhanced_Data_Operation", resourceCulture);
            }
        }
        public static string Enhanced_Zone_Bank {
            get {
                return ResourceManager.GetString("Enhanced_Zone_Bank", resourceCulture);
            }
        }
        public static string Enhancement_Level_1 {
            get {
                return ResourceManager.GetString("Enhancement_Level_1", resourceCulture);
            }
        }
        public static string Enhancement_Level_2 {
            get {
                return ResourceManager.GetString("Enhancement_Level_2", resourceCulture);
            }
        }
        public static string Enter_a_Server_Timeout_5_60_seconds {
            get {
                return ResourceManager.GetString("Enter_a_Server_Timeout_5_60_seconds", resourceCulture);
            }
        }
        public static string Enter_Access_Level {
            get {
                return ResourceManager.GetString("Enter_Access_Level", resourceCulture);
            }
        }
        public static string Enter_Owner_System_ID {
            get {
                return ResourceManager.GetString("Enter_Owner_System_ID", resourceCulture);
            }
        }
        public static string Enter_Password {
            get {
                return ResourceManager.GetString("Enter_Password", resourceCulture);
            }
        }
        public static string Enter_Read_Write_Password {
            get {
                return ResourceManager.GetString("Enter_Read_Write_Password", resourceCulture);
            }
        }
        public static string Enter_Serial_Number {
            get {
                return ResourceManager.GetString("Enter_Serial_Number", resourceCulture);
            }
        }
        public static string Enter_The_ARS_Server_IP_Address {
            get {
                return ResourceManager.GetString("Enter_The_ARS_Server_IP_Address", resourceCulture);
            }
        }
        public static string Enter_The_Radio_IP_s_Address {
            get {
                return ResourceManager.GetString("Enter_The_Radio_IP_s_Address", resourceCulture);
            }
        }
        public static string Enter_The_Radios_ID {
            get {
                return ResourceManager.GetString("Enter_The_Radios_ID", resourceCulture);
            }
        }
        public static string Enter_Valid_IP_For_Auto_Registration_Server {
            get {
                return ResourceManager.GetString("Enter_Valid_IP_For_Auto_Registration_Server", resourceCulture);
            }
        }
        public static string Enter_Valid_IP_For_Radio {
            get {
                return ResourceManager.GetString("Enter_Valid_IP_For_Radio", resourceCulture);
            }
        }
        public static string Enter_Valid_Radio_Device_ID {
            get {
                return ResourceManager.GetString("Enter_Valid_Radio_Device_ID", resourceCulture);
            }
        }
        public static string Enter_Valid_Serial_Number {
            get {
                return ResourceManager.GetString("Enter_Valid_Serial_Number", resourceCulture);
            }
        }
        public static string Erasing {
            get {
                return ResourceManager.GetString("Erasing", resourceCulture);
            }
        }
        public static string Error_Creating_Custom_View {
            get {
                return ResourceManager.GetString("Error_Creating_Custom_View", resourceCulture);
            }
        }
        public static string Error_encountered_while_counting_devices {
            get {
                return ResourceManager.GetString("Error_encountered_while_counting_devices", resourceCulture);
            }
        }
        public static string Error_excalmatory_mark {
            get {
                return ResourceManager.GetString("Error_excalmatory_mark", resourceCulture);
            }
        }
        public static string error_Id {
            get {
                return ResourceManager.GetString("error_Id", resourceCulture);
            }
        }
        public static string Error_Information {
            get {
                return ResourceManager.GetString("Error_Information", resourceCulture);
            }
        }
        public static string Error_loading_Custom_View {
            get {
                return ResourceManager.GetString("Error_loading_Custom_View", resourceCulture);
            }
        }
        public static string Error_loading_Custom_View_file_The_codeplug_document_is_not_initalized {
            get {
                return ResourceManager.GetString("Error_loading_Custom_View_file_The_codeplug_document_is_not_initalized", resourceCulture);
            }
        }
        public static string Error_Opening_Custom_View {
            get {
                return ResourceManager.GetString("Error_Opening_Custom_View", resourceCulture);
            }
        }
        public static string Error_Opening_Custom_View_file {
            get {
                return ResourceManager.GetString("Error_Opening_Custom_View_file", resourceCulture);
            }
        }
        public static string Error_Opening_pba_file {
            get {
                return ResourceManager.GetString("Error_Opening_pba_file", resourceCulture);
            }
        }
        public static string Error_saving_Custom_View_file {
            get {
                return ResourceManager.GetString("Error_saving_Custom_View_file", resourceCulture);
            }
        }
        public static string Error_saving_Custom_View_file_must_have_xml_extension {
            get {
                return ResourceManager.GetString("Error_saving_Custom_View_file_must_have_xml_extension", resourceCulture);
            }
        }
        public static string Error_saving_Custom_View_file_should_not_have_Hidden_Attribute {
            get {
                return ResourceManager.GetString("Error_saving_Custom_View_file_should_not_have_Hidden_Attribute", resourceCulture);
            }
        }
        public static string Error_saving_Custom_View_file_should_not_have_Read_only_Attribute {
            get {
                return ResourceManager.GetString("Error_saving_Custom_View_file_should_not_have_Read_only_Attribute", resourceCulture);
            }
        }
        public static string Error_Saving_Langauge_Settings {
            get {
                return ResourceManager.GetString("Error_Saving_Langauge_Settings", resourceCulture);
            }
        }
        public static string Error_Saving_Radio_List_File {
            get {
                return ResourceManager.GetString("Error_Saving_Radio_List_File", resourceCulture);
            }
        }
        public static string Error_saving_Radio_List_File_Is_Hidden {
            get {
                return ResourceManager.GetString("Error_saving_Radio_List_File_Is_Hidden", resourceCulture);
            }
        }
        public static string Error_Saving_Radio_List_File_Is_Read_Only {
            get {
                return ResourceManager.GetString("Error_Saving_Radio_List_File_Is_Read_Only", resourceCulture);
            }
        }
        public static string Error_Saving_Radio_List_File_Must_Have_Xml_Extension {
            get {
                return ResourceManager.GetString("Error_Saving_Radio_List_File_Must_Have_Xml_Extension", resourceCulture);
            }
        }
        public static string Error_Saving_Radio_List_File_Without_Excalmatory {
            get {
                return ResourceManager.GetString("Error_Saving_Radio_List_File_Without_Excalmatory", resourceCulture);
            }
        }
        public static string Error_Saving_The_Log_File {
            get {
                return ResourceManager.GetString("Error_Saving_The_Log_File", resourceCulture);
            }
        }
        public static string Error_Unable_to_remove_destination_Word_document {
            get {
                return ResourceManager.GetString("Error_Unable_to_remove_destination_Word_document", resourceCulture);
            }
        }
        public static string Error_updating_Shuffled_Band_Plan {
            get {
                return ResourceManager.GetString("Error_updating_Shuffled_Band_Plan", resourceCulture);
            }
        }
        public static string Event_Logger_Not_Enabled {
            get {
                return ResourceManager.GetString("Event_Logger_Not_Enabled", resourceCulture);
            }
        }
        public static string Exit_Custom_View_action_describe {
            get {
                return ResourceManager.GetString("Exit_Custom_View_action_describe", resourceCulture);
            }
        }
        public static string Exit_custom_view_mode {
            get {
                return ResourceManager.GetString("Exit_custom_view_mode", resourceCulture);
            }
        }
        public static string Exit_Id {
            get {
                return ResourceManager.GetString("Exit_Id", resourceCulture);
            }
        }
        public static string Exit_ID_UnderScore {
            get {
                return ResourceManager.GetString("Exit_ID_UnderScore", resourceCulture);
            }
        }
        public static string Exit_RibbonPad {
            get {
                return ResourceManager.GetString("Exit_RibbonPad", resourceCulture);
            }
        }
        public static string Exiting_Custom_View_Configuration_Mode {
            get {
                return ResourceManager.GetString("Exiting_Custom_View_Configuration_Mode", resourceCulture);
            }
        }
        public static string Expanded_MDC_ID_Capable {
            get {
                return ResourceManager.GetString("Expanded_MDC_ID_Capable", resourceCulture);
            }
        }
        public static string Expert_View {
            get {
                return ResourceManager.GetString("Expert_View", resourceCulture);
            }
        }
        public static string Expired_iButton {
            get {
                return ResourceManager.GetString("Expired_iButton", resourceCulture);
            }
        }
        public static string Export_Data_File_IO_Error {
            get {
                return ResourceManager.GetString("Export_Data_File_IO_Error", resourceCulture);
            }
        }
        public static string Export_Data_Internal_Error {
            get {
                return ResourceManager.GetString("Export_Data_Internal_Error", resourceCulture);
            }
        }
        public static string Export_Data_Successful {
            get {
                return ResourceManager.GetString("Export_Data_Successful", resourceCulture);
            }
        }
        public static string Export_DVRS {
            get {
                return ResourceManager.GetString("Export_DVRS", resourceCulture);
            }
        }
        public static string Export_DVRS_MSU_Data_Completed {
            get {
                return ResourceManager.GetString("Export_DVRS_MSU_Data_Completed", resourceCulture);
            }
        }
        public static string Export_DVRS_MSU_Data_Failed_DVRS_Disabled {
            get {
                return ResourceManager.GetString("Export_DVRS_MSU_Data_Failed_DVRS_Disabled", resourceCulture);
            }
        }
        public static string Export_DVRS_MSU_Data_Failed_Error_Writing_File {
            get {
                return ResourceManager.GetString("Export_DVRS_MSU_Data_Failed_Error_Writing_File", resourceCulture);
            }
        }
        public static string Export_DVRS_MSU_Data_Failed_Intermediate_File_Corrupted {
            get {
                return ResourceManager.GetString("Export_DVRS_MSU_Data_Failed_Intermediate_File_Corrupted", resourceCulture);
            }
        }
        public static string Export_DVRS_MSU_Data_Failed_The_Codeplug_Contains_Invalid_Fields {
            get {
                return ResourceManager.GetString("Export_DVRS_MSU_Data_Failed_The_Codeplug_Contains_Invalid_Fields", resourceCulture);
            }
        }
        public static string Export_DVRS_MSU_Data_Failed_Unable_To_Calculate_Hash_Code {
            get {
                return ResourceManager.GetString("Export_DVRS_MSU_Data_Failed_Unable_To_Calculate_Hash_Code", resourceCulture);
            }
        }
        public static string Export_DVRS_Xml_File {
            get {
                return ResourceManager.GetString("Export_DVRS_Xml_File", resourceCulture);
            }
        }
        public static string Export_Save_Dialog_Filter_ID {
            get {
                return ResourceManager.GetString("Export_Save_Dialog_Filter_ID", resourceCulture);
            }
        }
        public static string Export_Save_Dialog_Title_ID {
            get {
                return ResourceManager.GetString("Export_Save_Dialog_Title_ID", resourceCulture);
            }
        }
        public static string Export_Suspension {
            get {
                return ResourceManager.GetString("Export_Suspension", resourceCulture);
            }
        }
        public static string Extended_Dispatch_Enable {
            get {
                return ResourceManager.GetString("Extended_Dispatch_Enable", resourceCulture);
            }
        }
        public static string Extended_Feature_Name {
            get {
                return ResourceManager.GetString("Extended_Feature_Name", resourceCulture);
            }
        }
        public static string Extended_Feature_Set {
            get {
                return ResourceManager.GetString("Extended_Feature_Set", resourceCulture);
            }
        }
        public static string Extended_UHF_R1_Capable {
            get {
                return ResourceManager.GetString("Extended_UHF_R1_Capable", resourceCulture);
            }
        }
        public static string External_Mic_Noise_Reduction_Profile {
            get {
                return ResourceManager.GetString("External_Mic_Noise_Reduction_Profile", resourceCulture);
            }
        }
        public static string Extreme_Noise_Reduction {
            get {
                return ResourceManager.GetString("Extreme_Noise_Reduction", resourceCulture);
            }
        }
        public static string F_Id {
            get {
                return ResourceManager.GetString("F_Id", resourceCulture);
            }
        }
        public static string Factory_Order_Number {
            get {
                return ResourceManager.GetString("Factory_Order_Number", resourceCulture);
            }
        }
        public static string Factory_Overrides {
            get {
                return ResourceManager.GetString("Factory_Overrides", resourceCulture);
            }
        }
        public static string FAILED_All_UpperCase_Id {
            get {
                return ResourceManager.GetString("FAILED_All_UpperCase_Id", resourceCulture);
            }
        }
        public static string Failed_Id {
            get {
                return ResourceManager.GetString("Failed_Id", resourceCulture);
            }
        }
        public static string Failed_Input_wav_file_does_not_exist {
            get {
                return ResourceManager.GetString("Failed_Input_wav_file_does_not_exist", resourceCulture);
            }
        }
        public static string Failed_Input_wav_file_error {
            get {
                return ResourceManager.GetString("Failed_Input_wav_file_error", resourceCulture);
            }
        }
        public static string Failed_Radio_Serial_Number_read {
            get {
                return ResourceManager.GetString("Failed_Radio_Serial_Number_read", resourceCulture);
            }
        }
        public static string Failed_to_communicate_with_Devices {
            get {
                return ResourceManager.GetString("Failed_to_communicate_with_Devices", resourceCulture);
            }
        }
        public static string Failed_to_communicate_with_the_radio {
            get {
                return ResourceManager.GetString("Failed_to_communicate_with_the_radio", resourceCulture);
            }
        }
        public static string Failed_to_determine_if_upgrade_is_needed {
            get {
                return ResourceManager.GetString("Failed_to_determine_if_upgrade_is_needed", resourceCulture);
            }
        }
        public static string Failed_To_Launch_Advanced_Keys_Administrator {
            get {
                return ResourceManager.GetString("Failed_To_Launch_Advanced_Keys_Administrator", resourceCulture);
            }
        }
        public static string Failed_To_Launch_ARS_Data_Administrator {
            get {
                return ResourceManager.GetString("Failed_To_Launch_ARS_Data_Administrator", resourceCulture);
            }
        }
        public static string Failed_to_open {
            get {
                return ResourceManager.GetString("Failed_to_open", resourceCulture);
            }
        }
        public static string Failed_to_pack_the_radio_codeplug {
            get {
                return ResourceManager.GetString("Failed_to_pack_the_radio_codeplug", resourceCulture);
            }
        }
        public static string Failed_to_program_the_radio_codeplug {
            get {
                return ResourceManager.GetString("Failed_to_program_the_radio_codeplug", resourceCulture);
            }
        }
        public static string Failed_to_read_the_radio_codeplug {
            get {
                return ResourceManager.GetString("Failed_to_read_the_radio_codeplug", resourceCulture);
            }
        }
        public static string Failed_to_unpack_the_radio_codeplug {
            get {
                return ResourceManager.GetString("Failed_to_unpack_the_radio_codeplug", resourceCulture);
            }
        }
        public static string Failed_Unable_to_generate_output_mva_file {
            get {
                return ResourceManager.GetString("Failed_Unable_to_generate_output_mva_file", resourceCulture);
            }
        }
        public static string Failed_Wav_file_format_needs_to_be {
            get {
                return ResourceManager.GetString("Failed_Wav_file_format_needs_to_be", resourceCulture);
            }
        }
        public static string Failsoft_700_800 {
            get {
                return ResourceManager.GetString("Failsoft_700_800", resourceCulture);
            }
        }
        public static string Failsoft_Id {
            get {
                return ResourceManager.GetString("Failsoft_Id", resourceCulture);
            }
        }
        public static string Failsoft_Rx_Frequency {
            get {
                return ResourceManager.GetString("Failsoft_Rx_Frequency", resourceCulture);
            }
        }
        public static string Failsoft_Tx_Frequency {
            get {
                return ResourceManager.GetString("Failsoft_Tx_Frequency", resourceCulture);
            }
        }
        public static string Failure_due_to_mismatch_of_Codeplug_Used_FLASHcode_and_Radio_FLASHcode {
            get {
                return ResourceManager.GetString("Failure_due_to_mismatch_of_Codeplug_Used_FLASHcode_and_Radio_FLASHcode", resourceCulture);
            }
        }
        public static string Failure_due_to_mismatch_of_Codeplug_Used_FLASHcode_and_Radio_Purchased_FLASHcode {
            get {
                return ResourceManager.GetString("Failure_due_to_mismatch_of_Codeplug_Used_FLASHcode_and_Radio_Purchased_FLASHcode", resourceCulture);
            }
        }
        public static string Failure_when_attempting_opening_connection {
            get {
                return ResourceManager.GetString("Failure_when_attempting_opening_connection", resourceCulture);
            }
        }
        public static string FCC_Conventional_Front_Panel_Programming {
            get {
                return ResourceManager.GetString("FCC_Conventional_Front_Panel_Programming", resourceCulture);
            }
        }
        public static string SOLNEREL_Emergency_Rx_Tx_Tone_Set {
            get {
                return ResourceManager.GetString("SOLNEREL_Emergency_Rx_Tx_Tone_Set", resourceCulture);
            }
        }
        public static string Feature_Colon_Space {
            get {
                return ResourceManager.GetString("Feature_Colon_Space", resourceCulture);
            }
        }
        public static string Feature_Name {
            get {
                return ResourceManager.GetString("Feature_Name", resourceCulture);
            }
        }
        public static string Feature_Name_Error {
            get {
                return ResourceManager.GetString("Feature_Name_Error", resourceCulture);
            }
        }
        public static string Feature_Set {
            get {
                return ResourceManager.GetString("Feature_Set", resourceCulture);
            }
        }
        public static string Features_Id {
            get {
                return ResourceManager.GetString("Features_Id", resourceCulture);
            }
        }
        public static string Features_Id_Template {
            get {
                return ResourceManager.GetString("Features_Id_Template", resourceCulture);
            }
        }
        public static string Features_Id_Templates {
            get {
                return ResourceManager.GetString("Features_Id_Templates", resourceCulture);
            }
        }
        public static string FeatureSet_Id {
            get {
                return ResourceManager.GetString("FeatureSet_Id", resourceCulture);
            }
        }
        public static string Federal_Government_Front_Panel_Programming_Enhancement {
            get {
                return ResourceManager.GetString("Federal_Government_Front_Panel_Programming_Enhancement", resourceCulture);
            }
        }
        public static string FI1234RE_Id {
            get {
                return ResourceManager.GetString("FI1234RE_Id", resourceCulture);
            }
        }
        public static string FI5678RE_Id {
            get {
                return ResourceManager.GetString("FI5678RE_Id", resourceCulture);
            }
        }
        public static string FI9012RE_Id {
            get {
                return ResourceManager.GetString("FI9012RE_Id", resourceCulture);
            }
        }
        public static string Field_Data_Range_Deletion_Warning {
            get {
                return ResourceManager.GetString("Field_Data_Range_Deletion_Warning", resourceCulture);
            }
        }
        public static string Field_Data_Range_Warning {
            get {
                return ResourceManager.GetString("Field_Data_Range_Warning", resourceCulture);
            }
        }
        public static string Field_Information {
            get {
                return ResourceManager.GetString("Field_Information", resourceCulture);
            }
        }
        public static string Field_Name {
            get {
                return ResourceManager.GetString("Field_Name", resourceCulture);
            }
        }
        public static string Field_Name_and_Value {
            get {
                return ResourceManager.GetString("Field_Name_and_Value", resourceCulture);
            }
        }
        public static string Field_reference_is_null {
            get {
                return ResourceManager.GetString("Field_reference_is_null", resourceCulture);
            }
        }
        public static string File_colon {
            get {
                return ResourceManager.GetString("File_colon", resourceCulture);
            }
        }
        public static string File_colon_Cannot_Open_Old_CP_NonEng {
            get {
                return ResourceManager.GetString("File_colon_Cannot_Open_Old_CP_NonEng", resourceCulture);
            }
        }
        public static string File_colon_could_not_be_opened {
            get {
                return ResourceManager.GetString("File_colon_could_not_be_opened", resourceCulture);
            }
        }
        public static string File_Corrupted {
            get {
                return ResourceManager.GetString("File_Corrupted", resourceCulture);
            }
        }
        public static string File_Does_Not_Exist {
            get {
                return ResourceManager.GetString("File_Does_Not_Exist", resourceCulture);
            }
        }
        public static string File_Error {
            get {
                return ResourceManager.GetString("File_Error", resourceCulture);
            }
        }
        public static string File_Id {
            get {
                return ResourceManager.GetString("File_Id", resourceCulture);
            }
        }
        public static string file_Id_lowcase {
            get {
                return ResourceManager.GetString("file_Id_lowcase", resourceCulture);
            }
        }
        public static string File_Id_not_found {
            get {
                return ResourceManager.GetString("File_Id_not_found", resourceCulture);
            }
        }
        public static string File_ID_UnderScore {
            get {
                return ResourceManager.GetString("File_ID_UnderScore", resourceCulture);
            }
        }
        public static string File_Must_Have_A_Xml_Extension {
            get {
                return ResourceManager.GetString("File_Must_Have_A_Xml_Extension", resourceCulture);
            }
        }
        public static string File_not_found {
            get {
                return ResourceManager.GetString("File_not_found", resourceCulture);
            }
        }
        public static string File_Permissions_Error {
            get {
                return ResourceManager.GetString("File_Permissions_Error", resourceCulture);
            }
        }
        public static string File_You_Save_Is_Hidden {
            get {
                return ResourceManager.GetString("File_You_Save_Is_Hidden", resourceCulture);
            }
        }
        public static string File_You_Save_Is_Readonly {
            get {
                return ResourceManager.GetString("File_You_Save_Is_Readonly", resourceCulture);
            }
        }
        public static string FileClone_Expander_Header {
            get {
                return ResourceManager.GetString("FileClone_Expander_Header", resourceCulture);
            }
        }
        public static string FileClone_failed_or_cancelled {
            get {
                return ResourceManager.GetString("FileClone_failed_or_cancelled", resourceCulture);
            }
        }
        public static string FileClone_File_Clone_Enable {
            get {
                return ResourceManager.GetString("FileClone_File_Clone_Enable", resourceCulture);
            }
        }
        public static string FileClone_Invalid_Serial_Number {
            get {
                return ResourceManager.GetString("FileClone_Invalid_Serial_Number", resourceCulture);
            }
        }
        public static string FileClone_Serial_Number {
            get {
                return ResourceManager.GetString("FileClone_Serial_Number", resourceCulture);
            }
        }
        public static string FileClone_Successful {
            get {
                return ResourceManager.GetString("FileClone_Successful", resourceCulture);
            }
        }
        public static string FileName_Id {
            get {
                return ResourceManager.GetString("FileName_Id", resourceCulture);
            }
        }
        public static string Files_Id {
            get {
                return ResourceManager.GetString("Files_Id", resourceCulture);
            }
        }
        public static string Fill_Up_Fill_Down_Report {
            get {
                return ResourceManager.GetString("Fill_Up_Fill_Down_Report", resourceCulture);
            }
        }
        public static string Filter_By {
            get {
                return ResourceManager.GetString("Filter_By", resourceCulture);
            }
        }
    }
}
