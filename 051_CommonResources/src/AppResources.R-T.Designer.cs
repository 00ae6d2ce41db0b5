namespace CommonResources {
    using System;
    
    
    public partial class AppResources {

        /// <summary>
        ///   Looks up a localized string similar to Read the attached device.
        /// </summary>
        public static string Read_the_attached_device {
            get {
                return ResourceManager.GetString("Read_the_attached_device", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read-Write.
        /// </summary>
        public static string Read_Write {
            get {
                return ResourceManager.GetString("Read_Write", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read-Write Password.
        /// </summary>
        public static string Read_Write_Password {
            get {
                return ResourceManager.GetString("Read_Write_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read Write Radio Progress.
        /// </summary>
        public static string Read_Write_Radio_Progress {
            get {
                return ResourceManager.GetString("Read_Write_Radio_Progress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read-Write radio status.
        /// </summary>
        public static string Read_Write_Radio_Status {
            get {
                return ResourceManager.GetString("Read_Write_Radio_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading and validating radio parameters.
        /// </summary>
        public static string Reading_and_validating_radio_parameters {
            get {
                return ResourceManager.GetString("Reading_and_validating_radio_parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading radio codeplug....
        /// </summary>
        public static string Reading_radio_codeplug_ {
            get {
                return ResourceManager.GetString("Reading_radio_codeplug_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading a radio codeplug Completed.
        /// </summary>
        public static string Reading_radio_codeplug_completed {
            get {
                return ResourceManager.GetString("Reading_radio_codeplug_completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading Radio Information.
        /// </summary>
        public static string Reading_Radio_Information {
            get {
                return ResourceManager.GetString("Reading_Radio_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading the radio codeplug....
        /// </summary>
        public static string Reading_the_radio_codeplug_ {
            get {
                return ResourceManager.GetString("Reading_the_radio_codeplug_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read-Radio: Calling End Read Radio().....
        /// </summary>
        public static string ReadRadio_Calling_End_Read_Radio {
            get {
                return ResourceManager.GetString("ReadRadio_Calling_End_Read_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read-Radio: Reading codeplug from radio.
        /// </summary>
        public static string ReadRadio_Reading_codeplug_from_radio {
            get {
                return ResourceManager.GetString("ReadRadio_Reading_codeplug_from_radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Read Write Password.
        /// </summary>
        public static string ReadWritePassword_Id {
            get {
                return ResourceManager.GetString("ReadWritePassword_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to READY.
        /// </summary>
        public static string READY_ID {
            get {
                return ResourceManager.GetString("READY_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Received Radio IP Address.
        /// </summary>
        public static string Received_Radio_IP_Address {
            get {
                return ResourceManager.GetString("Received_Radio_IP_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent Codeplugs.
        /// </summary>
        public static string Recent_Codeplugs {
            get {
                return ResourceManager.GetString("Recent_Codeplugs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redo.
        /// </summary>
        public static string Redo_Id {
            get {
                return ResourceManager.GetString("Redo_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh a Radio.
        /// </summary>
        public static string Refresh_a_Radio {
            get {
                return ResourceManager.GetString("Refresh_a_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware across the selected radios has been successfully refreshed. However, some of the radios each have one or more Application Bundles mentioned below, but no &apos;AB SW&apos; file was found: [{0}].Please replace the current content with a package that includes this &apos;AB SW&apos; file.
        /// </summary>
        public static string Refresh_Completed_Successfully_Exception_AB_No_AB_SW {
            get {
                return ResourceManager.GetString("Refresh_Completed_Successfully_Exception_AB_No_AB_SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware across the selected radios has been successfully refreshed. However, some of the radios each have one or more Application Bundles mentioned below, but no &apos;AB SW&apos; nor alternative &apos;OE SW&apos; file was found: {0}.Please replace the current content with a package that includes one of these firware files.
        /// </summary>
        public static string Refresh_Completed_Successfully_Exception_AB_OE_No_SW {
            get {
                return ResourceManager.GetString("Refresh_Completed_Successfully_Exception_AB_OE_No_SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The firmware across the selected radios has been successfully refreshed. However, some of the radios each have one or more Operational Executables mentioned below, but no matching &apos;OE SW&apos; file was found: [{0}].Please replace the current content with a package that includes this &apos;OE SW&apos; file.
        /// </summary>
        public static string Refresh_Completed_Successfully_Exception_OE_No_OE_SW {
            get {
                return ResourceManager.GetString("Refresh_Completed_Successfully_Exception_OE_No_OE_SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh the radio display to show radio&apos;s current Channel name, Zone name, or DTMF ID.
        /// </summary>
        public static string Refresh_ID {
            get {
                return ResourceManager.GetString("Refresh_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh.
        /// </summary>
        public static string REFRESH_KEY {
            get {
                return ResourceManager.GetString("REFRESH_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refresh Radio.
        /// </summary>
        public static string Refresh_Radio {
            get {
                return ResourceManager.GetString("Refresh_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refreshes the value shown in this dialog.
        /// </summary>
        public static string Refreshes_the_value_shown_in_this_dialog {
            get {
                return ResourceManager.GetString("Refreshes_the_value_shown_in_this_dialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remember My Password For This CPS Session.
        /// </summary>
        public static string Remember_My_Password_For_This_CPS_Session {
            get {
                return ResourceManager.GetString("Remember_My_Password_For_This_CPS_Session", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove All.
        /// </summary>
        public static string Remove_All {
            get {
                return ResourceManager.GetString("Remove_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string Remove_ID {
            get {
                return ResourceManager.GetString("Remove_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Keys from List.
        /// </summary>
        public static string Remove_Keys_From_List {
            get {
                return ResourceManager.GetString("Remove_Keys_From_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removes the selected key(s) from the current system key list.
        /// </summary>
        public static string Remove_Tooltip {
            get {
                return ResourceManager.GetString("Remove_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removed all selected Range successfully.
        /// </summary>
        public static string Removed_All_Range_successfully {
            get {
                return ResourceManager.GetString("Removed_All_Range_successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range removed successfully.
        /// </summary>
        public static string Removed_Range_successfully {
            get {
                return ResourceManager.GetString("Removed_Range_successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeater ID List.
        /// </summary>
        public static string Repeater_ID_List {
            get {
                return ResourceManager.GetString("Repeater_ID_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace.
        /// </summary>
        public static string Replace_ID {
            get {
                return ResourceManager.GetString("Replace_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to Generate Report.
        /// </summary>
        public static string Report_Gen_Failed {
            get {
                return ResourceManager.GetString("Report_Gen_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Viewer.
        /// </summary>
        public static string Report_Viewer {
            get {
                return ResourceManager.GetString("Report_Viewer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string Reports_Dialog {
            get {
                return ResourceManager.GetString("Reports_Dialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include None Select Channel(s) in reports.
        /// </summary>
        public static string Reports_Dialog_Chkbox {
            get {
                return ResourceManager.GetString("Reports_Dialog_Chkbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options:.
        /// </summary>
        public static string Reports_Dialog_Lbl_OptDia {
            get {
                return ResourceManager.GetString("Reports_Dialog_Lbl_OptDia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports:.
        /// </summary>
        public static string Reports_Dialog_Lbl_RepDia {
            get {
                return ResourceManager.GetString("Reports_Dialog_Lbl_RepDia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        public static string Reports_ID {
            get {
                return ResourceManager.GetString("Reports_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Required config file missing.
        /// </summary>
        public static string Required_config_file_missing {
            get {
                return ResourceManager.GetString("Required_config_file_missing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Response Selector.
        /// </summary>
        public static string Response_Selector {
            get {
                return ResourceManager.GetString("Response_Selector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore All Fields.
        /// </summary>
        public static string Restore_All_Fields {
            get {
                return ResourceManager.GetString("Restore_All_Fields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore all invalid fields.
        /// </summary>
        public static string Restore_All_Invalid_Fields {
            get {
                return ResourceManager.GetString("Restore_All_Invalid_Fields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore all invalid fields to default.
        /// </summary>
        public static string Restore_All_Invalid_Fields_To_Default {
            get {
                return ResourceManager.GetString("Restore_All_Invalid_Fields_To_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore default settings.
        /// </summary>
        public static string Restore_default_settings {
            get {
                return ResourceManager.GetString("Restore_default_settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore.
        /// </summary>
        public static string Restore_ID {
            get {
                return ResourceManager.GetString("Restore_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore To Default.
        /// </summary>
        public static string Restore_To_Default {
            get {
                return ResourceManager.GetString("Restore_To_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restores Home Screen Logo To Default Image.
        /// </summary>
        public static string Restores_Home_Screen_Logo_To_Default_Image {
            get {
                return ResourceManager.GetString("Restores_Home_Screen_Logo_To_Default_Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retries Remaining: .
        /// </summary>
        public static string Retries_Remaining {
            get {
                return ResourceManager.GetString("Retries_Remaining", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reusable Profiles and Workflows.
        /// </summary>
        public static string Reusable_Profiles_and_Workflows {
            get {
                return ResourceManager.GetString("Reusable_Profiles_and_Workflows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Revert Individual ID.
        /// </summary>
        public static string Revert_Individual_ID {
            get {
                return ResourceManager.GetString("Revert_Individual_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RF Preamp.
        /// </summary>
        public static string RF_Preamp {
            get {
                return ResourceManager.GetString("RF_Preamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string Right_ID {
            get {
                return ResourceManager.GetString("Right_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RSI Data.
        /// </summary>
        public static string RSI_Data {
            get {
                return ResourceManager.GetString("RSI_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Russian.
        /// </summary>
        public static string Russian_ID {
            get {
                return ResourceManager.GetString("Russian_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Russian Language.
        /// </summary>
        public static string Russian_Language_ID {
            get {
                return ResourceManager.GetString("Russian_Language_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rx Frequency.
        /// </summary>
        public static string Rx_Frequency {
            get {
                return ResourceManager.GetString("Rx_Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAVE AS.
        /// </summary>
        public static string Save_As {
            get {
                return ResourceManager.GetString("Save_As", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save As.
        /// </summary>
        public static string Save_As_ {
            get {
                return ResourceManager.GetString("Save_As_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save As (CTRL+SHIFT+S).
        /// </summary>
        public static string Save_As_Tooltip {
            get {
                return ResourceManager.GetString("Save_As_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SAVE THE CHANGES TO THE CODEPLUG/FILE.
        /// </summary>
        public static string Save_changes_to_file {
            get {
                return ResourceManager.GetString("Save_changes_to_file", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Codeplug as BBF.
        /// </summary>
        public static string Save_Codeplug_as_BBF {
            get {
                return ResourceManager.GetString("Save_Codeplug_as_BBF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Codeplug as ByteArray.
        /// </summary>
        public static string Save_Codeplug_as_ByteArray {
            get {
                return ResourceManager.GetString("Save_Codeplug_as_ByteArray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Codeplug as PBT.
        /// </summary>
        public static string Save_Codeplug_as_PBT {
            get {
                return ResourceManager.GetString("Save_Codeplug_as_PBT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Codeplug as Srecord.
        /// </summary>
        public static string Save_Codeplug_as_Srecord {
            get {
                return ResourceManager.GetString("Save_Codeplug_as_Srecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Codeplug as Srecord S3.
        /// </summary>
        public static string Save_Codeplug_as_Srecord_S3 {
            get {
                return ResourceManager.GetString("Save_Codeplug_as_Srecord_S3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save File With Different  Name.
        /// </summary>
        public static string Save_File_With_Different_Name {
            get {
                return ResourceManager.GetString("Save_File_With_Different_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Save_ID {
            get {
                return ResourceManager.GetString("Save_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Save_ID_ {
            get {
                return ResourceManager.GetString("Save_ID_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save To File.
        /// </summary>
        public static string Save_To_File {
            get {
                return ResourceManager.GetString("Save_To_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save (CTRL+S).
        /// </summary>
        public static string Save_Tooltip {
            get {
                return ResourceManager.GetString("Save_Tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to saved successfully.
        /// </summary>
        public static string Saved_successfully {
            get {
                return ResourceManager.GetString("Saved_successfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saves Codeplug.
        /// </summary>
        public static string Saves_Codeplug {
            get {
                return ResourceManager.GetString("Saves_Codeplug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving Codeplug....
        /// </summary>
        public static string Saving_Codeplug_ {
            get {
                return ResourceManager.GetString("Saving_Codeplug_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Configuration.
        /// </summary>
        public static string Scan_Configuration {
            get {
                return ResourceManager.GetString("Scan_Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan List.
        /// </summary>
        public static string Scan_List {
            get {
                return ResourceManager.GetString("Scan_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Off.
        /// </summary>
        public static string Scan_Off {
            get {
                return ResourceManager.GetString("Scan_Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan On.
        /// </summary>
        public static string Scan_On {
            get {
                return ResourceManager.GetString("Scan_On", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Wide.
        /// </summary>
        public static string Scan_Wide {
            get {
                return ResourceManager.GetString("Scan_Wide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        public static string Search_ID {
            get {
                return ResourceManager.GetString("Search_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary Function.
        /// </summary>
        public static string Secondary_Function {
            get {
                return ResourceManager.GetString("Secondary_Function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary Function&apos;: &apos;.
        /// </summary>
        public static string Secondary_Function_Colon_Space {
            get {
                return ResourceManager.GetString("Secondary_Function_Colon_Space", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seconds ID.
        /// </summary>
        public static string Seconds_ID {
            get {
                return ResourceManager.GetString("Seconds_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure Configuration.
        /// </summary>
        public static string Secure_Configuration {
            get {
                return ResourceManager.GetString("Secure_Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure ID.
        /// </summary>
        public static string Secure_Id {
            get {
                return ResourceManager.GetString("Secure_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure KMF Profile.
        /// </summary>
        public static string Secure_KMF_Profile {
            get {
                return ResourceManager.GetString("Secure_KMF_Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure Tx Select - Inhibit.
        /// </summary>
        public static string Secure_Tx_Select_Off_ID {
            get {
                return ResourceManager.GetString("Secure_Tx_Select_Off_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure Tx Select - Permit.
        /// </summary>
        public static string Secure_Tx_Select_On_ID {
            get {
                return ResourceManager.GetString("Secure_Tx_Select_On_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secure Wide.
        /// </summary>
        public static string Secure_Wide {
            get {
                return ResourceManager.GetString("Secure_Wide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security.
        /// </summary>
        public static string Security_ID {
            get {
                return ResourceManager.GetString("Security_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select All.
        /// </summary>
        public static string Select_All {
            get {
                return ResourceManager.GetString("Select_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select An Image For Picture On Home Screen....
        /// </summary>
        public static string Select_An_Image_For_Picture_On_Home_Screen {
            get {
                return ResourceManager.GetString("Select_An_Image_For_Picture_On_Home_Screen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Checkbox to save.
        /// </summary>
        public static string Select_Checkbox_to_save {
            get {
                return ResourceManager.GetString("Select_Checkbox_to_save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Device(s).
        /// </summary>
        public static string Select_Device_S {
            get {
                return ResourceManager.GetString("Select_Device_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select DVRS Export Storage Location.
        /// </summary>
        public static string Select_DVRS_Export_Storage_Location {
            get {
                return ResourceManager.GetString("Select_DVRS_Export_Storage_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select files to convert.
        /// </summary>
        public static string Select_Files_Convert {
            get {
                return ResourceManager.GetString("Select_Files_Convert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select files to download.
        /// </summary>
        public static string Select_Files_Download {
            get {
                return ResourceManager.GetString("Select_Files_Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Print Items.
        /// </summary>
        public static string Select_Print_Items {
            get {
                return ResourceManager.GetString("Select_Print_Items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Radio Software File....
        /// </summary>
        public static string Select_Radio_Software_File {
            get {
                return ResourceManager.GetString("Select_Radio_Software_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Schedule Date &amp; Time.
        /// </summary>
        public static string Select_Schedule_Date_And_Time {
            get {
                return ResourceManager.GetString("Select_Schedule_Date_And_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the directory that contains key file(s):.
        /// </summary>
        public static string Select_the_directory_that_contains_key_files {
            get {
                return ResourceManager.GetString("Select_the_directory_that_contains_key_files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the location of the file(s) to convert.
        /// </summary>
        public static string Select_the_location_of_the_files_to_convert {
            get {
                return ResourceManager.GetString("Select_the_location_of_the_files_to_convert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the location to store voice files:.
        /// </summary>
        public static string Select_the_location_to_store_voice_files {
            get {
                return ResourceManager.GetString("Select_the_location_to_store_voice_files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Valid Upgrade File....
        /// </summary>
        public static string Select_Valid_Upgrade_File {
            get {
                return ResourceManager.GetString("Select_Valid_Upgrade_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select WAV File..
        /// </summary>
        public static string Select_Voice_Announcement_File {
            get {
                return ResourceManager.GetString("Select_Voice_Announcement_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select voice file download location:.
        /// </summary>
        public static string Select_voice_file_download_location {
            get {
                return ResourceManager.GetString("Select_voice_file_download_location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Voice File Storage Location:.
        /// </summary>
        public static string Select_Voice_File_Storage_Location {
            get {
                return ResourceManager.GetString("Select_Voice_File_Storage_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select WAV File Location.
        /// </summary>
        public static string Select_Wav_File_Location {
            get {
                return ResourceManager.GetString("Select_Wav_File_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Features.
        /// </summary>
        public static string Selected_Features {
            get {
                return ResourceManager.GetString("Selected_Features", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Radios.
        /// </summary>
        public static string Selected_Radios {
            get {
                return ResourceManager.GetString("Selected_Radios", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selects a user view created in the Custom View Configuration Mode.
        /// </summary>
        public static string Selects_a_user_view_created_in_the_Custom_View_Configuration_Mode {
            get {
                return ResourceManager.GetString("Selects_a_user_view_created_in_the_Custom_View_Configuration_Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Link 1 Addresses.
        /// </summary>
        public static string Serial_Link_1_Addresses {
            get {
                return ResourceManager.GetString("Serial_Link_1_Addresses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        public static string Serial_Number {
            get {
                return ResourceManager.GetString("Serial_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        public static string Serial_Number_ {
            get {
                return ResourceManager.GetString("Serial_Number_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Device Password.
        /// </summary>
        public static string Set_Device_Password {
            get {
                return ResourceManager.GetString("Set_Device_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set.
        /// </summary>
        public static string Set_Expiration_ID {
            get {
                return ResourceManager.GetString("Set_Expiration_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Password.
        /// </summary>
        public static string Set_Password {
            get {
                return ResourceManager.GetString("Set_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Preferences.
        /// </summary>
        public static string Set_Preferences {
            get {
                return ResourceManager.GetString("Set_Preferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Radio.
        /// </summary>
        public static string Set_Radio {
            get {
                return ResourceManager.GetString("Set_Radio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set the radio display language to radio&apos;s current language or write via USB.
        /// </summary>
        public static string Set_the_radio_display_language_to_radio_current_language_or_write_via_USB {
            get {
                return ResourceManager.GetString("Set_the_radio_display_language_to_radio_current_language_or_write_via_USB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to shepherds.
        /// </summary>
        public static string Shepherds_ID {
            get {
                return ResourceManager.GetString("Shepherds_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Should only be selected under the guidance of Pritatro support.
        /// </summary>
        public static string Should_only_be_selected_under_guidance {
            get {
                return ResourceManager.GetString("Should_only_be_selected_under_guidance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show All.
        /// </summary>
        public static string Show_All {
            get {
                return ResourceManager.GetString("Show_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Feature Set.
        /// </summary>
        public static string Show_Feature_Set {
            get {
                return ResourceManager.GetString("Show_Feature_Set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show/Hide &apos;Restore To Default&apos; Buttons.
        /// </summary>
        public static string Show_Hide_Restore_To_Default_Buttons {
            get {
                return ResourceManager.GetString("Show_Hide_Restore_To_Default_Buttons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows all codeplug fields.
        /// </summary>
        public static string Shows_all_codeplug_fields {
            get {
                return ResourceManager.GetString("Shows_all_codeplug_fields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows codeplug navigation and toolbar features.
        /// </summary>
        public static string Shows_codeplug_navigation_and_toolbar_features {
            get {
                return ResourceManager.GetString("Shows_codeplug_navigation_and_toolbar_features", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows fields used for basic radio rx/tx.
        /// </summary>
        public static string Shows_fields_used_for_basic_radio_rx_tx {
            get {
                return ResourceManager.GetString("Shows_fields_used_for_basic_radio_rx_tx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows fields used for the radio most.
        /// </summary>
        public static string Shows_fields_used_for_the_radio_most {
            get {
                return ResourceManager.GetString("Shows_fields_used_for_the_radio_most", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows how to create reusable profiles and workflows.
        /// </summary>
        public static string Shows_how_to_create_reusable_profiles_and_workflows {
            get {
                return ResourceManager.GetString("Shows_how_to_create_reusable_profiles_and_workflows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows the Application Log Settings.
        /// </summary>
        public static string Shows_the_Application_Log_Settings {
            get {
                return ResourceManager.GetString("Shows_the_Application_Log_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows the Color Themes.
        /// </summary>
        public static string Shows_the_Color_Themes {
            get {
                return ResourceManager.GetString("Shows_the_Color_Themes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows the Event Window display options.
        /// </summary>
        public static string Shows_the_Event_Window_display_options {
            get {
                return ResourceManager.GetString("Shows_the_Event_Window_display_options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows user interface preferences.
        /// </summary>
        public static string Shows_user_interface_preferences {
            get {
                return ResourceManager.GetString("Shows_user_interface_preferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SIG1.
        /// </summary>
        public static string SIG1_Id {
            get {
                return ResourceManager.GetString("SIG1_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SIG2.
        /// </summary>
        public static string SIG2_Id {
            get {
                return ResourceManager.GetString("SIG2_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SIG3.
        /// </summary>
        public static string SIG3_Id {
            get {
                return ResourceManager.GetString("SIG3_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SIG4.
        /// </summary>
        public static string SIG4_DISP {
            get {
                return ResourceManager.GetString("SIG4_DISP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Silver.
        /// </summary>
        public static string Silver_ID {
            get {
                return ResourceManager.GetString("Silver_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to siren.
        /// </summary>
        public static string siren_ID {
            get {
                return ResourceManager.GetString("siren_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site-Selectable Alert For P25 Trunking.
        /// </summary>
        public static string Site_Selectable_Alert_For_P25_Trunking {
            get {
                return ResourceManager.GetString("Site_Selectable_Alert_For_P25_Trunking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMARTNET Systems Operation.
        /// </summary>
        public static string SMARTNET_Systems_Operation {
            get {
                return ResourceManager.GetString("SMARTNET_Systems_Operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMARTZONE-OMNILINK Multizone Operation.
        /// </summary>
        public static string SMARTZONE_OMNILINK_Multizone_Operation {
            get {
                return ResourceManager.GetString("SMARTZONE_OMNILINK_Multizone_Operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SMARTZONE Systems Operation.
        /// </summary>
        public static string SMARTZONE_Systems_Operation {
            get {
                return ResourceManager.GetString("SMARTZONE_Systems_Operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soft ID Username.
        /// </summary>
        public static string Soft_ID_Username {
            get {
                return ResourceManager.GetString("Soft_ID_Username", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An invalid Soft ID Username in the radio prevents processing radio data to configure the online system(s).
        /// </summary>
        public static string Soft_ID_Username_In_Radio_Causes_Invalid {
            get {
                return ResourceManager.GetString("Soft_ID_Username_In_Radio_Causes_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source directory not found.
        /// </summary>
        public static string Source_directory_not_found {
            get {
                return ResourceManager.GetString("Source_directory_not_found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space Radio ID.
        /// </summary>
        public static string Space_Radio_ID {
            get {
                return ResourceManager.GetString("Space_Radio_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space Radio IP Address.
        /// </summary>
        public static string Space_Radio_IP_Address {
            get {
                return ResourceManager.GetString("Space_Radio_IP_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spanish Language.
        /// </summary>
        public static string Spanish_Language_ID {
            get {
                return ResourceManager.GetString("Spanish_Language_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Special Key Loaded.
        /// </summary>
        public static string Special_Key_Loaded {
            get {
                return ResourceManager.GetString("Special_Key_Loaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spec Key Report.
        /// </summary>
        public static string SpecKeyReport_ID {
            get {
                return ResourceManager.GetString("SpecKeyReport_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Srecord.
        /// </summary>
        public static string Srecord_ID {
            get {
                return ResourceManager.GetString("Srecord_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Srecord S3 Successfully Created from.
        /// </summary>
        public static string Srecord_S3_successfully_created_from {
            get {
                return ResourceManager.GetString("Srecord_S3_successfully_created_from", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Comparator.
        /// </summary>
        public static string Start_Comparator {
            get {
                return ResourceManager.GetString("Start_Comparator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starts/Ends the Codeplug Comparator.
        /// </summary>
        public static string Start_End_the_Codeplug_Comparator {
            get {
                return ResourceManager.GetString("Start_End_the_Codeplug_Comparator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string Start_Id {
            get {
                return ResourceManager.GetString("Start_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to started.
        /// </summary>
        public static string Started_Id {
            get {
                return ResourceManager.GetString("Started_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static Channels Table.
        /// </summary>
        public static string Static_Channels_Table {
            get {
                return ResourceManager.GetString("Static_Channels_Table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string Status_Id {
            get {
                return ResourceManager.GetString("Status_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;String1&apos; is not a valid value.
        /// </summary>
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;String2&apos; is not a valid value.
        /// </summary>
        public static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sts Msg Index: ;.
        /// </summary>
        public static string Sts_Msg_Index_Colon_Space {
            get {
                return ResourceManager.GetString("Sts_Msg_Index_Colon_Space", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subscriber Air Interface IP Address.
        /// </summary>
        public static string Subscriber_Air_Interface_IP_Address {
            get {
                return ResourceManager.GetString("Subscriber_Air_Interface_IP_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subscriber IP Address.
        /// </summary>
        public static string Subscriber_IP_Address {
            get {
                return ResourceManager.GetString("Subscriber_IP_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subscriber IP Address 1.
        /// </summary>
        public static string Subscriber_IP_Address_1 {
            get {
                return ResourceManager.GetString("Subscriber_IP_Address_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SUCCESSFUL.
        /// </summary>
        public static string SUCCESS_All_Uppercase_Id {
            get {
                return ResourceManager.GetString("SUCCESS_All_Uppercase_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to success.
        /// </summary>
        public static string Success_Id {
            get {
                return ResourceManager.GetString("Success_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suppress packing with invalid fields popup.
        /// </summary>
        public static string Suppress_packing_with_invalid_fields_popup {
            get {
                return ResourceManager.GetString("Suppress_packing_with_invalid_fields_popup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swati Table.
        /// </summary>
        public static string SwatiTable_Id {
            get {
                return ResourceManager.GetString("SwatiTable_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switches.
        /// </summary>
        public static string Switches_ID {
            get {
                return ResourceManager.GetString("Switches_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Group ID.
        /// </summary>
        public static string System_Group_ID {
            get {
                return ResourceManager.GetString("System_Group_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Group Number.
        /// </summary>
        public static string System_Group_Number {
            get {
                return ResourceManager.GetString("System_Group_Number", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System ID.
        /// </summary>
        public static string System_ID {
            get {
                return ResourceManager.GetString("System_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Key.
        /// </summary>
        public static string System_Key {
            get {
                return ResourceManager.GetString("System_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Key files location changes will go into affect after closing and opening Device Configuration or reopening of this file.
        /// </summary>
        public static string System_Key_Files_Location_changes_will_go {
            get {
                return ResourceManager.GetString("System_Key_Files_Location_changes_will_go", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Key must be loaded for the System Key Report.
        /// </summary>
        public static string System_Key_must_be_loaded_for_the_System {
            get {
                return ResourceManager.GetString("System_Key_must_be_loaded_for_the_System", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Key Report.
        /// </summary>
        public static string System_Key_Report {
            get {
                return ResourceManager.GetString("System_Key_Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Key validation error.
        /// </summary>
        public static string System_Key_validation_error {
            get {
                return ResourceManager.GetString("System_Key_validation_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Key validation error: No Trunking Systems in the codeplug.
        /// </summary>
        public static string System_Key_validation_error_No_Trunking_Systems_in_the_codeplug {
            get {
                return ResourceManager.GetString("System_Key_validation_error_No_Trunking_Systems_in_the_codeplug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Keys Location.
        /// </summary>
        public static string System_Keys_Location {
            get {
                return ResourceManager.GetString("System_Keys_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Name.
        /// </summary>
        public static string System_Name {
            get {
                return ResourceManager.GetString("System_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System.Printing.PrintSystemException: 1705: The printer reported an error (printing failed due to an unknown reason)..
        /// </summary>
        public static string System_Printing_PrintSystemException {
            get {
                return ResourceManager.GetString("System_Printing_PrintSystemException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System: Type.
        /// </summary>
        public static string System_Type {
            get {
                return ResourceManager.GetString("System_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup Failsoft.
        /// </summary>
        public static string Talkgroup_Failsoft {
            get {
                return ResourceManager.GetString("Talkgroup_Failsoft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup ID.
        /// </summary>
        public static string Talkgroup_ID {
            get {
                return ResourceManager.GetString("Talkgroup_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Talkgroup Table.
        /// </summary>
        public static string Talkgroup_Table {
            get {
                return ResourceManager.GetString("Talkgroup_Table", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBD.
        /// </summary>
        public static string TBD_ID {
            get {
                return ResourceManager.GetString("TBD_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TCH1.
        /// </summary>
        public static string TCH1_Id {
            get {
                return ResourceManager.GetString("TCH1_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TCH2.
        /// </summary>
        public static string TCH2_Id {
            get {
                return ResourceManager.GetString("TCH2_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TCH3.
        /// </summary>
        public static string TCH3_Id {
            get {
                return ResourceManager.GetString("TCH3_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TCH4.
        /// </summary>
        public static string TCH4_Id {
            get {
                return ResourceManager.GetString("TCH4_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TDMA Operation.
        /// </summary>
        public static string TDMA_Operation {
            get {
                return ResourceManager.GetString("TDMA_Operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template File Does Not Exist.
        /// </summary>
        public static string Template_File_Does_Not_Exist {
            get {
                return ResourceManager.GetString("Template_File_Does_Not_Exist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template Not Supported.
        /// </summary>
        public static string Template_Not_Supported {
            get {
                return ResourceManager.GetString("Template_Not_Supported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TEMPLATES.
        /// </summary>
        public static string Templates_ID {
            get {
                return ResourceManager.GetString("Templates_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test.
        /// </summary>
        public static string test_ID {
            get {
                return ResourceManager.GetString("test_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Flow Direction.
        /// </summary>
        public static string Text_Flow_Direction_ID {
            get {
                return ResourceManager.GetString("Text_Flow_Direction_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string Text_Id {
            get {
                return ResourceManager.GetString("Text_Id", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The AKA Data Admin Application not installed on this system.Please send your request from Code Plug: Codeplug Editor &amp; Radio Device Programming Features - PC Code Plug Security - Establish Certificates, Certificate Authorities along with your System laptop to the Customer Programming Software (CPS) Support Hotline.
        /// </summary>
        public static string The_AKA_Data_Admin_Application_not_installed_on_this_system {
            get {
                return ResourceManager.GetString("The_AKA_Data_Admin_Application_not_installed_on_this_system", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The application could not communicate with the Automatic Registration Server (ARS).
        /// </summary>
        public static string The_application_could_not_communicate_with_the_Automatic_Registration_Server_ARS {
            get {
                return ResourceManager.GetString("The_application_could_not_communicate_with_the_Automatic_Registration_Server_ARS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Application has encountered an invalid field. Please contact Pritatro Support for assistance.
        /// </summary>
        public static string The_Application_has_encountered_invalid_field_Please_contact_Pritatro_Support_for_assistance {
            get {
                return ResourceManager.GetString("The_Application_has_encountered_invalid_field_Please_contact_Pritatro_Support_for_assistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The ARS Data Admin Application not installed on this system.Please send your request from Code Plug: Codeplug Editor &amp; Radio Device Programming Features - PC Code Plug Security - Establish Certificates, Certificate Authorities along with your System laptop to the Customer Programming Software (CPS) Support Hotline.
        /// </summary>
        public static string The_ARS_Data_Admin_Application_not_installed_on_this_system {
            get {
                return ResourceManager.GetString("The_ARS_Data_Admin_Application_not_installed_on_this_system", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The ARS XML file is not available in the installation directory..
        /// </summary>
        public static string The_ARS_XML_file_is_not_available {
            get {
                return ResourceManager.GetString("The_ARS_XML_file_is_not_available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The codeplug contains invalid fields. Please correct them and try again.
        /// </summary>
        public static string The_codeplug_contains_invalid_fields_Please_correct_them_and_try_again {
            get {
                return ResourceManager.GetString("The_codeplug_contains_invalid_fields_Please_correct_them_and_try_again", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The DVRS Location Does Not Exist Or Is Not Reachable.
        /// </summary>
        public static string The_DVRS_Location_Does_Not_Exist_Or_Is_Not_Reachable {
            get {
                return ResourceManager.GetString("The_DVRS_Location_Does_Not_Exist_Or_Is_Not_Reachable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The FLASHport upgrade.
        /// </summary>
        public static string The_FLASHport_upgrade {
            get {
                return ResourceManager.GetString("The_FLASHport_upgrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following ARS Data records have CA certificates that are about to expire.
        /// </summary>
        public static string The_following_ARS_Data_records_have_CA_certificates_that_are_about_to_expire {
            get {
                return ResourceManager.GetString("The_following_ARS_Data_records_have_CA_certificates_that_are_about_to_expire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following ARS Data records have CA certificates that have expired.
        /// </summary>
        public static string The_following_ARS_Data_records_have_CA_certificates_that_have_expired {
            get {
                return ResourceManager.GetString("The_following_ARS_Data_records_have_CA_certificates_that_have_expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following ARS Data records have Client certificates that are about to expire.
        /// </summary>
        public static string The_following_ARS_Data_records_have_Client_certificates_that_are_about_to_expire {
            get {
                return ResourceManager.GetString("The_following_ARS_Data_records_have_Client_certificates_that_are_about_to_expire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The following ARS Data records have Client certificates that have expired.
        /// </summary>
        public static string The_following_ARS_Data_records_have_Client_certificates_that_have_expired {
            get {
                return ResourceManager.GetString("The_following_ARS_Data_records_have_Client_certificates_that_have_expired", resourceCulture);
            }
        }
    }
}
