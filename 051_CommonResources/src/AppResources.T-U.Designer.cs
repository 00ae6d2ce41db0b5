namespace CommonResources {
    public partial class AppResources {
        
        public static string The_following_orphaned_invisible_invalid_field {
            get {
                return ResourceManager.GetString("The_following_orphaned_invisible_invalid_field", resourceCulture);
            }
        }
        
        public static string The_input_directory_does_not_exist {
            get {
                return ResourceManager.GetString("The_input_directory_does_not_exist", resourceCulture);
            }
        }
        
        public static string The_IP_Address_is_invalid {
            get {
                return ResourceManager.GetString("The_IP_Address_is_invalid", resourceCulture);
            }
        }
        
        public static string The_Model_Number_of_codeplug_is_NullOrEmpty {
            get {
                return ResourceManager.GetString("The_Model_Number_of_codeplug_is_NullOrEmpty", resourceCulture);
            }
        }
        
        public static string The_Model_Number_of_radio_is_NullOrEmpty {
            get {
                return ResourceManager.GetString("The_Model_Number_of_radio_is_NullOrEmpty", resourceCulture);
            }
        }
        
        public static string The_output_directory_does_not_exist {
            get {
                return ResourceManager.GetString("The_output_directory_does_not_exist", resourceCulture);
            }
        }
        
        public static string The_pba_file_selected_is_not_valid {
            get {
                return ResourceManager.GetString("The_pba_file_selected_is_not_valid", resourceCulture);
            }
        }
        
        public static string The_radio_being_read_is_INHIBITED {
            get {
                return ResourceManager.GetString("The_radio_being_read_is_INHIBITED", resourceCulture);
            }
        }
        
        public static string The_radio_being_read_is_KILLED {
            get {
                return ResourceManager.GetString("The_radio_being_read_is_KILLED", resourceCulture);
            }
        }
        
        public static string The_radio_being_written_to_is_INHIBITED {
            get {
                return ResourceManager.GetString("The_radio_being_written_to_is_INHIBITED", resourceCulture);
            }
        }
        
        public static string The_radio_being_written_to_is_KILLED {
            get {
                return ResourceManager.GetString("The_radio_being_written_to_is_KILLED", resourceCulture);
            }
        }
        
        public static string The_radio_is_not_on_the_network {
            get {
                return ResourceManager.GetString("The_radio_is_not_on_the_network", resourceCulture);
            }
        }
        
        public static string The_radio_network_address_could_not_be_determined {
            get {
                return ResourceManager.GetString("The_radio_network_address_could_not_be_determined", resourceCulture);
            }
        }
        
        public static string The_radios_serial_number_and_previously_programmed_radio_IDs {
            get {
                return ResourceManager.GetString("The_radios_serial_number_and_previously_programmed_radio_IDs", resourceCulture);
            }
        }
        
        public static string The_serial_number_has_an_incorrect_format {
            get {
                return ResourceManager.GetString("The_serial_number_has_an_incorrect_format", resourceCulture);
            }
        }
        
        public static string The_Serial_Number_of_codeplug_is_NullOrEmpty {
            get {
                return ResourceManager.GetString("The_Serial_Number_of_codeplug_is_NullOrEmpty", resourceCulture);
            }
        }
        
        public static string The_Serial_Number_of_radio_is_NullOrEmpty {
            get {
                return ResourceManager.GetString("The_Serial_Number_of_radio_is_NullOrEmpty", resourceCulture);
            }
        }
        
        public static string The_source_codeplug_must_use_Advanced_System_Key_only {
            get {
                return ResourceManager.GetString("The_source_codeplug_must_use_Advanced_System_Key_only", resourceCulture);
            }
        }
        
        public static string The_Tutorials_Menu {
            get {
                return ResourceManager.GetString("The_Tutorials_Menu", resourceCulture);
            }
        }
        
        public static string The_Value_Of_The_Owner_Advanced_Key_Type_field_Not_Valid {
            get {
                return ResourceManager.GetString("The_Value_Of_The_Owner_Advanced_Key_Type_field_Not_Valid", resourceCulture);
            }
        }
        
        public static string The_value_of_the_Owner_System_ID_field_in_the_codeplug_is_not_valid {
            get {
                return ResourceManager.GetString("The_value_of_the_Owner_System_ID_field_in_the_codeplug_is_not_valid", resourceCulture);
            }
        }
        
        public static string The_Value_Of_The_Owner_WACN_ID_Field_In_The_Codeplug_Not_Valid {
            get {
                return ResourceManager.GetString("The_Value_Of_The_Owner_WACN_ID_Field_In_The_Codeplug_Not_Valid", resourceCulture);
            }
        }
        
        public static string The_version_current_radio_matches_in_upgrade_file_No_upgrade_needed {
            get {
                return ResourceManager.GetString("The_version_current_radio_matches_in_upgrade_file_No_upgrade_needed", resourceCulture);
            }
        }
        
        public static string The_version_of_software {
            get {
                return ResourceManager.GetString("The_version_of_software", resourceCulture);
            }
        }
        
        public static string The_Windows_Guest_Account {
            get {
                return ResourceManager.GetString("The_Windows_Guest_Account", resourceCulture);
            }
        }
        
        public static string Themes_ID {
            get {
                return ResourceManager.GetString("Themes_ID", resourceCulture);
            }
        }
        
        public static string Themes_Selection {
            get {
                return ResourceManager.GetString("Themes_Selection", resourceCulture);
            }
        }
        
        public static string There_are_no_upgrades_left_on_the_FLASHkey {
            get {
                return ResourceManager.GetString("There_are_no_upgrades_left_on_the_FLASHkey", resourceCulture);
            }
        }
        
        public static string There_was_a_problem_loading_the_ARS_XML_file {
            get {
                return ResourceManager.GetString("There_was_a_problem_loading_the_ARS_XML_file", resourceCulture);
            }
        }
        
        public static string There_was_a_problem_with_reading_the_Diffy_Helman_Key_file_valid {
            get {
                return ResourceManager.GetString("There_was_a_problem_with_reading_the_Diffy_Helman_Key_file_valid", resourceCulture);
            }
        }
        
        public static string There_was_a_problem_with_reading_the_Diffy_Helman_Key_files_installed {
            get {
                return ResourceManager.GetString("There_was_a_problem_with_reading_the_Diffy_Helman_Key_files_installed", resourceCulture);
            }
        }
        
        public static string There_was_problem_loading_ARS_XML_file {
            get {
                return ResourceManager.GetString("There_was_problem_loading_ARS_XML_file", resourceCulture);
            }
        }
        
        public static string Third_Party_Data_Modem_Tethering {
            get {
                return ResourceManager.GetString("Third_Party_Data_Modem_Tethering", resourceCulture);
            }
        }
        
        public static string This_function_can_only_be_accessed {
            get {
                return ResourceManager.GetString("This_function_can_only_be_accessed", resourceCulture);
            }
        }
        
        public static string This_is_a_test {
            get {
                return ResourceManager.GetString("This_is_a_test", resourceCulture);
            }
        }
        
        public static string This_Product_Is_Licensed {
            get {
                return ResourceManager.GetString("This_Product_Is_Licensed", resourceCulture);
            }
        }
        
        public static string This_product_is_licensed_to {
            get {
                return ResourceManager.GetString("This_product_is_licensed_to", resourceCulture);
            }
        }
        
        public static string This_product_is_licensed_to_Pritatro {
            get {
                return ResourceManager.GetString("This_product_is_licensed_to_Pritatro", resourceCulture);
            }
        }
        
        public static string This_User_is_not_an_Administrator {
            get {
                return ResourceManager.GetString("This_User_is_not_an_Administrator", resourceCulture);
            }
        }
        
        public static string This_utility_will_calculate {
            get {
                return ResourceManager.GetString("This_utility_will_calculate", resourceCulture);
            }
        }
        
        public static string This_utility_will_convert {
            get {
                return ResourceManager.GetString("This_utility_will_convert", resourceCulture);
            }
        }
        
        public static string This_utility_will_download {
            get {
                return ResourceManager.GetString("This_utility_will_download", resourceCulture);
            }
        }
        
        public static string This_Utility_Will_Facilitate_Setting_Up_POP25_Batch_Program_Schedules {
            get {
                return ResourceManager.GetString("This_Utility_Will_Facilitate_Setting_Up_POP25_Batch_Program_Schedules", resourceCulture);
            }
        }
        
        public static string This_Utility_Will_Facilitate_The_Creation_List_Radios_For_POP25 {
            get {
                return ResourceManager.GetString("This_Utility_Will_Facilitate_The_Creation_List_Radios_For_POP25", resourceCulture);
            }
        }
        
        public static string Three_Position_Toggle {
            get {
                return ResourceManager.GetString("Three_Position_Toggle", resourceCulture);
            }
        }
        
        public static string Time_Elapsed {
            get {
                return ResourceManager.GetString("Time_Elapsed", resourceCulture);
            }
        }
        
        public static string Time_Out_Timer {
            get {
                return ResourceManager.GetString("Time_Out_Timer", resourceCulture);
            }
        }
        
        public static string Tip_of_the_Day {
            get {
                return ResourceManager.GetString("Tip_of_the_Day", resourceCulture);
            }
        }
        
        public static string TipsOfTheDay_0 {
            get {
                return ResourceManager.GetString("TipsOfTheDay_0", resourceCulture);
            }
        }
        
        public static string TipsOfTheDay_1 {
            get {
                return ResourceManager.GetString("TipsOfTheDay_1", resourceCulture);
            }
        }
        
        public static string TipsOfTheDay_2 {
            get {
                return ResourceManager.GetString("TipsOfTheDay_2", resourceCulture);
            }
        }
        
        public static string TipsOfTheDay_3 {
            get {
                return ResourceManager.GetString("TipsOfTheDay_3", resourceCulture);
            }
        }
        
        public static string TipsOfTheDay_4 {
            get {
                return ResourceManager.GetString("TipsOfTheDay_4", resourceCulture);
            }
        }
        
        public static string TipsOfTheDay_5 {
            get {
                return ResourceManager.GetString("TipsOfTheDay_5", resourceCulture);
            }
        }
        
        public static string TipsOfTheDay_6 {
            get {
                return ResourceManager.GetString("TipsOfTheDay_6", resourceCulture);
            }
        }
        
        public static string TipsOfTheDay_7 {
            get {
                return ResourceManager.GetString("TipsOfTheDay_7", resourceCulture);
            }
        }
        
        public static string TipsOfTheDay_8 {
            get {
                return ResourceManager.GetString("TipsOfTheDay_8", resourceCulture);
            }
        }
        
        public static string To_manually_change_radio_IDs_use_the_Clone_Radio_feature {
            get {
                return ResourceManager.GetString("To_manually_change_radio_IDs_use_the_Clone_Radio_feature", resourceCulture);
            }
        }
        
        public static string To_update_radio_language_please_write_via_USB {
            get {
                return ResourceManager.GetString("To_update_radio_language_please_write_via_USB", resourceCulture);
            }
        }
        
        public static string Tone_A_Freq {
            get {
                return ResourceManager.GetString("Tone_A_Freq", resourceCulture);
            }
        }
        
        public static string Tone_B_Freq {
            get {
                return ResourceManager.GetString("Tone_B_Freq", resourceCulture);
            }
        }
        
        public static string Tools_ID {
            get {
                return ResourceManager.GetString("Tools_ID", resourceCulture);
            }
        }
        
        public static string Top_Center {
            get {
                return ResourceManager.GetString("Top_Center", resourceCulture);
            }
        }
        
        public static string Trk_Sys_ID {
            get {
                return ResourceManager.GetString("Trk_Sys_ID", resourceCulture);
            }
        }
        
        public static string Trk_Sys_Name {
            get {
                return ResourceManager.GetString("Trk_Sys_Name", resourceCulture);
            }
        }
        
        public static string Trk_Sys_Unit_ID_Increment {
            get {
                return ResourceManager.GetString("Trk_Sys_Unit_ID_Increment", resourceCulture);
            }
        }
        
        public static string TrkStatus_ID {
            get {
                return ResourceManager.GetString("TrkStatus_ID", resourceCulture);
            }
        }
        
        public static string Trunk_A25 {
            get {
                return ResourceManager.GetString("Trunk_A25", resourceCulture);
            }
        }
        
        public static string Trunk_T2 {
            get {
                return ResourceManager.GetString("Trunk_T2", resourceCulture);
            }
        }
        
        public static string Trunked_Radio_Trace_Remote_Monitor {
            get {
                return ResourceManager.GetString("Trunked_Radio_Trace_Remote_Monitor", resourceCulture);
            }
        }
        
        public static string Trunking_800_MHz_Control_Channels_Table {
            get {
                return ResourceManager.GetString("Trunking_800_MHz_Control_Channels_Table", resourceCulture);
            }
        }
        
        public static string Trunking_Available_Menu_Items {
            get {
                return ResourceManager.GetString("Trunking_Available_Menu_Items", resourceCulture);
            }
        }
        
        public static string TRUNKING_CALL_HOT_LISTS {
            get {
                return ResourceManager.GetString("TRUNKING_CALL_HOT_LISTS", resourceCulture);
            }
        }
        
        public static string Trunking_colon {
            get {
                return ResourceManager.GetString("Trunking_colon", resourceCulture);
            }
        }
        
        public static string Trunking_colon_space {
            get {
                return ResourceManager.GetString("Trunking_colon_space", resourceCulture);
            }
        }
        
        public static string Trunking_Configuration {
            get {
                return ResourceManager.GetString("Trunking_Configuration", resourceCulture);
            }
        }
        
        public static string Trunking_Emergency_Profiles {
            get {
                return ResourceManager.GetString("Trunking_Emergency_Profiles", resourceCulture);
            }
        }
        
        public static string Trunking_ID {
            get {
                return ResourceManager.GetString("Trunking_ID", resourceCulture);
            }
        }
        
        public static string Trunking_Index_Colon_Space {
            get {
                return ResourceManager.GetString("Trunking_Index_Colon_Space", resourceCulture);
            }
        }
        
        public static string Trunking_OBT_MHz_Control_Channels_Table1 {
            get {
                return ResourceManager.GetString("Trunking_OBT_MHz_Control_Channels_Table1", resourceCulture);
            }
        }
        
        public static string Trunking_Personality {
            get {
                return ResourceManager.GetString("Trunking_Personality", resourceCulture);
            }
        }
        
        public static string Trunking_Personality_Subfleet_Table {
            get {
                return ResourceManager.GetString("Trunking_Personality_Subfleet_Table", resourceCulture);
            }
        }
        
        public static string Trunking_Selected_Menu_Items {
            get {
                return ResourceManager.GetString("Trunking_Selected_Menu_Items", resourceCulture);
            }
        }
        
        public static string Trunking_Sys_ID_List {
            get {
                return ResourceManager.GetString("Trunking_Sys_ID_List", resourceCulture);
            }
        }
        
        public static string Trunking_Sys_ID_List_Status {
            get {
                return ResourceManager.GetString("Trunking_Sys_ID_List_Status", resourceCulture);
            }
        }
        
        public static string Trunking_System {
            get {
                return ResourceManager.GetString("Trunking_System", resourceCulture);
            }
        }
        
        public static string Trunking_System_Information {
            get {
                return ResourceManager.GetString("Trunking_System_Information", resourceCulture);
            }
        }
        
        public static string Trunking_Wide {
            get {
                return ResourceManager.GetString("Trunking_Wide", resourceCulture);
            }
        }
        
        public static string Tuner_Version {
            get {
                return ResourceManager.GetString("Tuner_Version", resourceCulture);
            }
        }
        
        public static string Tutorial_ID {
            get {
                return ResourceManager.GetString("Tutorial_ID", resourceCulture);
            }
        }
        
        public static string Tutorials_ID {
            get {
                return ResourceManager.GetString("Tutorials_ID", resourceCulture);
            }
        }
        
        public static string Tutorials_on_Basic_CPS_Features {
            get {
                return ResourceManager.GetString("Tutorials_on_Basic_CPS_Features", resourceCulture);
            }
        }
        
        public static string Two_Position_Concentric {
            get {
                return ResourceManager.GetString("Two_Position_Concentric", resourceCulture);
            }
        }
        
        public static string Tx_Frequency {
            get {
                return ResourceManager.GetString("Tx_Frequency", resourceCulture);
            }
        }
        
        public static string Tx_Inhibit_Off {
            get {
                return ResourceManager.GetString("Tx_Inhibit_Off", resourceCulture);
            }
        }
        
        public static string Tx_Inhibit_On {
            get {
                return ResourceManager.GetString("Tx_Inhibit_On", resourceCulture);
            }
        }
        
        public static string Tx_Mode {
            get {
                return ResourceManager.GetString("Tx_Mode", resourceCulture);
            }
        }
        
        public static string Type_ID {
            get {
                return ResourceManager.GetString("Type_ID", resourceCulture);
            }
        }
        
        public static string Type_II {
            get {
                return ResourceManager.GetString("Type_II", resourceCulture);
            }
        }
        
        public static string Type_II_Channel_Setup {
            get {
                return ResourceManager.GetString("Type_II_Channel_Setup", resourceCulture);
            }
        }
        
        public static string Type_II_Trunking_Hot_List {
            get {
                return ResourceManager.GetString("Type_II_Trunking_Hot_List", resourceCulture);
            }
        }
        
        public static string Type_II_Trunking_Hot_List_Table_View {
            get {
                return ResourceManager.GetString("Type_II_Trunking_Hot_List_Table_View", resourceCulture);
            }
        }
        
        public static string Type_II_Trunking_ID {
            get {
                return ResourceManager.GetString("Type_II_Trunking_ID", resourceCulture);
            }
        }
        
        public static string Type_II_Trunking_ID_List {
            get {
                return ResourceManager.GetString("Type_II_Trunking_ID_List", resourceCulture);
            }
        }
        
        public static string Type_II_Trunking_IDs {
            get {
                return ResourceManager.GetString("Type_II_Trunking_IDs", resourceCulture);
            }
        }
        
        public static string UCL_Editable {
            get {
                return ResourceManager.GetString("UCL_Editable", resourceCulture);
            }
        }
        
        public static string UCL_Max_Reached {
            get {
                return ResourceManager.GetString("UCL_Max_Reached", resourceCulture);
            }
        }
        
        public static string UclContactPage_HelpText_RAS_WACN_ID {
            get {
                return ResourceManager.GetString("UclContactPage_HelpText_RAS_WACN_ID", resourceCulture);
            }
        }
        
        public static string UclHot_List_Alias {
            get {
                return ResourceManager.GetString("UclHot_List_Alias", resourceCulture);
            }
        }
        
        public static string UHF_R1_HP_Primary_Band {
            get {
                return ResourceManager.GetString("UHF_R1_HP_Primary_Band", resourceCulture);
            }
        }
        
        public static string UHF_R1_HP_Secondary_Band {
            get {
                return ResourceManager.GetString("UHF_R1_HP_Secondary_Band", resourceCulture);
            }
        }
        
        public static string UHF_R1_MP_Primary_Band {
            get {
                return ResourceManager.GetString("UHF_R1_MP_Primary_Band", resourceCulture);
            }
        }
        
        public static string UHF_R1_MP_Secondary_Band {
            get {
                return ResourceManager.GetString("UHF_R1_MP_Secondary_Band", resourceCulture);
            }
        }
        
        public static string UHF_R2_MP_Primary_Band {
            get {
                return ResourceManager.GetString("UHF_R2_MP_Primary_Band", resourceCulture);
            }
        }
        
        public static string UHF_R2_MP_Secondary_Band {
            get {
                return ResourceManager.GetString("UHF_R2_MP_Secondary_Band", resourceCulture);
            }
        }
        
        public static string UHF_Range_1 {
            get {
                return ResourceManager.GetString("UHF_Range_1", resourceCulture);
            }
        }
        
        public static string UHF_Range_1_Primary_Band {
            get {
                return ResourceManager.GetString("UHF_Range_1_Primary_Band", resourceCulture);
            }
        }
        
        public static string UHF_Range_1_Secondary_Band {
            get {
                return ResourceManager.GetString("UHF_Range_1_Secondary_Band", resourceCulture);
            }
        }
        
        public static string UHF_Range_2 {
            get {
                return ResourceManager.GetString("UHF_Range_2", resourceCulture);
            }
        }
        
        public static string UHF_Range_2_Primary_Band {
            get {
                return ResourceManager.GetString("UHF_Range_2_Primary_Band", resourceCulture);
            }
        }
        
        public static string UHF_Range_2_Secondary_Band {
            get {
                return ResourceManager.GetString("UHF_Range_2_Secondary_Band", resourceCulture);
            }
        }
        
        public static string ULP_Compatibility_Error_For_Clone_Write_Radio {
            get {
                return ResourceManager.GetString("ULP_Compatibility_Error_For_Clone_Write_Radio", resourceCulture);
            }
        }
        
        public static string Ultra_Low_Power_Capable {
            get {
                return ResourceManager.GetString("Ultra_Low_Power_Capable", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_because_the_number_of_records_feature {
            get {
                return ResourceManager.GetString("Unable_to_clone_because_the_number_of_records_feature", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_because_the_number_of_records_feature_in_target {
            get {
                return ResourceManager.GetString("Unable_to_clone_because_the_number_of_records_feature_in_target", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_due_to_G857_incompatibility {
            get {
                return ResourceManager.GetString("Unable_to_clone_due_to_G857_incompatibility", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_due_to_the_incompatibility {
            get {
                return ResourceManager.GetString("Unable_to_clone_due_to_the_incompatibility", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_due_to_the_incompatibility_between_source_and_models {
            get {
                return ResourceManager.GetString("Unable_to_clone_due_to_the_incompatibility_between_source_and_models", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_from_a_model_3_5 {
            get {
                return ResourceManager.GetString("Unable_to_clone_from_a_model_3_5", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_from_a_Motorcycle_radio {
            get {
                return ResourceManager.GetString("Unable_to_clone_from_a_Motorcycle_radio", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_from_a_trunking {
            get {
                return ResourceManager.GetString("Unable_to_clone_from_a_trunking", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_from_a_Trunking_SmartZone {
            get {
                return ResourceManager.GetString("Unable_to_clone_from_a_Trunking_SmartZone", resourceCulture);
            }
        }
        
        public static string Unable_To_Clone_From_APX6000_To_APX6000XE_And_Viceversa {
            get {
                return ResourceManager.GetString("Unable_To_Clone_From_APX6000_To_APX6000XE_And_Viceversa", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_from_non_APX_Lite_model_to_APX_Lite_model {
            get {
                return ResourceManager.GetString("Unable_to_clone_from_non_APX_Lite_model_to_APX_Lite_model", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_source_has_36009600_trunking_target_single_trunking {
            get {
                return ResourceManager.GetString("Unable_to_clone_source_has_36009600_trunking_target_single_trunking", resourceCulture);
            }
        }
        
        public static string Unable_to_clone_to_a_12_5 {
            get {
                return ResourceManager.GetString("Unable_to_clone_to_a_12_5", resourceCulture);
            }
        }
        
        public static string Unable_to_convert_0_to_Srecord {
            get {
                return ResourceManager.GetString("Unable_to_convert_0_to_Srecord", resourceCulture);
            }
        }
        
        public static string Unable_to_convert_pbt_to_srecord {
            get {
                return ResourceManager.GetString("Unable_to_convert_pbt_to_srecord", resourceCulture);
            }
        }
        
        public static string Unable_to_determine_this_Users_role {
            get {
                return ResourceManager.GetString("Unable_to_determine_this_Users_role", resourceCulture);
            }
        }
        
        public static string Unable_to_find_a_valid_flashkey {
            get {
                return ResourceManager.GetString("Unable_to_find_a_valid_flashkey", resourceCulture);
            }
        }
        
        public static string Unable_to_find_a_valid_FLASHkey_for_this_radio {
            get {
                return ResourceManager.GetString("Unable_to_find_a_valid_FLASHkey_for_this_radio", resourceCulture);
            }
        }
        
        public static string Unable_to_Flash_radio_Need_Latest_CPS {
            get {
                return ResourceManager.GetString("Unable_to_Flash_radio_Need_Latest_CPS", resourceCulture);
            }
        }
        
        public static string Unable_to_flash_radio_Requires_CPS_version {
            get {
                return ResourceManager.GetString("Unable_to_flash_radio_Requires_CPS_version", resourceCulture);
            }
        }
        
        public static string Unable_to_get_valid_Flashkey_Id {
            get {
                return ResourceManager.GetString("Unable_to_get_valid_Flashkey_Id", resourceCulture);
            }
        }
        
        public static string Unable_to_pack_codeplug_image {
            get {
                return ResourceManager.GetString("Unable_to_pack_codeplug_image", resourceCulture);
            }
        }
        
        public static string Unable_to_pack_codeplug_image_bbf {
            get {
                return ResourceManager.GetString("Unable_to_pack_codeplug_image_bbf", resourceCulture);
            }
        }
        
        public static string Unable_to_preprend_S0_line_to_srec_file_for_0_partition {
            get {
                return ResourceManager.GetString("Unable_to_preprend_S0_line_to_srec_file_for_0_partition", resourceCulture);
            }
        }
        
        public static string Unable_to_read_file {
            get {
                return ResourceManager.GetString("Unable_to_read_file", resourceCulture);
            }
        }
        
        public static string Unable_to_read_radio {
            get {
                return ResourceManager.GetString("Unable_to_read_radio", resourceCulture);
            }
        }
        
        public static string Unable_to_read_radio_codeplug_parameters {
            get {
                return ResourceManager.GetString("Unable_to_read_radio_codeplug_parameters", resourceCulture);
            }
        }
        
        public static string Unable_to_read_radio_configuration {
            get {
                return ResourceManager.GetString("Unable_to_read_radio_configuration", resourceCulture);
            }
        }
        
        public static string Unable_to_read_Radio_Parameters {
            get {
                return ResourceManager.GetString("Unable_to_read_Radio_Parameters", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_as_BBF_Permission_denied {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_as_BBF_Permission_denied", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_as_PBT_Invalid_codeplug_image {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_as_PBT_Invalid_codeplug_image", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_as_PBT_Invalid_Filename {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_as_PBT_Invalid_Filename", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_as_PBT_Permission_denied {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_as_PBT_Permission_denied", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_as_Srecord_codeplug_image {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_as_Srecord_codeplug_image", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_as_Srecord_Invalid_Filename {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_as_Srecord_Invalid_Filename", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_as_Srecord_Permission_denied {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_as_Srecord_Permission_denied", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_Invalid_codeplug_image {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_Invalid_codeplug_image", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_Invalid_Filename {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_Invalid_Filename", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_Invalid_or_empty_Codeplug_version {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_Invalid_or_empty_Codeplug_version", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Codeplug_Permission_denied {
            get {
                return ResourceManager.GetString("Unable_to_save_Codeplug_Permission_denied", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Partition_as_PBT {
            get {
                return ResourceManager.GetString("Unable_to_save_Partition_as_PBT", resourceCulture);
            }
        }
        
        public static string Unable_to_save_Partition_as_Srecord {
            get {
                return ResourceManager.GetString("Unable_to_save_Partition_as_Srecord", resourceCulture);
            }
        }
        
        public static string Unable_to_Save_Record_ID {
            get {
                return ResourceManager.GetString("Unable_to_Save_Record_ID", resourceCulture);
            }
        }
        
        public static string Unable_To_Set_Theme {
            get {
                return ResourceManager.GetString("Unable_To_Set_Theme", resourceCulture);
            }
        }
        
        public static string Unable_to_start_APX_CPS_Critical_file_missing {
            get {
                return ResourceManager.GetString("Unable_to_start_APX_CPS_Critical_file_missing", resourceCulture);
            }
        }
        
        public static string Unable_to_start_APX_DEPOT_Critical_file_missing {
            get {
                return ResourceManager.GetString("Unable_to_start_APX_DEPOT_Critical_file_missing", resourceCulture);
            }
        }
        
        public static string Unable_to_start_APX_LABTOOL_Critical_file_missing {
            get {
                return ResourceManager.GetString("Unable_to_start_APX_LABTOOL_Critical_file_missing", resourceCulture);
            }
        }
        
        public static string Unable_to_start_flash_sequence {
            get {
                return ResourceManager.GetString("Unable_to_start_flash_sequence", resourceCulture);
            }
        }
        
        public static string Unable_to_start_the_APX_CPS {
            get {
                return ResourceManager.GetString("Unable_to_start_the_APX_CPS", resourceCulture);
            }
        }
        
        public static string Unable_to_start_the_APX_DEPOT {
            get {
                return ResourceManager.GetString("Unable_to_start_the_APX_DEPOT", resourceCulture);
            }
        }
        
        public static string Unable_to_start_the_APX_LABTOOL {
            get {
                return ResourceManager.GetString("Unable_to_start_the_APX_LABTOOL", resourceCulture);
            }
        }
        
        public static string Unable_to_unpack_codeplug_image {
            get {
                return ResourceManager.GetString("Unable_to_unpack_codeplug_image", resourceCulture);
            }
        }
        
        public static string Unable_to_validate_upgrade_file {
            get {
                return ResourceManager.GetString("Unable_to_validate_upgrade_file", resourceCulture);
            }
        }
        
        public static string Unassigned_ID {
            get {
                return ResourceManager.GetString("Unassigned_ID", resourceCulture);
            }
        }
        
        public static string Unassigned_Unassigned {
            get {
                return ResourceManager.GetString("Unassigned_Unassigned", resourceCulture);
            }
        }
        
        public static string Unassigned_Unassigned_Individual {
            get {
                return ResourceManager.GetString("Unassigned_Unassigned_Individual", resourceCulture);
            }
        }
        
        public static string Unassigned_Unassigned_Unassigned {
            get {
                return ResourceManager.GetString("Unassigned_Unassigned_Unassigned", resourceCulture);
            }
        }
        
        public static string Unauthorized_Reproduction {
            get {
                return ResourceManager.GetString("Unauthorized_Reproduction", resourceCulture);
            }
        }
        
        public static string Unauthorized_reproduction_or_distribution_of_this_program {
            get {
                return ResourceManager.GetString("Unauthorized_reproduction_or_distribution_of_this_program", resourceCulture);
            }
        }
        
        public static string Undo_Id {
            get {
                return ResourceManager.GetString("Undo_Id", resourceCulture);
            }
        }
        
        public static string Undo_Redo {
            get {
                return ResourceManager.GetString("Undo_Redo", resourceCulture);
            }
        }
        
        public static string Unexpected_error_Operation_cannot_be_undone {
            get {
                return ResourceManager.GetString("Unexpected_error_Operation_cannot_be_undone", resourceCulture);
            }
        }
    }
}
