namespace CommonResources {
    
    
    public partial class AppResources {

        /// <summary>
        ///   Looks up a localized string similar to Mobile Id.
        /// </summary>
        public static string Mobile_Id {
            get {
                return ResourceManager.GetString("Mobile_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mobile Phone.
        /// </summary>
        public static string Mobile_Phone {
            get {
                return ResourceManager.GetString("Mobile_Phone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mode 0.
        /// </summary>
        public static string Mode_0 {
            get {
                return ResourceManager.GetString("Mode_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode 1.
        /// </summary>
        public static string Mode_1 {
            get {
                return ResourceManager.GetString("Mode_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode 2.
        /// </summary>
        public static string Mode_2 {
            get {
                return ResourceManager.GetString("Mode_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode 3.
        /// </summary>
        public static string Mode_3 {
            get {
                return ResourceManager.GetString("Mode_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model number upgrades is not supported in this release.
        /// </summary>
        public static string Model_Num_Upg_Not_Spt_This_Release {
            get {
                return ResourceManager.GetString("Model_Num_Upg_Not_Spt_This_Release", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model Number.
        /// </summary>
        public static string Model_Number {
            get {
                return ResourceManager.GetString("Model_Number", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Model Number :.
        /// </summary>
        public static string Model_Number_Colon {
            get {
                return ResourceManager.GetString("Model_Number_Colon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Model Number Upgrades.
        /// </summary>
        public static string Model_Number_Upgrades {
            get {
                return ResourceManager.GetString("Model_Number_Upgrades", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model Supported.
        /// </summary>
        public static string Models_Supported {
            get {
                return ResourceManager.GetString("Models_Supported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify Existing Custom View off Generic View Option Template &quot;{0}&quot;..
        /// </summary>
        public static string Modify_Custom_View_action_describe {
            get {
                return ResourceManager.GetString("Modify_Custom_View_action_describe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify Existing Custom View.
        /// </summary>
        public static string Modify_Existing_Custom_View {
            get {
                return ResourceManager.GetString("Modify_Existing_Custom_View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify Permissions.
        /// </summary>
        public static string Modify_Permissions {
            get {
                return ResourceManager.GetString("Modify_Permissions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify Existing Custom View File.
        /// </summary>
        public static string Modifying_Existing_Custom_View_File {
            get {
                return ResourceManager.GetString("Modifying_Existing_Custom_View_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Monitor Off.
        /// </summary>
        public static string Monitor_Off {
            get {
                return ResourceManager.GetString("Monitor_Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monitor On.
        /// </summary>
        public static string Monitor_On {
            get {
                return ResourceManager.GetString("Monitor_On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More ID.
        /// </summary>
        public static string More_ID {
            get {
                return ResourceManager.GetString("More_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Motorcycle Radio.
        /// </summary>
        public static string Motorcycle_Radio {
            get {
                return ResourceManager.GetString("Motorcycle_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pritatro.
        /// </summary>
        public static string Pritatro {
            get {
                return ResourceManager.GetString("Pritatro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All files (*.*).
        /// </summary>
        public static string Pritatro_Codeplug_All_files {
            get {
                return ResourceManager.GetString("Pritatro_Codeplug_All_files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Codeplug Byte Array Files (*.cba)|*.cba|All Files (*.*)|*.*.
        /// </summary>
        public static string Pritatro_Codeplug_Codeplug_Byte_Array_Filter {
            get {
                return ResourceManager.GetString("Pritatro_Codeplug_Codeplug_Byte_Array_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pritatro Code Plug Compressed Files (*.cpg)|*.cpg|All files (*.*)|*.*.
        /// </summary>
        public static string Pritatro_Codeplug_Filter {
            get {
                return ResourceManager.GetString("Pritatro_Codeplug_Filter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pritatro PC.
        /// </summary>
        public static string Pritatro_PC {
            get {
                return ResourceManager.GetString("Pritatro_PC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pritatro View Option template Files (*.gvo)|*.gvo|All files (*.*)|*.*.
        /// </summary>
        public static string Pritatro_template_File_Filter {
            get {
                return ResourceManager.GetString("Pritatro_template_File_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pritatro VML Data Modem Tethering.
        /// </summary>
        public static string Pritatro_VML_Data_Modem_Tethering {
            get {
                return ResourceManager.GetString("Pritatro_VML_Data_Modem_Tethering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MPL Configuration.
        /// </summary>
        public static string MPL_Configuration {
            get {
                return ResourceManager.GetString("MPL_Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multi-Function Knob.
        /// </summary>
        public static string Multi_Function_Knob {
            get {
                return ResourceManager.GetString("Multi_Function_Knob", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to Multi-Functional Button - Primary Mode.
        /// </summary>
        public static string Multi_Functional_Button_Primary_Mode_ID {
            get {
                return ResourceManager.GetString("Multi_Functional_Button_Primary_Mode_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multi-Functional Feature - Secondary Mode.
        /// </summary>
        public static string Multi_Functional_Button_Secondary_Mode_ID {
            get {
                return ResourceManager.GetString("Multi_Functional_Button_Secondary_Mode_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multi Key.
        /// </summary>
        public static string Multikey_Id {
            get {
                return ResourceManager.GetString("Multikey_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to More than one device found.
        /// </summary>
        public static string Multiple_devices_found {
            get {
                return ResourceManager.GetString("Multiple_devices_found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More than one iButton connected. Only one iButton can be connected to the workstation at a time..
        /// </summary>
        public static string Multiple_iButton_Attched {
            get {
                return ResourceManager.GetString("Multiple_iButton_Attched", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radio Clone Settings.
        /// </summary>
        public static string Multiple_Radio_Clone {
            get {
                return ResourceManager.GetString("Multiple_Radio_Clone", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Must contain 6 to 16 characters.
        /// </summary>
        public static string Must_Contain_6_to_16_Characters {
            get {
                return ResourceManager.GetString("Must_Contain_6_to_16_Characters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        public static string N_A {
            get {
                return ResourceManager.GetString("N_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Navigation.
        /// </summary>
        public static string Navigation_Id {
            get {
                return ResourceManager.GetString("Navigation_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network SSID May Mismatch With Password.
        /// </summary>
        public static string Network_SSID_May_Mismatch_With_Password {
            get {
                return ResourceManager.GetString("Network_SSID_May_Mismatch_With_Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Never.
        /// </summary>
        public static string Never_Id {
            get {
                return ResourceManager.GetString("Never_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Exit Custom View FLASHcode.
        /// </summary>
        public static string New_Exit_Custom_View_action_describe {
            get {
                return ResourceManager.GetString("New_Exit_Custom_View_action_describe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New FCC Mandate Rule.
        /// </summary>
        public static string New_FCC_Mandate_Rule {
            get {
                return ResourceManager.GetString("New_FCC_Mandate_Rule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New FLASHcode.
        /// </summary>
        public static string New_FLASHcode {
            get {
                return ResourceManager.GetString("New_FLASHcode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New FLASHcode:.
        /// </summary>
        public static string New_FLASHcode_ {
            get {
                return ResourceManager.GetString("New_FLASHcode_", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New FLASHcode:.
        /// </summary>
        public static string New_FLASHcode_colon {
            get {
                return ResourceManager.GetString("New_FLASHcode_colon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New FLASHcode Feature Value.
        /// </summary>
        public static string New_FLASHcode_Feature_Value {
            get {
                return ResourceManager.GetString("New_FLASHcode_Feature_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New ID.
        /// </summary>
        public static string New_Id {
            get {
                return ResourceManager.GetString("New_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Model Number.
        /// </summary>
        public static string New_Model_Number {
            get {
                return ResourceManager.GetString("New_Model_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Password.
        /// </summary>
        public static string New_Password {
            get {
                return ResourceManager.GetString("New_Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Password:.
        /// </summary>
        public static string New_Password_Colon {
            get {
                return ResourceManager.GetString("New_Password_Colon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New password and confirm password do not match.
        /// </summary>
        public static string New_Passwords_Do_Not_Match {
            get {
                return ResourceManager.GetString("New_Passwords_Do_Not_Match", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Password and Confirm Password do not match.
        /// </summary> 
        public static string New_Pw_Confirm_Pd_Donot_Match {
            get {
                return ResourceManager.GetString("New_Pw_Confirm_Pd_Donot_Match", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next Page.
        /// </summary>
        public static string Next_Page {
            get {
                return ResourceManager.GetString("Next_Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Administrator Privileges (Run as Administrator or consult your IT Support).
        /// </summary>
        public static string No_Admin_Privileges {
            get {
                return ResourceManager.GetString("No_Admin_Privileges", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Advanced System Key has been loaded in the software..
        /// </summary>
        public static string No_Advanced_System_Key_loaded {
            get {
                return ResourceManager.GetString("No_Advanced_System_Key_loaded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No Advanced System Key has been loaded in the software. 
        /// Please attach the proper iButton and try again. .
        /// </summary>
        public static string No_Advanced_System_Key_loaded_Attach_IButton {
            get {
                return ResourceManager.GetString("No_Advanced_System_Key_loaded_Attach_IButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Changes To Access Level can not be saved.
        /// </summary>
        public static string No_Changes_To_Access_Level_can_not_be_saved {
            get {
                return ResourceManager.GetString("No_Changes_To_Access_Level_can_not_be_saved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Codeplug Data.
        /// </summary>
        public static string No_Codeplug_Data {
            get {
                return ResourceManager.GetString("No_Codeplug_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Codeplug loaded.
        /// </summary>
        public static string No_Codeplug_loaded {
            get {
                return ResourceManager.GetString("No_Codeplug_loaded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No iButton Attached.
        /// </summary>
        public static string No_iButton_Attached {
            get {
                return ResourceManager.GetString("No_iButton_Attached", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No ID.
        /// </summary>
        public static string No_Id {
            get {
                return ResourceManager.GetString("No_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No need to retry batch programming because of radios that failed at the program operations.
        /// </summary>
        public static string No_Need_Retry_Batch_Programming {
            get {
                return ResourceManager.GetString("No_Need_Retry_Batch_Programming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No radios have been selected for programming.
        /// </summary>
        public static string No_Radios_Have_Been_Selected_For_Programming {
            get {
                return ResourceManager.GetString("No_Radios_Have_Been_Selected_For_Programming", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No System Key was Loaded.
        /// </summary>
        public static string No_System_Key_Was_Loaded {
            get {
                return ResourceManager.GetString("No_System_Key_Was_Loaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No valid Radio found, Please turned on radio.
        /// </summary>
        public static string No_Valid_Radio_Found {
            get {
                return ResourceManager.GetString("No_Valid_Radio_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Noise Reduction Configuration.
        /// </summary>
        public static string Noise_Reduction_Configuration {
            get {
                return ResourceManager.GetString("Noise_Reduction_Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string None_Id {
            get {
                return ResourceManager.GetString("None_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do not print.
        /// </summary>
        public static string NOPRINT_Id {
            get {
                return ResourceManager.GetString("NOPRINT_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not a Valid Custom View File.
        /// </summary>
        public static string Not_a_Valid_Custom_View_File {
            get {
                return ResourceManager.GetString("Not_a_Valid_Custom_View_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not a Valid Custom View FileLanguage.
        /// </summary>
        public static string Not_a_Valid_Custom_View_FileLanguage {
            get {
                return ResourceManager.GetString("Not_a_Valid_Custom_View_FileLanguage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not Valid Option for Model .
        /// </summary>
        public static string Not_a_Valid_Option_for_Model {
            get {
                return ResourceManager.GetString("Not_a_Valid_Option_for_Model", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not Found in Model Tiering Database.
        /// </summary>
        public static string Not_Found_In_Model_Tiering_Database {
            get {
                return ResourceManager.GetString("Not_Found_In_Model_Tiering_Database", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Supported Device.
        /// </summary>
        public static string Not_Supported_Device {
            get {
                return ResourceManager.GetString("Not_Supported_Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H option Not updated as the option is not supported by selected device.
        /// </summary>
        public static string not_supported_H_Option_not_updated {
            get {
                return ResourceManager.GetString("not_supported_H_Option_not_updated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not Valid Option.
        /// </summary>
        public static string Not_Valid_Option {
            get {
                return ResourceManager.GetString("Not_Valid_Option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note Changes Take Effect Only If Codeplug Saved or Written To radio ..
        /// </summary>
        public static string Note_Changes_Take_Effect_Only_Codeplug_Saved_Written {
            get {
                return ResourceManager.GetString("Note_Changes_Take_Effect_Only_Codeplug_Saved_Written", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: Changes take effect only when radio is turned on and connected, and then doing reading/writing/cloning..
        /// </summary>
        public static string Note_Changes_Take_Effect_Only_When {
            get {
                return ResourceManager.GetString("Note_Changes_Take_Effect_Only_When", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note : Double Click on Cell To Edit  Add / Edit Radio Information.
        /// </summary>
        public static string Note_Double_Click_On_Cell_AddEdit_Radio_Information {
            get {
                return ResourceManager.GetString("Note_Double_Click_On_Cell_AddEdit_Radio_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note: Radio Attached and has been turned on.
        /// </summary>
        public static string Note_Radio_Attached_and_turned_on {
            get {
                return ResourceManager.GetString("Note_Radio_Attached_and_turned_on", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number.
        /// </summary>
        public static string Number_Id {
            get {
                return ResourceManager.GetString("Number_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Retries for Failed Radios.
        /// </summary>
        public static string Number_Retries_For_Failed_Radios {
            get {
                return ResourceManager.GetString("Number_Retries_For_Failed_Radios", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Airhorn.
        /// </summary>
        public static string O9_Siren_Airhorn {
            get {
                return ResourceManager.GetString("O9_Siren_Airhorn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hi-Lo.
        /// </summary>
        public static string O9_Siren_Hilo {
            get {
                return ResourceManager.GetString("O9_Siren_Hilo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual.
        /// </summary>
        public static string O9_Siren_Manual {
            get {
                return ResourceManager.GetString("O9_Siren_Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P.A..
        /// </summary>
        public static string O9_Siren_PA {
            get {
                return ResourceManager.GetString("O9_Siren_PA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wail.
        /// </summary>
        public static string O9_Siren_Wail {
            get {
                return ResourceManager.GetString("O9_Siren_Wail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yelp.
        /// </summary>
        public static string O9_Siren_Yelp {
            get {
                return ResourceManager.GetString("O9_Siren_Yelp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ASTRO 25 Control Channels Table.
        /// </summary>
        public static string OBT_ASTRO_25_Control_Channels_Table {
            get {
                return ResourceManager.GetString("OBT_ASTRO_25_Control_Channels_Table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failsoft.
        /// </summary>
        public static string OBT_Failsoft {
            get {
                return ResourceManager.GetString("OBT_Failsoft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OK_Id {
            get {
                return ResourceManager.GetString("OK_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Password.
        /// </summary>
        public static string Old_Password {
            get {
                return ResourceManager.GetString("Old_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On_Button_Click - Not Implemented .
        /// </summary>
        public static string On_Button_Click_Not_Implemented {
            get {
                return ResourceManager.GetString("On_Button_Click_Not_Implemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On_MenuItem_Click - Unhandled Sender.
        /// </summary>
        public static string On_MenuItem_Click_Unsupported_Sender {
            get {
                return ResourceManager.GetString("On_MenuItem_Click_Unsupported_Sender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The iButton is connected, turn the selected devices/SU/vehicle On manually..
        /// </summary>
        public static string One_Touch_Status_Message {
            get {
                return ResourceManager.GetString("One_Touch_Status_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 1-WIRE BUS BUSY.
        /// </summary>
        public static string One_Wire_Bus_Busy {
            get {
                return ResourceManager.GetString("One_Wire_Bus_Busy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open - Batch Scheduler.
        /// </summary>
        public static string Open_Batch_Scheduler {
            get {
                return ResourceManager.GetString("Open_Batch_Scheduler", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open Byte Array File.
        /// </summary>
        public static string Open_Byte_Array_File {
            get {
                return ResourceManager.GetString("Open_Byte_Array_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Codeplug First.
        /// </summary>
        public static string Open_Codeplug_First {
            get {
                return ResourceManager.GetString("Open_Codeplug_First", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to OPEN CODEPLUG Using Application Menu.
        /// </summary>
        public static string Open_Codeplug_Using_Application_Menu {
            get {
                return ResourceManager.GetString("Open_Codeplug_Using_Application_Menu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Custom View File.
        /// </summary>
        public static string Open_Custom_View_File {
            get {
                return ResourceManager.GetString("Open_Custom_View_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open Failed.
        /// </summary>
        public static string Open_Failed {
            get {
                return ResourceManager.GetString("Open_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open ID.
        /// </summary>
        public static string Open_Id {
            get {
                return ResourceManager.GetString("Open_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open Port Complete.
        /// </summary>
        public static string Open_Port_Complete {
            get {
                return ResourceManager.GetString("Open_Port_Complete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opening Connection to Radio.
        /// </summary>
        public static string Opening_Connection_To_Radio {
            get {
                return ResourceManager.GetString("Opening_Connection_To_Radio", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opening Port.
        /// </summary>
        public static string Opening_Port {
            get {
                return ResourceManager.GetString("Opening_Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opening Port Suspension Points.
        /// </summary>
        public static string Opening_Port_Suspension_Points {
            get {
                return ResourceManager.GetString("Opening_Port_Suspension_Points", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation failed..
        /// </summary>
        public static string Operation_Failed {
            get {
                return ResourceManager.GetString("Operation_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operation failed.
        /// </summary>
        public static string Operation_Failed_LowCase {
            get {
                return ResourceManager.GetString("Operation_Failed_LowCase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operation not applicable for codeplug.
        /// </summary>
        public static string Operation_not_applicable_for_codeplug {
            get {
                return ResourceManager.GetString("Operation_not_applicable_for_codeplug", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Option.
        /// </summary>
        public static string Option_Id {
            get {
                return ResourceManager.GetString("Option_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Option Layout Type Not Supported.
        /// </summary>
        public static string Option_Layout_Type_Not_Supported {
            get {
                return ResourceManager.GetString("Option_Layout_Type_Not_Supported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Optional Security Protection.
        /// </summary>
        public static string Optional_Security_Protection_Note {
            get {
                return ResourceManager.GetString("Optional_Security_Protection_Note", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string Options_Id {
            get {
                return ResourceManager.GetString("Options_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Or Later.
        /// </summary>
        public static string Or_Later {
            get {
                return ResourceManager.GetString("Or_Later", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization ID.
        /// </summary>
        public static string Organization_Id {
            get {
                return ResourceManager.GetString("Organization_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OTAR with Multikey.
        /// </summary>
        public static string OTAR_with_Multikey {
            get {
                return ResourceManager.GetString("OTAR_with_Multikey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out of Range.
        /// </summary>
        public static string Out_Of_Range {
            get {
                return ResourceManager.GetString("Out_Of_Range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string Output_Id {
            get {
                return ResourceManager.GetString("Output_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Over The Air Provisioning.
        /// </summary>
        public static string Over_the_Air_Provisioning {
            get {
                return ResourceManager.GetString("Over_the_Air_Provisioning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overall Progress.
        /// </summary>
        public static string Overall_Progress {
            get {
                return ResourceManager.GetString("Overall_Progress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite ID.
        /// </summary>
        public static string OverWrite_ID {
            get {
                return ResourceManager.GetString("OverWrite_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite Keys On Device.
        /// </summary>
        public static string Overwrite_Keys_On_Device {
            get {
                return ResourceManager.GetString("Overwrite_Keys_On_Device", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Owner System ID can only be initialized once.
        /// </summary>
        public static string Owner_System_ID_Can_Only_Be_Initialized_Once {
            get {
                return ResourceManager.GetString("Owner_System_ID_Can_Only_Be_Initialized_Once", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to P (9600 or 3600 Single System Trigger).
        /// </summary>
        public static string P_9600_or_3600_Single_System_Trigger {
            get {
                return ResourceManager.GetString("P_9600_or_3600_Single_System_Trigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P1.
        /// </summary>
        public static string P1_Id {
            get {
                return ResourceManager.GetString("P1_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P2.
        /// </summary>
        public static string P2_Id {
            get {
                return ResourceManager.GetString("P2_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P25 Common Air Interface.
        /// </summary>
        public static string P25_Common_Air_Interface {
            get {
                return ResourceManager.GetString("P25_Common_Air_Interface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P25 Radio Authentication.
        /// </summary>
        public static string P25_Radio_Authentication {
            get {
                return ResourceManager.GetString("P25_Radio_Authentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P3.
        /// </summary>
        public static string P3_Id {
            get {
                return ResourceManager.GetString("P3_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P4.
        /// </summary>
        public static string P4_Id {
            get {
                return ResourceManager.GetString("P4_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P5.
        /// </summary>
        public static string P5_Id {
            get {
                return ResourceManager.GetString("P5_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pack Failure During Write!!!.
        /// </summary>
        public static string Pack_Failure_During_Write {
            get {
                return ResourceManager.GetString("Pack_Failure_During_Write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Packet Data Interface.
        /// </summary>
        public static string Packet_Data_Interface {
            get {
                return ResourceManager.GetString("Packet_Data_Interface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Packing The Radio Codeplug Suspension Points.
        /// </summary>
        public static string Packing_The_Radio_Codeplug_Suspension_Points {
            get {
                return ResourceManager.GetString("Packing_The_Radio_Codeplug_Suspension_Points", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Page Available Device.
        /// </summary>
        public static string Page_Available_Device {
            get {
                return ResourceManager.GetString("Page_Available_Device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page Codeplug Not Opened.
        /// </summary>
        public static string Page_Codeplug_Not_Opened {
            get {
                return ResourceManager.GetString("Page_Codeplug_Not_Opened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page Device Mgt Options.
        /// </summary>
        public static string Page_Device_Mgt_Options {
            get {
                return ResourceManager.GetString("Page_Device_Mgt_Options", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Page Filter View.
        /// </summary>
        public static string Page_Filter_View {
            get {
                return ResourceManager.GetString("Page_Filter_View", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Page ID.
        /// </summary>
        public static string Page_Id {
            get {
                return ResourceManager.GetString("Page_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page Welcome TreeView.
        /// </summary>
        public static string Page_Welcome_TreeView {
            get {
                return ResourceManager.GetString("Page_Welcome_TreeView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete button.
        /// </summary>
        public static string PageCustomPrintSelection_Delete_Template {
            get {
                return ResourceManager.GetString("PageCustomPrintSelection_Delete_Template", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PageNavPaneButtons ID.
        /// </summary>
        public static string PageNavPaneButtons_Id {
            get {
                return ResourceManager.GetString("PageNavPaneButtons_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PageNavPaneButtons OnButtonClick.
        /// </summary>
        public static string PageNavPaneButtons_OnButtonClick {
            get {
                return ResourceManager.GetString("PageNavPaneButtons_OnButtonClick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PageTreeView-ID.
        /// </summary>
        public static string PageTreeView_Id {
            get {
                return ResourceManager.GetString("PageTreeView_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PageWelcomeTreeView.OnButtonClick - Not implemented yet.
        /// </summary>
        public static string PageWelcomeTreeView_OnButtonClick_Not_implemented_yet {
            get {
                return ResourceManager.GetString("PageWelcomeTreeView_OnButtonClick_Not_implemented_yet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partition File. 
        /// </summary>
        public static string Partition_Fullstop {
            get {
                return ResourceManager.GetString("Partition_Fullstop", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Partition SRecord S3 successfully created for &lt;File Path: &lt; {0}&gt; &gt;  
        /// &lt;File Type: &lt; Compressed, Programming &gt; &gt; 
        /// &lt;File Index Number: &lt; {1} &gt; &gt; 
        /// &lt;Firmware Version: &lt; {2} &gt; &gt;.
        /// </summary>
        public static string Partition_Srecord_S3_successfully_created {
            get {
                return ResourceManager.GetString("Partition_Srecord_S3_successfully_created", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PASS-alarm Filter Capable.
        /// </summary>
        public static string PASS_Alarm_Filter_Capable {
            get {
                return ResourceManager.GetString("PASS_Alarm_Filter_Capable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PASS.
        /// </summary>
        public static string PASS_Id {
            get {
                return ResourceManager.GetString("PASS_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password READ/WRITE Accepted on &lt;selected devices&gt;.
        /// </summary>
        public static string Password_Accepted_Note {
            get {
                return ResourceManager.GetString("Password_Accepted_Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Task Cancelled.
        /// </summary>
        public static string Password_Cancel {
            get {
                return ResourceManager.GetString("Password_Cancel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password Cannot Access iButton.
        /// </summary>
        public static string Password_Cannot_Access_IButton {
            get {
                return ResourceManager.GetString("Password_Cannot_Access_IButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password:.
        /// </summary>
        public static string Password_Colon {
            get {
                return ResourceManager.GetString("Password_Colon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Expiration Parameter Updated. 
        /// </summary>
        public static string Password_Expiration_Parameter_Update {
            get {
                return ResourceManager.GetString("Password_Expiration_Parameter_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device should be unlocked and formatted (not locked) before setting a password.
        /// </summary>
        public static string Password_Format_Device_Before_Setting_Password {
            get {
                return ResourceManager.GetString("Password_Format_Device_Before_Setting_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string Password_Id {
            get {
                return ResourceManager.GetString("Password_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Mismatch.
        /// </summary>
        public static string Password_Mismatch {
            get {
                return ResourceManager.GetString("Password_Mismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiple Buttons Connected Warning.
        /// </summary>
        public static string Password_Multible_Buttons_Connected_Warning {
            get {
                return ResourceManager.GetString("Password_Multible_Buttons_Connected_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More than One iButton Connected. Please disconnect all but one iButton and try again..
        /// </summary>
        public static string Password_Multiple_Buttons_Connected_Msg {
            get {
                return ResourceManager.GetString("Password_Multiple_Buttons_Connected_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No IButton Connected Warning.
        /// </summary>
        public static string Password_No_IButton_Connected_Warning {
            get {
                return ResourceManager.GetString("Password_No_IButton_Connected_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The given password does not match with the codeplug password..
        /// </summary>
        public static string Password_No_Match_Codeplug_Password {
            get {
                return ResourceManager.GetString("Password_No_Match_Codeplug_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Allowed For Master Keys.
        /// </summary>
        public static string Password_Not_For_Master_Keys {
            get {
                return ResourceManager.GetString("Password_Not_For_Master_Keys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only for Advanced Keys.
        /// </summary>
        public static string Password_Only_For_Adv_Keys {
            get {
                return ResourceManager.GetString("Password_Only_For_Adv_Keys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IButton Does Not Support Password for this Serial Number of the Device .
        /// </summary>
        public static string Password_Serial_Number_Does_Not_Match {
            get {
                return ResourceManager.GetString("Password_Serial_Number_Does_Not_Match", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number Mismatch.
        /// </summary>
        public static string Password_Serial_Number_Mismatch {
            get {
                return ResourceManager.GetString("Password_Serial_Number_Mismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Update Error.
        /// </summary>
        public static string Password_Update_Error {
            get {
                return ResourceManager.GetString("Password_Update_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Update Not Allowed Because Master Keys Not Loaded.
        /// </summary>
        public static string Password_Update_Not_Allowed_Because_Master_Keys_Not_Loaded {
            get {
                return ResourceManager.GetString("Password_Update_Not_Allowed_Because_Master_Keys_Not_Loaded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password Update Success.
        /// </summary>
        public static string Password_Update_Success {
            get {
                return ResourceManager.GetString("Password_Update_Success", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to IMPORTANT: Password Update Error - Update Radio CPS to Latest Version.
        /// </summary>
        public static string Password_Update_To_Latest_Version {
            get {
                return ResourceManager.GetString("Password_Update_To_Latest_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Update Warning.
        /// </summary>
        public static string Password_Update_Warning {
            get {
                return ResourceManager.GetString("Password_Update_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Update Successful.
        /// </summary>
        public static string Password_Updated {
            get {
                return ResourceManager.GetString("Password_Updated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password Validation Failed.
        /// </summary>
        public static string Password_validation_failed {
            get {
                return ResourceManager.GetString("Password_validation_failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password validation failed because of direct connection suspend. Save the codeplug and restart the Suspension..
        /// </summary>
        public static string Password_validation_failed_suspension {
            get {
                return ResourceManager.GetString("Password_validation_failed_suspension", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Password Confirmation New Password has invalid entries.
        /// </summary>
        public static string PasswordConfirmNew_Has_Invalid_Entry {
            get {
                return ResourceManager.GetString("PasswordConfirmNew_Has_Invalid_Entry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation New Password is empty.
        /// </summary>
        public static string PasswordConfirmNew_Is_Empty {
            get {
                return ResourceManager.GetString("PasswordConfirmNew_Is_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation New Password is too long.
        /// </summary>
        public static string PasswordConfirmNew_Too_Long {
            get {
                return ResourceManager.GetString("PasswordConfirmNew_Too_Long", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation New Password is too short.
        /// </summary>
        public static string PasswordConfirmNew_Too_Short {
            get {
                return ResourceManager.GetString("PasswordConfirmNew_Too_Short", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New Password has invalid entries.
        /// </summary>
        public static string PasswordNew_Has_Invalid_Entry {
            get {
                return ResourceManager.GetString("PasswordNew_Has_Invalid_Entry", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New password is empty.
        /// </summary>
        public static string PasswordNew_Is_Empty {
            get {
                return ResourceManager.GetString("PasswordNew_Is_Empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New password is same as old password.
        /// </summary>
        public static string PasswordNew_Is_Old {
            get {
                return ResourceManager.GetString("PasswordNew_Is_Old", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New password is too long.
        /// </summary>
        public static string PasswordNew_Too_Long {
            get {
                return ResourceManager.GetString("PasswordNew_Too_Long", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to New password is too short.
        /// </summary>
        public static string PasswordNew_Too_Short {
            get {
                return ResourceManager.GetString("PasswordNew_Too_Short", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Password has invalid entries.
        /// </summary>
        public static string PasswordOld_Has_Invalid_Entry {
            get {
                return ResourceManager.GetString("PasswordOld_Has_Invalid_Entry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old password is incorrect.
        /// </summary>
        public static string PasswordOld_Incorrect {
            get {
                return ResourceManager.GetString("PasswordOld_Incorrect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Old password is empty.
        /// </summary>
        public static string PasswordOld_Is_Empty {
            get {
                return ResourceManager.GetString("PasswordOld_Is_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old password is too long.
        /// </summary>
        public static string PasswordOld_Too_Long {
            get {
                return ResourceManager.GetString("PasswordOld_Too_Long", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Old password is too short.
        /// </summary>
        public static string PasswordOld_Too_Short {
            get {
                return ResourceManager.GetString("PasswordOld_Too_Short", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste Operation.
        /// </summary>
        public static string Paste_Operation {
            get {
                return ResourceManager.GetString("Paste_Operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern 1.
        /// </summary>
        public static string Pattern_1 {
            get {
                return ResourceManager.GetString("Pattern_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pattern 2.
        /// </summary>
        public static string Pattern_2 {
            get {
                return ResourceManager.GetString("Pattern_2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pattern 3.
        /// </summary>
        public static string Pattern_3 {
            get {
                return ResourceManager.GetString("Pattern_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern 4.
        /// </summary>
        public static string Pattern_4 {
            get {
                return ResourceManager.GetString("Pattern_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern 5.
        /// </summary>
        public static string Pattern_5 {
            get {
                return ResourceManager.GetString("Pattern_5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pattern 6.
        /// </summary>
        public static string Pattern_6 {
            get {
                return ResourceManager.GetString("Pattern_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PBT Input###.rbf.
        /// </summary>
        public static string PBT_Input {
            get {
                return ResourceManager.GetString("PBT_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PBT Successfully Created For &lt;File Path: &lt;{0}&gt; &gt; .
        /// </summary>
        public static string PBT_Successfully_Created_For {
            get {
                return ResourceManager.GetString("PBT_Successfully_Created_For", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This option is not compatible with other selected options with clone write and FLASHport upgraded radio, February 7 2006. PCI 48 3.1.
        /// </summary>
        public static string PCI_Compatibility_Error_For_Clone_Write_Radio {
            get {
                return ResourceManager.GetString("PCI_Compatibility_Error_For_Clone_Write_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peer IP Address.
        /// </summary>
        public static string Peer_IP_Address {
            get {
                return ResourceManager.GetString("Peer_IP_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peer IP Address: port.
        /// </summary>
        public static string Peer_IP_Address_1 {
            get {
                return ResourceManager.GetString("Peer_IP_Address_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending.
        /// </summary>
        public static string Pending {
            get {
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perform Cross Application Drag Drop.
        /// </summary>
        public static string Perform_Cross_Application_Drag_Drop {
            get {
                return ResourceManager.GetString("Perform_Cross_Application_Drag_Drop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perform FLASHport Upgrade Feature Radio Software.
        /// </summary>
        public static string Perform_FLASHport_Upgrade_Feature_Radio {
            get {
                return ResourceManager.GetString("Perform_FLASHport_Upgrade_Feature_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perform Refresh of Radio Software.
        /// </summary>
        public static string Perform_Refresh_Of_Radio_Software {
            get {
                return ResourceManager.GetString("Perform_Refresh_Of_Radio_Software", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perform Upgrade Of Feature Set Radio Software.
        /// </summary>
        public static string Perform_Upgrade_Of_Feature_Set_Radio_Software {
            get {
                return ResourceManager.GetString("Perform_Upgrade_Of_Feature_Set_Radio_Software", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Permanently Enabled.
        /// </summary>
        public static string Permanently_Enabled {
            get {
                return ResourceManager.GetString("Permanently_Enabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ERROR: Permission Denied. Generally indicates that the authorization key or the system key you are trying to program is not valid. OTAP is enabled for the loaded Advanced System Key. OTAP can be disabled at writing level 2 and above..
        /// </summary>
        public static string Permission_Denied_ASK_Loaded_OTAP_Enabled {
            get {
                return ResourceManager.GetString("Permission_Denied_ASK_Loaded_OTAP_Enabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ERROR: Permission Denied. Raising the protection level of an Advanced System Key requires Over-The-Air-Programming to be enabled. OTAP can be disabled at writing level 2 and above..
        /// </summary>
        public static string Permission_Denied_ASK_OTAP_Enabled {
            get {
                return ResourceManager.GetString("Permission_Denied_ASK_OTAP_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Permission Denied: In order to use an FTR Key, an FTR DEPOT key must be installed..
        /// </summary>
        public static string Permission_Denied_Attach_FTR_DEPOT_Key {
            get {
                return ResourceManager.GetString("Permission_Denied_Attach_FTR_DEPOT_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In cloning payload Advanced System Key with Clone Reject protection is not allowed .
        /// </summary>
        public static string Permission_Denied_Clone_For_ASK_With_Clone_Disabled {
            get {
                return ResourceManager.GetString("Permission_Denied_Clone_For_ASK_With_Clone_Disabled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ERROR: Permission Denied. The current System Key provides &apos;No Read, No Write&apos; access to Radio Authentication keys. A System Key is required to provide &apos;Read Access&apos; for Radio Authentication. Note: This situation is different than not having a valid RAC System Key..
        /// </summary>
        public static string Permission_Denied_Incompatible_RaCp_SK_Protection {
            get {
                return ResourceManager.GetString("Permission_Denied_Incompatible_RaCp_SK_Protection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Permission Denied: In order to successfully program the SU for Trunking, the current System Key must permit reading Trunking RC4 Keys..
        /// </summary>
        public static string Permission_Denied_SK_For_Trunking_Loaded {
            get {
                return ResourceManager.GetString("Permission_Denied_SK_For_Trunking_Loaded", resourceCulture);
            }
        }
    }
}
