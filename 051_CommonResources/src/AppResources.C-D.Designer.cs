namespace CommonResources {
    using System;
    
    
    public partial class AppResources {

        /// <summary>
        ///   Looks up a localized string similar to Sys Type.
        /// </summary>
        public static string Cnv_Sys_Type {
            get {
                return ResourceManager.GetString("Cnv_Sys_Type", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add/Delete 800MHz Control Channels.
        /// </summary>
        public static string CO_AddDelete800MHzControlChannels {
            get {
                return ResourceManager.GetString("CO_AddDelete800MHzControlChannels", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add/Delete ASTRO 25 800MHz Control Channels.
        /// </summary>
        public static string CO_AddDeleteASTRO25800MHzControlChannels {
            get {
                return ResourceManager.GetString("CO_AddDeleteASTRO25800MHzControlChannels", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add/Delete ASTRO 25 OBT Control Channels.
        /// </summary>
        public static string CO_AddDeleteASTRO25OBTControlChannels {
            get {
                return ResourceManager.GetString("CO_AddDeleteASTRO25OBTControlChannels", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add/Delete OBT Control Channels.
        /// </summary>
        public static string CO_AddDeleteOBTControlChannels {
            get {
                return ResourceManager.GetString("CO_AddDeleteOBTControlChannels", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add/Delete Trunking Subfleets.
        /// </summary>
        public static string CO_AddDeleteTrunkingSubfleets {
            get {
                return ResourceManager.GetString("CO_AddDeleteTrunkingSubfleets", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add/Delete Trunking Talkgroups.
        /// </summary>
        public static string CO_AddDeleteTrunkingTalkgroups {
            get {
                return ResourceManager.GetString("CO_AddDeleteTrunkingTalkgroups", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Trunking Personalities.
        /// </summary>
        public static string CO_AddTrunkingPersonalities {
            get {
                return ResourceManager.GetString("CO_AddTrunkingPersonalities", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add Trunking Systems.
        /// </summary>
        public static string CO_AddTrunkingSystems {
            get {
                return ResourceManager.GetString("CO_AddTrunkingSystems", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enable Cloning Operations.
        /// </summary>
        public static string CO_EnableCloningOperations {
            get {
                return ResourceManager.GetString("CO_EnableCloningOperations", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Write Protect Subscriber Radio.
        /// </summary>
        public static string CO_WriteProtectRadio {
            get {
                return ResourceManager.GetString("CO_WriteProtectRadio", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Archive must first be opened, in order to continue in this mode.
        /// </summary>
        public static string Codeplug_Archive_mush_first_be_opened_in_order_to_continue_in_this_mode {
            get {
                return ResourceManager.GetString("Codeplug_Archive_mush_first_be_opened_in_order_to_continue_in_this_mode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Comparison.
        /// </summary>
        public static string Codeplug_Comparison {
            get {
                return ResourceManager.GetString("Codeplug_Comparison", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Configuration.
        /// </summary>
        public static string Codeplug_Configuration {
            get {
                return ResourceManager.GetString("Codeplug_Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Feature Set.
        /// </summary>
        public static string Codeplug_Feature_Set {
            get {
                return ResourceManager.GetString("Codeplug_Feature_Set", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Fields.
        /// </summary>
        public static string Codeplug_Fields {
            get {
                return ResourceManager.GetString("Codeplug_Fields", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Functions.
        /// </summary>
        public static string Codeplug_Functions {
            get {
                return ResourceManager.GetString("Codeplug_Functions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug has Invalid fields. Please correct them and try again.
        /// </summary>
        public static string Codeplug_has_Invalid_fields_Please_correct_them_and_try_again {
            get {
                return ResourceManager.GetString("Codeplug_has_Invalid_fields_Please_correct_them_and_try_again", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Id.
        /// </summary>
        public static string Codeplug_Id {
            get {
                return ResourceManager.GetString("Codeplug_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A codeplug must be opened in order to perform a search operation..
        /// </summary>
        public static string Codeplug_must_be_opened_in_order_to_perform_search_operation {
            get {
                return ResourceManager.GetString("Codeplug_must_be_opened_in_order_to_perform_search_operation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A codeplug must be opened before Cloning Express may be used..
        /// </summary>
        public static string codeplug_must_open_before_Clone_Express_use {
            get {
                return ResourceManager.GetString("codeplug_must_open_before_Clone_Express_use", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A codeplug must be opened before Clone Radio may be used..
        /// </summary>
        public static string codeplug_must_open_before_Clone_Radio_use {
            get {
                return ResourceManager.GetString("codeplug_must_open_before_Clone_Radio_use", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The codeplug must be opened before it is possible to use the selected function..
        /// </summary>
        public static string codeplug_must_open_before_this_function_use {
            get {
                return ResourceManager.GetString("codeplug_must_open_before_this_function_use", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A codeplug must be opened before it is possible to write to a radio..
        /// </summary>
        public static string codeplug_must_open_before_writing_radio {
            get {
                return ResourceManager.GetString("codeplug_must_open_before_writing_radio", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Navigation and Toolbar Features.
        /// </summary>
        public static string Codeplug_Navigation_and_Toolbar_Features {
            get {
                return ResourceManager.GetString("Codeplug_Navigation_and_Toolbar_Features", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Not Opened.
        /// </summary>
        public static string Codeplug_Not_Opened {
            get {
                return ResourceManager.GetString("Codeplug_Not_Opened", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Object is null.
        /// </summary>
        public static string Codeplug_Object_is_null {
            get {
                return ResourceManager.GetString("Codeplug_Object_is_null", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Password:.
        /// </summary>
        public static string Codeplug_Password {
            get {
                return ResourceManager.GetString("Codeplug_Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug Password.
        /// </summary>
        public static string Codeplug_Password_Without_Colon {
            get {
                return ResourceManager.GetString("Codeplug_Password_Without_Colon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug upgrade failed.
        /// </summary>
        public static string Codeplug_upgrade_failed {
            get {
                return ResourceManager.GetString("Codeplug_upgrade_failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug could not be validated.
        /// </summary>
        public static string Codeplug_validation_failed {
            get {
                return ResourceManager.GetString("Codeplug_validation_failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug version is older than radio codeplug version..
        /// </summary>
        public static string Codeplug_version_is_older_than_radio_codeplug_version {
            get {
                return ResourceManager.GetString("Codeplug_version_is_older_than_radio_codeplug_version", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Codeplug View.
        /// </summary>
        public static string Codeplug_View {
            get {
                return ResourceManager.GetString("Codeplug_View", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Collaborative Phase 1.
        /// </summary>
        public static string Collaborative_Phase_1 {
            get {
                return ResourceManager.GetString("Collaborative_Phase_1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Collection of codeplug items is null.
        /// </summary>
        public static string collection_of_codeplug_items_is_null {
            get {
                return ResourceManager.GetString("collection_of_codeplug_items_is_null", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Color Id.
        /// </summary>
        public static string Color_Id {
            get {
                return ResourceManager.GetString("Color_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to , APX6500, APX7000,.
        /// </summary>
        public static string Comma_APX6500_Comma_APX7000_Comma {
            get {
                return ResourceManager.GetString("Comma_APX6500_Comma_APX7000_Comma", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Communication Error.
        /// </summary>
        public static string Communication_Error {
            get {
                return ResourceManager.GetString("Communication_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Communication Method.
        /// </summary>
        public static string Communication_Method {
            get {
                return ResourceManager.GetString("Communication_Method", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Communication with radio failed. Please cycle radio power and check connections.
        /// </summary>
        public static string Communication_with_radio_failed_Please_cycle_radio_power_and_check_connections {
            get {
                return ResourceManager.GetString("Communication_with_radio_failed_Please_cycle_radio_power_and_check_connections", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comparator Options.
        /// </summary>
        public static string Comparator_Options {
            get {
                return ResourceManager.GetString("Comparator_Options", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comparator Report.
        /// </summary>
        public static string Comparator_Report {
            get {
                return ResourceManager.GetString("Comparator_Report", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot compare codeplugs with the different version number formats.
        /// </summary>
        public static string Compare_Versions_Bad_Format {
            get {
                return ResourceManager.GetString("Compare_Versions_Bad_Format", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Incompatible Source codeplug has expanded MDC ID or Individual Call IDs that cannot be represented with the Target code plug. These radio IDs will not be copied.
        /// </summary>
        public static string Compatibility_error_The_source_codeplug_supports_expanded_MDC_ID {
            get {
                return ResourceManager.GetString("Compatibility_error_The_source_codeplug_supports_expanded_MDC_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Complete CBI Programming.
        /// </summary>
        public static string Complete_CBI_Programming {
            get {
                return ResourceManager.GetString("Complete_CBI_Programming", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Completed Successfully.
        /// </summary>
        public static string Completed_Successfully {
            get {
                return ResourceManager.GetString("Completed_Successfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Deleting.
        /// </summary>
        public static string Confirm_Deleting {
            get {
                return ResourceManager.GetString("Confirm_Deleting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Deletion.
        /// </summary>
        public static string Confirm_Deletion_ID {
            get {
                return ResourceManager.GetString("Confirm_Deletion_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Id
        ///.
        /// </summary>
        public static string Confirm_Id {
            get {
                return ResourceManager.GetString("Confirm_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Codeplug Password:.
        /// </summary>
        public static string Confirm_Password {
            get {
                return ResourceManager.GetString("Confirm_Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Codeplug Password.
        /// </summary>
        public static string Confirm_Password_No_Colon {
            get {
                return ResourceManager.GetString("Confirm_Password_No_Colon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Saving.
        /// </summary>
        public static string Confirm_Saving {
            get {
                return ResourceManager.GetString("Confirm_Saving", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connect Failed.
        /// </summary>
        public static string Connect_Failed {
            get {
                return ResourceManager.GetString("Connect_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting opened codeplug to radio.
        /// </summary>
        public static string Connecting_opened_to_radio {
            get {
                return ResourceManager.GetString("Connecting_opened_to_radio", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connecting To Radio.
        /// </summary>
        public static string Connecting_To_Radio {
            get {
                return ResourceManager.GetString("Connecting_To_Radio", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection Id.
        /// </summary>
        public static string Connection_Id {
            get {
                return ResourceManager.GetString("Connection_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connection Type.
        /// </summary>
        public static string Connection_Type {
            get {
                return ResourceManager.GetString("Connection_Type", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Console Aliases List file is empty..
        /// </summary>
        public static string Console_Aliases_List_File_Empty {
            get {
                return ResourceManager.GetString("Console_Aliases_List_File_Empty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setting {0} is missing.
        /// </summary>
        public static string ConsoleAliasesListSetting_Missing {
            get {
                return ResourceManager.GetString("ConsoleAliasesListSetting_Missing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Constructor End.
        /// </summary>
        public static string Constructor_End {
            get {
                return ResourceManager.GetString("Constructor_End", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Constructor Start.
        /// </summary>
        public static string Constructor_Start {
            get {
                return ResourceManager.GetString("Constructor_Start", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Constructor To Activated.
        /// </summary>
        public static string Constructor_To_Activated {
            get {
                return ResourceManager.GetString("Constructor_To_Activated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Constructor To Loaded.
        /// </summary>
        public static string Constructor_To_Loaded {
            get {
                return ResourceManager.GetString("Constructor_To_Loaded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Constructor To Shown.
        /// </summary>
        public static string Constructor_To_Shown {
            get {
                return ResourceManager.GetString("Constructor_To_Shown", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contact Alias.
        /// </summary>
        public static string Contact_Alias {
            get {
                return ResourceManager.GetString("Contact_Alias", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contact Combined Data Maximum.
        /// </summary>
        public static string Contact_Combined_Data_Max {
            get {
                return ResourceManager.GetString("Contact_Combined_Data_Max", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Order Indicator.
        /// </summary>
        public static string Contact_Data_Order_Indicator {
            get {
                return ResourceManager.GetString("Contact_Data_Order_Indicator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contact Id.
        /// </summary>
        public static string Contact_Id {
            get {
                return ResourceManager.GetString("Contact_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contact Name.
        /// </summary>
        public static string Contact_Name {
            get {
                return ResourceManager.GetString("Contact_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contact Selection.
        /// </summary>
        public static string Contact_Selection {
            get {
                return ResourceManager.GetString("Contact_Selection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contact Alias Id.
        /// </summary>
        public static string ContactAlias_Id {
            get {
                return ResourceManager.GetString("ContactAlias_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contacts Id.
        /// </summary>
        public static string Contacts_Id {
            get {
                return ResourceManager.GetString("Contacts_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Content Id.
        /// </summary>
        public static string Content_Id {
            get {
                return ResourceManager.GetString("Content_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Continue Read Write.
        /// </summary>
        public static string Continue_Read_Write {
            get {
                return ResourceManager.GetString("Continue_Read_Write", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control Channels.
        /// </summary>
        public static string Control_Channels {
            get {
                return ResourceManager.GetString("Control_Channels", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control Head O3.
        /// </summary>
        public static string Control_Head_O3 {
            get {
                return ResourceManager.GetString("Control_Head_O3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control Head O5.
        /// </summary>
        public static string Control_Head_O5 {
            get {
                return ResourceManager.GetString("Control_Head_O5", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Control Head O9.
        /// </summary>
        public static string Control_Head_O9 {
            get {
                return ResourceManager.GetString("Control_Head_O9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Controls Id.
        /// </summary>
        public static string Controls_Id {
            get {
                return ResourceManager.GetString("Controls_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Controls which fields are visible in Codeplug Configuration Mode.
        /// </summary>
        public static string Controls_which_fields_are_visible_in_Codeplug_Configuration_Mode {
            get {
                return ResourceManager.GetString("Controls_which_fields_are_visible_in_Codeplug_Configuration_Mode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ASTRO.
        /// </summary>
        public static string Conv_ASTRO {
            get {
                return ResourceManager.GetString("Conv_ASTRO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ConV.:.
        /// </summary>
        public static string ConV_dot_colon {
            get {
                return ResourceManager.GetString("ConV_dot_colon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MDC.
        /// </summary>
        public static string Conv_MDC {
            get {
                return ResourceManager.GetString("Conv_MDC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Alias Lists.
        /// </summary>
        public static string Conventional_Alias_Lists {
            get {
                return ResourceManager.GetString("Conventional_Alias_Lists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Available Menu Items.
        /// </summary>
        public static string Conventional_Available_Menu_Items {
            get {
                return ResourceManager.GetString("Conventional_Available_Menu_Items", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventional:.
        /// </summary>
        public static string Conventional_Colon {
            get {
                return ResourceManager.GetString("Conventional_Colon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventional: .
        /// </summary>
        public static string Conventional_Colon_space {
            get {
                return ResourceManager.GetString("Conventional_Colon_space", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventional Configuration.
        /// </summary>
        public static string Conventional_Configuration {
            get {
                return ResourceManager.GetString("Conventional_Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Emergency Profiles.
        /// </summary>
        public static string Conventional_Emergency_Profiles {
            get {
                return ResourceManager.GetString("Conventional_Emergency_Profiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventional Id.
        /// </summary>
        public static string Conventional_Id {
            get {
                return ResourceManager.GetString("Conventional_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Index: .
        /// </summary>
        public static string Conventional_Index_Colon_Space {
            get {
                return ResourceManager.GetString("Conventional_Index_Colon_Space", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Personality.
        /// </summary>
        public static string Conventional_Personality {
            get {
                return ResourceManager.GetString("Conventional_Personality", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected Menu Items.
        /// </summary>
        public static string Conventional_Selected_Menu_Items {
            get {
                return ResourceManager.GetString("Conventional_Selected_Menu_Items", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conventional System.
        /// </summary>
        public static string Conventional_System {
            get {
                return ResourceManager.GetString("Conventional_System", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tactical Rekey.
        /// </summary>
        public static string Conventional_Tactical_Rekey {
            get {
                return ResourceManager.GetString("Conventional_Tactical_Rekey", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Voting Scan.
        /// </summary>
        public static string Conventional_Voting_Scan {
            get {
                return ResourceManager.GetString("Conventional_Voting_Scan", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wide.
        /// </summary>
        public static string Conventional_Wide {
            get {
                return ResourceManager.GetString("Conventional_Wide", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conversion directory not found.
        /// </summary>
        public static string Conversion_directory_not_found {
            get {
                return ResourceManager.GetString("Conversion_directory_not_found", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Convert Id.
        /// </summary>
        public static string Convert_Id {
            get {
                return ResourceManager.GetString("Convert_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Convert PBT To Srecord.
        /// </summary>
        public static string Convert_PBT_To_Srecord {
            get {
                return ResourceManager.GetString("Convert_PBT_To_Srecord", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Convert PBT To Srecord (S3 Type).
        /// </summary>
        public static string Convert_PBT_To_Srecord_S3 {
            get {
                return ResourceManager.GetString("Convert_PBT_To_Srecord_S3", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Convert Status.
        /// </summary>
        public static string Convert_Status {
            get {
                return ResourceManager.GetString("Convert_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Converts all selected .WAV files in the input location.
        /// </summary>
        public static string Converts_all_selected_wav_files_in_the_input_location {
            get {
                return ResourceManager.GetString("Converts_all_selected_wav_files_in_the_input_location", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copy All Fields From Current Page.
        /// </summary>
        public static string Copy_All_Fields_Current_Page {
            get {
                return ResourceManager.GetString("Copy_All_Fields_Current_Page", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copy all fields on the current page.
        /// </summary>
        public static string Copy_all_fields_on_the_current_page {
            get {
                return ResourceManager.GetString("Copy_all_fields_on_the_current_page", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copy Id.
        /// </summary>
        public static string Copy_Id {
            get {
                return ResourceManager.GetString("Copy_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copy of.
        /// </summary>
        public static string Copy_of {
            get {
                return ResourceManager.GetString("Copy_of", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string Copy_Tooltip {
            get {
                return ResourceManager.GetString("Copy_Tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized copyright notice listing the supported radio models.
        /// </summary>
        public static string Copyright_2008_2010_Pritatro_Incorporated_All_rights_reserved_Supported_APX6000_APX650_APX7000_APX7500_and {
            get {
                return ResourceManager.GetString("Copyright_2008_2010_Pritatro_Incorporated_All_rights_reserved_Supported_APX6000_APX650_APX7000_APX7500_and", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized copyright notice.
        /// </summary>
        public static string Copyright_2008_2011_Pritatro_Solutions_Incorporated {
            get {
                return ResourceManager.GetString("Copyright_2008_2011_Pritatro_Solutions_Incorporated", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Copyright Id.
        /// </summary>
        public static string Copyright_ID {
            get {
                return ResourceManager.GetString("Copyright_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to could not be opened..
        /// </summary>
        public static string could_not_be_opened {
            get {
                return ResourceManager.GetString("could_not_be_opened", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to could not be used. Please select an image file in one of the supported formats.
        /// </summary>
        public static string could_not_be_used_Please_select_an_image_file_in_one_of_the_supported_formats {
            get {
                return ResourceManager.GetString("could_not_be_used_Please_select_an_image_file_in_one_of_the_supported_formats", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not find a supported radio connected to a USB port.
        /// </summary>
        public static string Could_not_find_a_radio_connected_to_a_USB_port {
            get {
                return ResourceManager.GetString("Could_not_find_a_radio_connected_to_a_USB_port", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not retrieve Radio Security Information.
        /// </summary>
        public static string Could_not_retrieve_Radio_Securtiry_Information {
            get {
                return ResourceManager.GetString("Could_not_retrieve_Radio_Securtiry_Information", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not validate codeplug Owner System ID, without it the radio will not transmit as designed..
        /// </summary>
        public static string Could_not_validate_codeplug_Owner_System_ID {
            get {
                return ResourceManager.GetString("Could_not_validate_codeplug_Owner_System_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Coverage Type.
        /// </summary>
        public static string Coverage_Type {
            get {
                return ResourceManager.GetString("Coverage_Type", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cpg Nav.
        /// </summary>
        public static string Cpg_Nav {
            get {
                return ResourceManager.GetString("Cpg_Nav", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS Auto Loads All Software System Key files.
        /// </summary>
        public static string CPS_Auto_Loads_All_Software_System_Key_files {
            get {
                return ResourceManager.GetString("CPS_Auto_Loads_All_Software_System_Key_files", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS Export DV-RS XML Files.
        /// </summary>
        public static string CPS_Export_DVRS_XML_Files {
            get {
                return ResourceManager.GetString("CPS_Export_DVRS_XML_Files", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS Help.
        /// </summary>
        public static string CPS_Help {
            get {
                return ResourceManager.GetString("CPS_Help", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS Help Topics.
        /// </summary>
        public static string CPS_Help_Topics {
            get {
                return ResourceManager.GetString("CPS_Help_Topics", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS Id.
        /// </summary>
        public static string CPS_Id {
            get {
                return ResourceManager.GetString("CPS_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS Language.
        /// </summary>
        public static string CPS_Language {
            get {
                return ResourceManager.GetString("CPS_Language", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS Language. Changes will go into effect when the application is next started.
        /// </summary>
        public static string CPS_Language_changes_will_go_into {
            get {
                return ResourceManager.GetString("CPS_Language_changes_will_go_into", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS Options.
        /// </summary>
        public static string CPS_Options {
            get {
                return ResourceManager.GetString("CPS_Options", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS Session Inactivity Timeout Timer.
        /// </summary>
        public static string CPS_Session_Inactivity_Timeout_Timer {
            get {
                return ResourceManager.GetString("CPS_Session_Inactivity_Timeout_Timer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS session Inactivity Timer (1 to 4 minutes).
        /// </summary>
        public static string CPS_session_Inactivity_Timer_1_to_4_minutes {
            get {
                return ResourceManager.GetString("CPS_session_Inactivity_Timer_1_to_4_minutes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CPS version installed is not current and codeplug version does not match radio version.
        /// </summary>
        public static string CPS_version_is_not_current {
            get {
                return ResourceManager.GetString("CPS_version_is_not_current", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create a new custom view.
        /// </summary>
        public static string Create_a_new_custom_view {
            get {
                return ResourceManager.GetString("Create_a_new_custom_view", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Batch Radio List.
        /// </summary>
        public static string Create_Batch_Radio_List {
            get {
                return ResourceManager.GetString("Create_Batch_Radio_List", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Codeplug.
        /// </summary>
        public static string Create_Codeplug {
            get {
                return ResourceManager.GetString("Create_Codeplug", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create New Custom View File.
        /// </summary>
        public static string Create_New_Custom_View_File {
            get {
                return ResourceManager.GetString("Create_New_Custom_View_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create Template Suspension.
        /// </summary>
        public static string Create_Template_suspension {
            get {
                return ResourceManager.GetString("Create_Template_suspension", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Creating A New Custom View File.
        /// </summary>
        public static string Creating_A_New_Custom_View_File {
            get {
                return ResourceManager.GetString("Creating_A_New_Custom_View_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Critical App Failure.
        /// </summary>
        public static string Critical_App_Failure {
            get {
                return ResourceManager.GetString("Critical_App_Failure", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Comma-delimited files|*.csv.
        /// </summary>
        public static string Csv_files_Filter {
            get {
                return ResourceManager.GetString("Csv_files_Filter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current FLASHcode.
        /// </summary>
        public static string Current_FLASHcode {
            get {
                return ResourceManager.GetString("Current_FLASHcode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current FLASHcode Feature Value.
        /// </summary>
        public static string Current_FLASHcode_Feature_Value {
            get {
                return ResourceManager.GetString("Current_FLASHcode_Feature_Value", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current Id.
        /// </summary>
        public static string Current_Id {
            get {
                return ResourceManager.GetString("Current_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current Password.
        /// </summary>
        public static string Current_Password {
            get {
                return ResourceManager.GetString("Current_Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Group Number.
        /// </summary>
        public static string Custom_Group_Number {
            get {
                return ResourceManager.GetString("Custom_Group_Number", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Primary ID.
        /// </summary>
        public static string Custom_Primary_ID {
            get {
                return ResourceManager.GetString("Custom_Primary_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Productivity Choices.
        /// </summary>
        public static string Custom_Productivity_Choices {
            get {
                return ResourceManager.GetString("Custom_Productivity_Choices", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom System ID.
        /// </summary>
        public static string Custom_System_ID {
            get {
                return ResourceManager.GetString("Custom_System_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom View*.
        /// </summary>
        public static string Custom_View {
            get {
                return ResourceManager.GetString("Custom_View", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom View Configuration.
        /// </summary>
        public static string Custom_View_Configuration {
            get {
                return ResourceManager.GetString("Custom_View_Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Going to Custom View Configuration Mode. Selections to add and remove items from the active Custom View will be retained..
        /// </summary>
        public static string Custom_View_Configuration_Mode_Warning {
            get {
                return ResourceManager.GetString("Custom_View_Configuration_Mode_Warning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom View Suspension.
        /// </summary>
        public static string Custom_View_Suspension {
            get {
                return ResourceManager.GetString("Custom_View_Suspension", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Views.
        /// </summary>
        public static string Custom_Views {
            get {
                return ResourceManager.GetString("Custom_Views", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom Views Files (*.cvn)|*.cvn|All Files (*.*)|*.*.
        /// </summary>
        public static string Custom_Views_Filter {
            get {
                return ResourceManager.GetString("Custom_Views_Filter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Custom WACN ID.
        /// </summary>
        public static string Custom_WACN_ID {
            get {
                return ResourceManager.GetString("Custom_WACN_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Customize Id.
        /// </summary>
        public static string Customize_Id {
            get {
                return ResourceManager.GetString("Customize_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Customized Group Number.
        /// </summary>
        public static string Customized_Group_Number {
            get {
                return ResourceManager.GetString("Customized_Group_Number", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Customized Id.
        /// </summary>
        public static string Customized_Id {
            get {
                return ResourceManager.GetString("Customized_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Customized System ID.
        /// </summary>
        public static string Customized_System_ID {
            get {
                return ResourceManager.GetString("Customized_System_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Customized WACN ID.
        /// </summary>
        public static string Customized_WACN_ID {
            get {
                return ResourceManager.GetString("Customized_WACN_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to CVN file (*.cvn)|*.cvn.
        /// </summary>
        public static string CVN_file_Filter {
            get {
                return ResourceManager.GetString("CVN_file_Filter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to d.
        /// </summary>
        public static string d {
            get {
                return ResourceManager.GetString("d", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Configuration.
        /// </summary>
        public static string Data_Configuration {
            get {
                return ResourceManager.GetString("Data_Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Id.
        /// </summary>
        public static string Data_ID {
            get {
                return ResourceManager.GetString("Data_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Profile Status.
        /// </summary>
        public static string Data_Prof_Status {
            get {
                return ResourceManager.GetString("Data_Prof_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Profile Name.
        /// </summary>
        public static string Data_Profile_Name {
            get {
                return ResourceManager.GetString("Data_Profile_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Profiles.
        /// </summary>
        public static string Data_Profiles {
            get {
                return ResourceManager.GetString("Data_Profiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Profiles List.
        /// </summary>
        public static string Data_Profiles_List {
            get {
                return ResourceManager.GetString("Data_Profiles_List", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Profiles List Status.
        /// </summary>
        public static string Data_Profiles_List_Status {
            get {
                return ResourceManager.GetString("Data_Profiles_List_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data ranges may not be used across conventional and Wide Area systems, be sure to complete one range before starting the next..
        /// </summary>
        public static string Data_Range_Error {
            get {
                return ResourceManager.GetString("Data_Range_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Wide.
        /// </summary>
        public static string Data_Wide {
            get {
                return ResourceManager.GetString("Data_Wide", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Wide Status.
        /// </summary>
        public static string Data_Wide_Status {
            get {
                return ResourceManager.GetString("Data_Wide_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Wide Id.
        /// </summary>
        public static string DataWide_Id {
            get {
                return ResourceManager.GetString("DataWide_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Decrease Zoom.
        /// </summary>
        public static string Decrease_Zoom {
            get {
                return ResourceManager.GetString("Decrease_Zoom", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Decrement Id.
        /// </summary>
        public static string Decrement_Id {
            get {
                return ResourceManager.GetString("Decrement_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DEFAULT Id.
        /// </summary>
        public static string DEFAULT_Id {
            get {
                return ResourceManager.GetString("DEFAULT_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Define Access Level.
        /// </summary>
        public static string Define_Access_Level {
            get {
                return ResourceManager.GetString("Define_Access_Level", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Definitions MDC Conv.
        /// </summary>
        public static string Definitions_Conv_MDC {
            get {
                return ResourceManager.GetString("Definitions_Conv_MDC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DEK Id.
        /// </summary>
        public static string DEK_Id {
            get {
                return ResourceManager.GetString("DEK_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete Access Level ID.
        /// </summary>
        public static string Delete_Access_Level_ID {
            get {
                return ResourceManager.GetString("Delete_Access_Level_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete All.
        /// </summary>
        public static string Delete_All {
            get {
                return ResourceManager.GetString("Delete_All", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please delete any extra CallIDs or Contacts to enable more room to add a new extended Radio ID..
        /// </summary>
        public static string Delete_Extra_CallIDs_Or_Contacts {
            get {
                return ResourceManager.GetString("Delete_Extra_CallIDs_Or_Contacts", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete Id.
        /// </summary>
        public static string Delete_Id {
            get {
                return ResourceManager.GetString("Delete_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DEPOT:.
        /// </summary>
        public static string DEPOT_colon {
            get {
                return ResourceManager.GetString("DEPOT_colon", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Depot ID.
        /// </summary>
        public static string Depot_ID {
            get {
                return ResourceManager.GetString("Depot_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Depot View.
        /// </summary>
        public static string Depot_View {
            get {
                return ResourceManager.GetString("Depot_View", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Description Id.
        /// </summary>
        public static string Description_Id {
            get {
                return ResourceManager.GetString("Description_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device Access Password protection was abandoned for the selected device. If you want to use this device you should re-setup the password and re-format it..
        /// </summary>
        public static string Device_Access_Password_Abort {
            get {
                return ResourceManager.GetString("Device_Access_Password_Abort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The device is already formatted and contains valid data.
        /// </summary>
        public static string Device_already_formatted {
            get {
                return ResourceManager.GetString("Device_already_formatted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The device cannot be formatted at the moment. Please close any open files and folders on the device and try again. 
        ///If this error persists, clean up the device contents, and remove/reattach the device..
        /// </summary>
        public static string Device_cannot_be_formatted {
            get {
                return ResourceManager.GetString("Device_cannot_be_formatted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected device is corrupted. You may need to reformat it to resolve this issue..
        /// </summary>
        public static string Device_Corrupted {
            get {
                return ResourceManager.GetString("Device_Corrupted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device Id.
        /// </summary>
        public static string Device_Id {
            get {
                return ResourceManager.GetString("Device_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected device is incompatible with the current software version. Please upgrade CPS..
        /// </summary>
        public static string Device_Incompatible_Version {
            get {
                return ResourceManager.GetString("Device_Incompatible_Version", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device expires in next {0} day(s). Please copy all data to a CPS application. Data will expire on {1}..
        /// </summary>
        public static string Device_is_expired {
            get {
                return ResourceManager.GetString("Device_is_expired", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device Management.
        /// </summary>
        public static string Device_Management {
            get {
                return ResourceManager.GetString("Device_Management", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device Management Mode.
        /// </summary>
        public static string Device_Management_Mode {
            get {
                return ResourceManager.GetString("Device_Management_Mode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected device was not found on your system..
        /// </summary>
        public static string Device_not_found {
            get {
                return ResourceManager.GetString("Device_not_found", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected device was not reformatted..
        /// </summary>
        public static string Device_not_reformatted {
            get {
                return ResourceManager.GetString("Device_not_reformatted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device Operation Status.
        /// </summary>
        public static string Device_Operation_Status {
            get {
                return ResourceManager.GetString("Device_Operation_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device Password Setup.
        /// </summary>
        public static string Device_Password_Setup {
            get {
                return ResourceManager.GetString("Device_Password_Setup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Device Access Password protection was abandoned for the selected device. If you want to use this device you should re-setup the password..
        /// </summary>
        public static string Device_write_Abort {
            get {
                return ResourceManager.GetString("Device_write_Abort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Controls.
        /// </summary>
        public static string DeviceName_Id {
            get {
                return ResourceManager.GetString("DeviceName_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DMC_PLUS_AUDIO.
        /// </summary>
        public static string DINC_PLUS_AUDIO {
            get {
                return ResourceManager.GetString("DINC_PLUS_AUDIO", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Direct Mode Off.
        /// </summary>
        public static string Direct_Mode_Off {
            get {
                return ResourceManager.GetString("Direct_Mode_Off", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Direct Mode On.
        /// </summary>
        public static string Direct_Mode_On {
            get {
                return ResourceManager.GetString("Direct_Mode_On", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Directional Buttons.
        /// </summary>
        public static string Directional_Buttons {
            get {
                return ResourceManager.GetString("Directional_Buttons", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disable Emergency Call Indications Capable.
        /// </summary>
        public static string Disable_Emergency_Call_Indications_Capable {
            get {
                return ResourceManager.GetString("Disable_Emergency_Call_Indications_Capable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disable Password.
        /// </summary>
        public static string Disable_Password {
            get {
                return ResourceManager.GetString("Disable_Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disabled Id.
        /// </summary>
        public static string Disabled_Id {
            get {
                return ResourceManager.GetString("Disabled_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnect Radio but do not turn off.
        /// </summary>
        public static string Disconnect_Radio_but_do_not_turn_off {
            get {
                return ResourceManager.GetString("Disconnect_Radio_but_do_not_turn_off", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Display Id.
        /// </summary>
        public static string Display_Id {
            get {
                return ResourceManager.GetString("Display_Id", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Key Type.
        /// </summary>
        public static string Dlg_Key_Type {
            get {
                return ResourceManager.GetString("Dlg_Key_Type", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Owner System ID.
        /// </summary>
        public static string Dlg_Owner_System_ID {
            get {
                return ResourceManager.GetString("Dlg_Owner_System_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Write Protect.
        /// </summary>
        public static string Dlg_Write_Protect {
            get {
                return ResourceManager.GetString("Dlg_Write_Protect", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to reformat the device? All data on the device will be lost..
        /// </summary>
        public static string Do_you_want_to_reformat_device {
            get {
                return ResourceManager.GetString("Do_you_want_to_reformat_device", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selected device contains expired data. You may need to reformat it to clear the data..
        /// </summary>
        public static string Do_you_want_to_reformat_expired_device {
            get {
                return ResourceManager.GetString("Do_you_want_to_reformat_expired_device", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to save the changes?.
        /// </summary>
        public static string Do_You_Want_To_Save_The_Radio_List {
            get {
                return ResourceManager.GetString("Do_You_Want_To_Save_The_Radio_List", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Document Has Been Modified.
        /// </summary>
        public static string Document_being_Modified {
            get {
                return ResourceManager.GetString("Document_being_Modified", resourceCulture);
            }
        }
    }
}
