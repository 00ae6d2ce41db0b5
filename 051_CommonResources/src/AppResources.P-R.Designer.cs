namespace CommonResources {
    public partial class AppResources {
        
        public static string Permission_Denied_Write_Without_ASK {
            get {
                return ResourceManager.GetString("Permission_Denied_Write_Without_ASK", resourceCulture);
            }
        }
        
        public static string Permissions_Id {
            get {
                return ResourceManager.GetString("Permissions_Id", resourceCulture);
            }
        }
        
        public static string Personnel_Accountability_Software {
            get {
                return ResourceManager.GetString("Personnel_Accountability_Software", resourceCulture);
            }
        }
        
        public static string Phone_Call_Hot_List {
            get {
                return ResourceManager.GetString("Phone_Call_Hot_List", resourceCulture);
            }
        }
        
        public static string Phone_Hot_List {
            get {
                return ResourceManager.GetString("Phone_Hot_List", resourceCulture);
            }
        }
        
        public static string Phone_Number {
            get {
                return ResourceManager.GetString("Phone_Number", resourceCulture);
            }
        }
        
        public static string Phone_Number_Editable {
            get {
                return ResourceManager.GetString("Phone_Number_Editable", resourceCulture);
            }
        }
        
        public static string Phone_Number_Hot_List {
            get {
                return ResourceManager.GetString("Phone_Number_Hot_List", resourceCulture);
            }
        }
        
        public static string Phone_Number_List {
            get {
                return ResourceManager.GetString("Phone_Number_List", resourceCulture);
            }
        }
        
        public static string Phone_Numbers {
            get {
                return ResourceManager.GetString("Phone_Numbers", resourceCulture);
            }
        }
        
        public static string Phone_Wide {
            get {
                return ResourceManager.GetString("Phone_Wide", resourceCulture);
            }
        }
        
        public static string Place_Holder {
            get {
                return ResourceManager.GetString("Place_Holder", resourceCulture);
            }
        }
        
        public static string Place_Holder_1 {
            get {
                return ResourceManager.GetString("Place_Holder_1", resourceCulture);
            }
        }
        
        public static string PlaceHolder_Id {
            get {
                return ResourceManager.GetString("PlaceHolder_Id", resourceCulture);
            }
        }
        
        public static string Please_attach_and_load_the_hardware_Key_to_proceed_with_Otap_Read_Write {
            get {
                return ResourceManager.GetString("Please_attach_and_load_the_hardware_Key_to_proceed_with_Otap_Read_Write", resourceCulture);
            }
        }
        
        public static string Please_Enter_A_Valid_IP_Address {
            get {
                return ResourceManager.GetString("Please_Enter_A_Valid_IP_Address", resourceCulture);
            }
        }
        
        public static string Please_enter_a_valid_password {
            get {
                return ResourceManager.GetString("Please_enter_a_valid_password", resourceCulture);
            }
        }
        
        public static string Please_Enter_A_Valid_Radio_ID {
            get {
                return ResourceManager.GetString("Please_Enter_A_Valid_Radio_ID", resourceCulture);
            }
        }
        
        public static string Please_Enter_Current_Password {
            get {
                return ResourceManager.GetString("Please_Enter_Current_Password", resourceCulture);
            }
        }
        
        public static string Please_Enter_Password_For_Codeplug {
            get {
                return ResourceManager.GetString("Please_Enter_Password_For_Codeplug", resourceCulture);
            }
        }
        
        public static string Please_enter_password_for_codeplug_you_are_attempting_to_read {
            get {
                return ResourceManager.GetString("Please_enter_password_for_codeplug_you_are_attempting_to_read", resourceCulture);
            }
        }
        
        public static string Please_enter_password_for_radio_to_which_you_are_writing {
            get {
                return ResourceManager.GetString("Please_enter_password_for_radio_to_which_you_are_writing", resourceCulture);
            }
        }
        
        public static string Please_Initialize_The_Password {
            get {
                return ResourceManager.GetString("Please_Initialize_The_Password", resourceCulture);
            }
        }
        
        public static string Please_perform_write_via_USB_to_correct_issue {
            get {
                return ResourceManager.GetString("Please_perform_write_via_USB_to_correct_issue", resourceCulture);
            }
        }
        
        public static string Please_perform_write_via_USB_to_receive_update {
            get {
                return ResourceManager.GetString("Please_perform_write_via_USB_to_receive_update", resourceCulture);
            }
        }
        
        public static string Please_Read_CBI_initialized_radio_first {
            get {
                return ResourceManager.GetString("Please_Read_CBI_initialized_radio_first", resourceCulture);
            }
        }
        
        public static string Please_Select_A_Radio_List_Location {
            get {
                return ResourceManager.GetString("Please_Select_A_Radio_List_Location", resourceCulture);
            }
        }
        
        public static string Please_Select_A_Radio_To_Deleted {
            get {
                return ResourceManager.GetString("Please_Select_A_Radio_To_Deleted", resourceCulture);
            }
        }
        
        public static string Please_Select_A_Time_To_Start_Batch_Programming {
            get {
                return ResourceManager.GetString("Please_Select_A_Time_To_Start_Batch_Programming", resourceCulture);
            }
        }
        
        public static string Please_Select_A_Valid_Aliases_List_CSV_file {
            get {
                return ResourceManager.GetString("Please_Select_A_Valid_Aliases_List_CSV_file", resourceCulture);
            }
        }
        
        public static string Please_Select_A_Valid_Radio_List_XML_file {
            get {
                return ResourceManager.GetString("Please_Select_A_Valid_Radio_List_XML_file", resourceCulture);
            }
        }
        
        public static string Please_Select_A_Valid_XML_File {
            get {
                return ResourceManager.GetString("Please_Select_A_Valid_XML_File", resourceCulture);
            }
        }
        
        public static string Please_Select_A_Valid_Xml_File_Or_Click_Save_As {
            get {
                return ResourceManager.GetString("Please_Select_A_Valid_Xml_File_Or_Click_Save_As", resourceCulture);
            }
        }
        
        public static string Please_Select_Radio_List_Location {
            get {
                return ResourceManager.GetString("Please_Select_Radio_List_Location", resourceCulture);
            }
        }
        
        public static string Please_Select_Voice_File_Download_Location {
            get {
                return ResourceManager.GetString("Please_Select_Voice_File_Download_Location", resourceCulture);
            }
        }
        
        public static string PO1234LI_Id {
            get {
                return ResourceManager.GetString("PO1234LI_Id", resourceCulture);
            }
        }
        
        public static string PO4567LI_Id {
            get {
                return ResourceManager.GetString("PO4567LI_Id", resourceCulture);
            }
        }
        
        public static string PO8901LI_Id {
            get {
                return ResourceManager.GetString("PO8901LI_Id", resourceCulture);
            }
        }
        
        public static string Police_Id {
            get {
                return ResourceManager.GetString("Police_Id", resourceCulture);
            }
        }
        
        public static string POP25_Access_Radio {
            get {
                return ResourceManager.GetString("POP25_Access_Radio", resourceCulture);
            }
        }
        
        public static string POP25_Batch_Programming {
            get {
                return ResourceManager.GetString("POP25_Batch_Programming", resourceCulture);
            }
        }
        
        public static string POP25_Batch_Programming_Progress {
            get {
                return ResourceManager.GetString("POP25_Batch_Programming_Progress", resourceCulture);
            }
        }
        
        public static string POP25_Batch_Programming_Radio_List {
            get {
                return ResourceManager.GetString("POP25_Batch_Programming_Radio_List", resourceCulture);
            }
        }
        
        public static string POP25_Batch_Programming_Results {
            get {
                return ResourceManager.GetString("POP25_Batch_Programming_Results", resourceCulture);
            }
        }
        
        public static string POP25_Batch_Programming_Scheduler {
            get {
                return ResourceManager.GetString("POP25_Batch_Programming_Scheduler", resourceCulture);
            }
        }
        
        public static string POP25_Enable {
            get {
                return ResourceManager.GetString("POP25_Enable", resourceCulture);
            }
        }
        
        public static string POP25_Id {
            get {
                return ResourceManager.GetString("POP25_Id", resourceCulture);
            }
        }
        
        public static string POP25_Operation_Aborted {
            get {
                return ResourceManager.GetString("POP25_Operation_Aborted", resourceCulture);
            }
        }
        
        public static string POP25_operation_was_aborted {
            get {
                return ResourceManager.GetString("POP25_operation_was_aborted", resourceCulture);
            }
        }
        
        public static string POP25_Programming_Parameters {
            get {
                return ResourceManager.GetString("POP25_Programming_Parameters", resourceCulture);
            }
        }
        
        public static string POP25_Programming_Window {
            get {
                return ResourceManager.GetString("POP25_Programming_Window", resourceCulture);
            }
        }
        
        public static string Pops_Up_Cps_Option_Window_Tip {
            get {
                return ResourceManager.GetString("Pops_Up_Cps_Option_Window_Tip", resourceCulture);
            }
        }
        
        public static string Pops_Up_Query_Set_Window_Tip {
            get {
                return ResourceManager.GetString("Pops_Up_Query_Set_Window_Tip", resourceCulture);
            }
        }
        
        public static string Pops_Up_Radio_Management_Window_Tip {
            get {
                return ResourceManager.GetString("Pops_Up_Radio_Management_Window_Tip", resourceCulture);
            }
        }
        
        public static string Portuguese_Language_ID {
            get {
                return ResourceManager.GetString("Portuguese_Language_ID", resourceCulture);
            }
        }
        
        public static string Position_A {
            get {
                return ResourceManager.GetString("Position_A", resourceCulture);
            }
        }
        
        public static string Position_B {
            get {
                return ResourceManager.GetString("Position_B", resourceCulture);
            }
        }
        
        public static string Position_C {
            get {
                return ResourceManager.GetString("Position_C", resourceCulture);
            }
        }
        
        public static string Position_Id {
            get {
                return ResourceManager.GetString("Position_Id", resourceCulture);
            }
        }
        
        public static string Power_Id {
            get {
                return ResourceManager.GetString("Power_Id", resourceCulture);
            }
        }
        
        public static string Power_Volume {
            get {
                return ResourceManager.GetString("Power_Volume", resourceCulture);
            }
        }
        
        public static string Preferences_Id {
            get {
                return ResourceManager.GetString("Preferences_Id", resourceCulture);
            }
        }
        
        public static string Press_ESC_to_cancel_changes {
            get {
                return ResourceManager.GetString("Press_ESC_to_cancel_changes", resourceCulture);
            }
        }
        
        public static string Press_the_Clone_Express_button_to_program_the_attached_radio {
            get {
                return ResourceManager.GetString("Press_the_Clone_Express_button_to_program_the_attached_radio", resourceCulture);
            }
        }
        
        public static string Previous_Page {
            get {
                return ResourceManager.GetString("Previous_Page", resourceCulture);
            }
        }
        
        public static string Primary_Band_800_900MHz {
            get {
                return ResourceManager.GetString("Primary_Band_800_900MHz", resourceCulture);
            }
        }
        
        public static string Primary_Function {
            get {
                return ResourceManager.GetString("Primary_Function", resourceCulture);
            }
        }
        
        public static string Primary_Function_Colon_Space {
            get {
                return ResourceManager.GetString("Primary_Function_Colon_Space", resourceCulture);
            }
        }
        
        public static string Primary_ID {
            get {
                return ResourceManager.GetString("Primary_ID", resourceCulture);
            }
        }
        
        public static string Print_Choices {
            get {
                return ResourceManager.GetString("Print_Choices", resourceCulture);
            }
        }
        
        public static string Print_Id {
            get {
                return ResourceManager.GetString("Print_Id", resourceCulture);
            }
        }
        
        public static string Print_Preview {
            get {
                return ResourceManager.GetString("Print_Preview", resourceCulture);
            }
        }
        
        public static string Print_Selection {
            get {
                return ResourceManager.GetString("Print_Selection", resourceCulture);
            }
        }
        
        public static string Print_Suspension_Points {
            get {
                return ResourceManager.GetString("Print_Suspension_Points", resourceCulture);
            }
        }
        
        public static string problem_dot_unable_to_write_radio {
            get {
                return ResourceManager.GetString("problem_dot_unable_to_write_radio", resourceCulture);
            }
        }
        
        public static string problem_unable_to_write_radio {
            get {
                return ResourceManager.GetString("problem_unable_to_write_radio", resourceCulture);
            }
        }
        
        public static string Process_Start_Time_To_Constructor {
            get {
                return ResourceManager.GetString("Process_Start_Time_To_Constructor", resourceCulture);
            }
        }
        
        public static string Process_Start_To_Shown {
            get {
                return ResourceManager.GetString("Process_Start_To_Shown", resourceCulture);
            }
        }
        
        public static string Prompt_For_Password_When_Attempting_To {
            get {
                return ResourceManager.GetString("Prompt_For_Password_When_Attempting_To", resourceCulture);
            }
        }
        
        public static string Prompt_Id {
            get {
                return ResourceManager.GetString("Prompt_Id", resourceCulture);
            }
        }
        
        public static string PromptReadWritePassword_Id {
            get {
                return ResourceManager.GetString("PromptReadWritePassword_Id", resourceCulture);
            }
        }
        
        public static string Purchased {
            get {
                return ResourceManager.GetString("Purchased", resourceCulture);
            }
        }
        
        public static string Purchased_Feature {
            get {
                return ResourceManager.GetString("Purchased_Feature", resourceCulture);
            }
        }
        
        public static string Purchased_Feature_Name {
            get {
                return ResourceManager.GetString("Purchased_Feature_Name", resourceCulture);
            }
        }
        
        public static string Purchased_FLASHcode {
            get {
                return ResourceManager.GetString("Purchased_FLASHcode", resourceCulture);
            }
        }
        
        public static string QC2_Tone_A {
            get {
                return ResourceManager.GetString("QC2_Tone_A", resourceCulture);
            }
        }
        
        public static string QC2_Tone_B {
            get {
                return ResourceManager.GetString("QC2_Tone_B", resourceCulture);
            }
        }
        
        public static string QC2_Tone_C {
            get {
                return ResourceManager.GetString("QC2_Tone_C", resourceCulture);
            }
        }
        
        public static string QC2_Tone_D {
            get {
                return ResourceManager.GetString("QC2_Tone_D", resourceCulture);
            }
        }
        
        public static string QCII_Call_Hot_List {
            get {
                return ResourceManager.GetString("QCII_Call_Hot_List", resourceCulture);
            }
        }
        
        public static string QCII_Call_Hot_Lists {
            get {
                return ResourceManager.GetString("QCII_Call_Hot_Lists", resourceCulture);
            }
        }
        
        public static string QCII_Call_List {
            get {
                return ResourceManager.GetString("QCII_Call_List", resourceCulture);
            }
        }
        
        public static string QCII_Conventional_Hot_List {
            get {
                return ResourceManager.GetString("QCII_Conventional_Hot_List", resourceCulture);
            }
        }
        
        public static string QCII_ID {
            get {
                return ResourceManager.GetString("QCII_ID", resourceCulture);
            }
        }
        
        public static string Query_Radio {
            get {
                return ResourceManager.GetString("Query_Radio", resourceCulture);
            }
        }
        
        public static string Query_radio_data_failed {
            get {
                return ResourceManager.GetString("Query_radio_data_failed", resourceCulture);
            }
        }
        
        public static string Query_Radio_Failed {
            get {
                return ResourceManager.GetString("Query_Radio_Failed", resourceCulture);
            }
        }
        
        public static string Query_Set_Radio {
            get {
                return ResourceManager.GetString("Query_Set_Radio", resourceCulture);
            }
        }
        
        public static string R01_00_00 {
            get {
                return ResourceManager.GetString("R01_00_00", resourceCulture);
            }
        }
        
        public static string R02_00_00 {
            get {
                return ResourceManager.GetString("R02_00_00", resourceCulture);
            }
        }
        
        public static string R03_00_00 {
            get {
                return ResourceManager.GetString("R03_00_00", resourceCulture);
            }
        }
        
        public static string Radio_Alias {
            get {
                return ResourceManager.GetString("Radio_Alias", resourceCulture);
            }
        }
        
        public static string Radio_Caught_exception_while_locating_radio_IP_Address {
            get {
                return ResourceManager.GetString("Radio_Caught_exception_while_locating_radio_IP_Address", resourceCulture);
            }
        }
        
        public static string Radio_CBI_Program_failed {
            get {
                return ResourceManager.GetString("Radio_CBI_Program_failed", resourceCulture);
            }
        }
        
        public static string Radio_CBI_Program_is_NOT_implemented_in_the_Load_One {
            get {
                return ResourceManager.GetString("Radio_CBI_Program_is_NOT_implemented_in_the_Load_One", resourceCulture);
            }
        }
        
        public static string Radio_CBI_Program_Successfully {
            get {
                return ResourceManager.GetString("Radio_CBI_Program_Successfully", resourceCulture);
            }
        }
        
        public static string Radio_CBI_Programming_failed {
            get {
                return ResourceManager.GetString("Radio_CBI_Programming_failed", resourceCulture);
            }
        }
        
        public static string Radio_Colon {
            get {
                return ResourceManager.GetString("Radio_Colon", resourceCulture);
            }
        }
        
        public static string Radio_Configuration {
            get {
                return ResourceManager.GetString("Radio_Configuration", resourceCulture);
            }
        }
        
        public static string Radio_Configuration_read_successfully {
            get {
                return ResourceManager.GetString("Radio_Configuration_read_successfully", resourceCulture);
            }
        }
        
        public static string Radio_contains_an_invalid_serial_number {
            get {
                return ResourceManager.GetString("Radio_contains_an_invalid_serial_number", resourceCulture);
            }
        }
        
        public static string Radio_CurrentRadioID_CurrentRadioIpAddress_Radio_look_up_has_timed_out_on_the_ARS {
            get {
                return ResourceManager.GetString("Radio_CurrentRadioID_CurrentRadioIpAddress_Radio_look_up_has_timed_out_on_the_ARS", resourceCulture);
            }
        }
        
        public static string Radio_CurrentRadioID_CurrentRadioIpAddress_Radio_presence_is_absent_on_the_ARS {
            get {
                return ResourceManager.GetString("Radio_CurrentRadioID_CurrentRadioIpAddress_Radio_presence_is_absent_on_the_ARS", resourceCulture);
            }
        }
        
        public static string Radio_CurrentRadioID_CurrentRadioIpAddress_Radio_presence_is_unknown_on_the_ARS {
            get {
                return ResourceManager.GetString("Radio_CurrentRadioID_CurrentRadioIpAddress_Radio_presence_is_unknown_on_the_ARS", resourceCulture);
            }
        }
        
        public static string Radio_Erase_in_Progress_please_wait {
            get {
                return ResourceManager.GetString("Radio_Erase_in_Progress_please_wait", resourceCulture);
            }
        }
        
        public static string Radio_Erasing_CP_Completed {
            get {
                return ResourceManager.GetString("Radio_Erasing_CP_Completed", resourceCulture);
            }
        }
        
        public static string Radio_Erasing_please_wait {
            get {
                return ResourceManager.GetString("Radio_Erasing_please_wait", resourceCulture);
            }
        }
        
        public static string Radio_Ergonomics_Configuration {
            get {
                return ResourceManager.GetString("Radio_Ergonomics_Configuration", resourceCulture);
            }
        }
        
        public static string Radio_Ergonomics_Wide {
            get {
                return ResourceManager.GetString("Radio_Ergonomics_Wide", resourceCulture);
            }
        }
        
        public static string Radio_Feat {
            get {
                return ResourceManager.GetString("Radio_Feat", resourceCulture);
            }
        }
        
        public static string Radio_firware_version_is_invalid {
            get {
                return ResourceManager.GetString("Radio_firware_version_is_invalid", resourceCulture);
            }
        }
        
        public static string Radio_FLASHcode_does_not_match_FLASHkey_FLASHcode {
            get {
                return ResourceManager.GetString("Radio_FLASHcode_does_not_match_FLASHkey_FLASHcode", resourceCulture);
            }
        }
        
        public static string Radio_Handout {
            get {
                return ResourceManager.GetString("Radio_Handout", resourceCulture);
            }
        }
        
        public static string Radio_Handout_for_Portable_Radio {
            get {
                return ResourceManager.GetString("Radio_Handout_for_Portable_Radio", resourceCulture);
            }
        }
        
        public static string Radio_Handout_for_Portalble_Radio {
            get {
                return ResourceManager.GetString("Radio_Handout_for_Portalble_Radio", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O2 {
            get {
                return ResourceManager.GetString("Radio_Handout_O2", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O2_Control_Head {
            get {
                return ResourceManager.GetString("Radio_Handout_O2_Control_Head", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O3 {
            get {
                return ResourceManager.GetString("Radio_Handout_O3", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O3_Control_Head {
            get {
                return ResourceManager.GetString("Radio_Handout_O3_Control_Head", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O5 {
            get {
                return ResourceManager.GetString("Radio_Handout_O5", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O5_Control_Head {
            get {
                return ResourceManager.GetString("Radio_Handout_O5_Control_Head", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O7 {
            get {
                return ResourceManager.GetString("Radio_Handout_O7", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O7_Control_Head {
            get {
                return ResourceManager.GetString("Radio_Handout_O7_Control_Head", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O9 {
            get {
                return ResourceManager.GetString("Radio_Handout_O9", resourceCulture);
            }
        }
        
        public static string Radio_Handout_O9_Control_Head {
            get {
                return ResourceManager.GetString("Radio_Handout_O9_Control_Head", resourceCulture);
            }
        }
        
        public static string Radio_has_CBI_serial_number {
            get {
                return ResourceManager.GetString("Radio_has_CBI_serial_number", resourceCulture);
            }
        }
        
        public static string Radio_Id {
            get {
                return ResourceManager.GetString("Radio_Id", resourceCulture);
            }
        }
        
        public static string Radio_ID_Editable {
            get {
                return ResourceManager.GetString("Radio_ID_Editable", resourceCulture);
            }
        }
        
        public static string Radio_ID_Id {
            get {
                return ResourceManager.GetString("Radio_ID_Id", resourceCulture);
            }
        }
        
        public static string Radio_ID1 {
            get {
                return ResourceManager.GetString("Radio_ID1", resourceCulture);
            }
        }
        
        public static string Radio_ID2 {
            get {
                return ResourceManager.GetString("Radio_ID2", resourceCulture);
            }
        }
        
        public static string Radio_ID3 {
            get {
                return ResourceManager.GetString("Radio_ID3", resourceCulture);
            }
        }
        
        public static string Radio_ID4 {
            get {
                return ResourceManager.GetString("Radio_ID4", resourceCulture);
            }
        }
        
        public static string Radio_ID5 {
            get {
                return ResourceManager.GetString("Radio_ID5", resourceCulture);
            }
        }
        
        public static string Radio_ID6 {
            get {
                return ResourceManager.GetString("Radio_ID6", resourceCulture);
            }
        }
        
        public static string Radio_ID7 {
            get {
                return ResourceManager.GetString("Radio_ID7", resourceCulture);
            }
        }
        
        public static string Radio_ID8 {
            get {
                return ResourceManager.GetString("Radio_ID8", resourceCulture);
            }
        }
        
        public static string Radio_ID9 {
            get {
                return ResourceManager.GetString("Radio_ID9", resourceCulture);
            }
        }
        
        public static string Radio_Information {
            get {
                return ResourceManager.GetString("Radio_Information", resourceCulture);
            }
        }
        
        public static string Radio_IO_Progress {
            get {
                return ResourceManager.GetString("Radio_IO_Progress", resourceCulture);
            }
        }
        
        public static string Radio_is_Missing_one_or_more_files_to_support_radio_language {
            get {
                return ResourceManager.GetString("Radio_is_Missing_one_or_more_files_to_support_radio_language", resourceCulture);
            }
        }
        
        public static string Radio_language_cannot_be_changed_via_POP25 {
            get {
                return ResourceManager.GetString("Radio_language_cannot_be_changed_via_POP25", resourceCulture);
            }
        }
        
        public static string Radio_List {
            get {
                return ResourceManager.GetString("Radio_List", resourceCulture);
            }
        }
        
        public static string Radio_List_File_Path {
            get {
                return ResourceManager.GetString("Radio_List_File_Path", resourceCulture);
            }
        }
        
        public static string Radio_List_Without_Mark_Filter {
            get {
                return ResourceManager.GetString("Radio_List_Without_Mark_Filter", resourceCulture);
            }
        }
        
        public static string Radio_Look_Up_Has_Timed_Out_On_The_ARS {
            get {
                return ResourceManager.GetString("Radio_Look_Up_Has_Timed_Out_On_The_ARS", resourceCulture);
            }
        }
        
        public static string Radio_LPK_update_is_not_support_via_POP25 {
            get {
                return ResourceManager.GetString("Radio_LPK_update_is_not_support_via_POP25", resourceCulture);
            }
        }
        
        public static string Radio_Management {
            get {
                return ResourceManager.GetString("Radio_Management", resourceCulture);
            }
        }
        
        public static string Radio_Management_Home_Mode {
            get {
                return ResourceManager.GetString("Radio_Management_Home_Mode", resourceCulture);
            }
        }
        
        public static string Radio_Model {
            get {
                return ResourceManager.GetString("Radio_Model", resourceCulture);
            }
        }
        
        public static string Radio_model_number_does_not_match_FLASHke_Model_Number {
            get {
                return ResourceManager.GetString("Radio_model_number_does_not_match_FLASHke_Model_Number", resourceCulture);
            }
        }
        
        public static string Radio_Owner_System_ID_Initialization {
            get {
                return ResourceManager.GetString("Radio_Owner_System_ID_Initialization", resourceCulture);
            }
        }
        
        public static string Radio_Presence_Is_Absent_On_The_ARS {
            get {
                return ResourceManager.GetString("Radio_Presence_Is_Absent_On_The_ARS", resourceCulture);
            }
        }
        
        public static string Radio_Presence_Is_Unknown_On_The_ARS {
            get {
                return ResourceManager.GetString("Radio_Presence_Is_Unknown_On_The_ARS", resourceCulture);
            }
        }
        
        public static string Radio_Profiles {
            get {
                return ResourceManager.GetString("Radio_Profiles", resourceCulture);
            }
        }
        
        public static string Radio_Progress {
            get {
                return ResourceManager.GetString("Radio_Progress", resourceCulture);
            }
        }
        
        public static string Radio_Refresh_Completed_Successfully {
            get {
                return ResourceManager.GetString("Radio_Refresh_Completed_Successfully", resourceCulture);
            }
        }
        
        public static string Radio_Serial_Number_update_failed {
            get {
                return ResourceManager.GetString("Radio_Serial_Number_update_failed", resourceCulture);
            }
        }
        
        public static string Radio_Serial_Number_updated {
            get {
                return ResourceManager.GetString("Radio_Serial_Number_updated", resourceCulture);
            }
        }
        
        public static string Radio_Software_Refresh {
            get {
                return ResourceManager.GetString("Radio_Software_Refresh", resourceCulture);
            }
        }
        
        public static string Radio_Software_Refresh_Progress {
            get {
                return ResourceManager.GetString("Radio_Software_Refresh_Progress", resourceCulture);
            }
        }
        
        public static string Radio_Status {
            get {
                return ResourceManager.GetString("Radio_Status", resourceCulture);
            }
        }
        
        public static string Radio_Update_Failed {
            get {
                return ResourceManager.GetString("Radio_Update_Failed", resourceCulture);
            }
        }
        
        public static string Radio_VIPs {
            get {
                return ResourceManager.GetString("Radio_VIPs", resourceCulture);
            }
        }
        
        public static string Radio_Wide {
            get {
                return ResourceManager.GetString("Radio_Wide", resourceCulture);
            }
        }
        
        public static string Radio_Write_Protect_Warning {
            get {
                return ResourceManager.GetString("Radio_Write_Protect_Warning", resourceCulture);
            }
        }
        
        public static string Range_entered_overlaps {
            get {
                return ResourceManager.GetString("Range_entered_overlaps", resourceCulture);
            }
        }
        
        public static string Ranges_are_invalid {
            get {
                return ResourceManager.GetString("Ranges_are_invalid", resourceCulture);
            }
        }
        
        public static string RAS_WACN_ID {
            get {
                return ResourceManager.GetString("RAS_WACN_ID", resourceCulture);
            }
        }
        
        public static string Reached_2000_maximum_number_of_contacts_can_be_hotlisted {
            get {
                return ResourceManager.GetString("Reached_2000_maximum_number_of_contacts_can_be_hotlisted", resourceCulture);
            }
        }
        
        public static string Read_A_Radio {
            get {
                return ResourceManager.GetString("Read_A_Radio", resourceCulture);
            }
        }
        
        public static string Read_block_failed {
            get {
                return ResourceManager.GetString("Read_block_failed", resourceCulture);
            }
        }
        
        public static string Read_CBI_Initialized_Radio_First {
            get {
                return ResourceManager.GetString("Read_CBI_Initialized_Radio_First", resourceCulture);
            }
        }
        
        public static string Read_configuration_parameters_from_connected_FLASHkey {
            get {
                return ResourceManager.GetString("Read_configuration_parameters_from_connected_FLASHkey", resourceCulture);
            }
        }
        
        public static string Read_configuration_parameters_from_connected_radio {
            get {
                return ResourceManager.GetString("Read_configuration_parameters_from_connected_radio", resourceCulture);
            }
        }
        
        public static string Read_Device {
            get {
                return ResourceManager.GetString("Read_Device", resourceCulture);
            }
        }
        
        public static string Read_Device_Keys {
            get {
                return ResourceManager.GetString("Read_Device_Keys", resourceCulture);
            }
        }
        
        public static string Read_FLASHKey_Configuration {
            get {
                return ResourceManager.GetString("Read_FLASHKey_Configuration", resourceCulture);
            }
        }
        
        public static string Read_iButton_Keys {
            get {
                return ResourceManager.GetString("Read_iButton_Keys", resourceCulture);
            }
        }
        
        public static string Read_Radio {
            get {
                return ResourceManager.GetString("Read_Radio", resourceCulture);
            }
        }
        
        public static string Read_radio_codeplug_complete {
            get {
                return ResourceManager.GetString("Read_radio_codeplug_complete", resourceCulture);
            }
        }
        
        public static string Read_Radio_Configuration {
            get {
                return ResourceManager.GetString("Read_Radio_Configuration", resourceCulture);
            }
        }
        
        public static string Read_Radio_IDs {
            get {
                return ResourceManager.GetString("Read_Radio_IDs", resourceCulture);
            }
        }
        
        public static string Read_Radio_Info {
            get {
                return ResourceManager.GetString("Read_Radio_Info", resourceCulture);
            }
        }
        
        public static string Read_Radio_Info_ {
            get {
                return ResourceManager.GetString("Read_Radio_Info_", resourceCulture);
            }
        }
        
        public static string Read_Radio_Info_Complete {
            get {
                return ResourceManager.GetString("Read_Radio_Info_Complete", resourceCulture);
            }
        }
        
        public static string Read_radio_info_complete_ {
            get {
                return ResourceManager.GetString("Read_radio_info_complete_", resourceCulture);
            }
        }
        
        public static string Read_radio_info_start_ {
            get {
                return ResourceManager.GetString("Read_radio_info_start_", resourceCulture);
            }
        }
        
        public static string Read_radio_PBA_is_null {
            get {
                return ResourceManager.GetString("Read_radio_PBA_is_null", resourceCulture);
            }
        }
        
        public static string Read_radio_unpack_failure {
            get {
                return ResourceManager.GetString("Read_radio_unpack_failure", resourceCulture);
            }
        }
        
        public static string Read_Radio_Verification_ {
            get {
                return ResourceManager.GetString("Read_Radio_Verification_", resourceCulture);
            }
        }
        
        public static string Read_Radio_Verification_Complete {
            get {
                return ResourceManager.GetString("Read_Radio_Verification_Complete", resourceCulture);
            }
        }
        
        public static string Read_Radio_Verification_Fail {
            get {
                return ResourceManager.GetString("Read_Radio_Verification_Fail", resourceCulture);
            }
        }
        
        public static string Read_Radio_Verification_Failure {
            get {
                return ResourceManager.GetString("Read_Radio_Verification_Failure", resourceCulture);
            }
        }
        
        public static string Read_Radio_Verification_Start {
            get {
                return ResourceManager.GetString("Read_Radio_Verification_Start", resourceCulture);
            }
        }
        
        public static string Read_Radio_Verification_Start_ {
            get {
                return ResourceManager.GetString("Read_Radio_Verification_Start_", resourceCulture);
            }
        }
    }
}
