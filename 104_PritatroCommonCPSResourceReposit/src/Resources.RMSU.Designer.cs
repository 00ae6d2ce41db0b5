namespace Pritatro.CommonCPS.ResourceRepository {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic Updates.
        /// </summary>
        public static string RMSU_EnableAutoUpdates {
            get {
                return ResourceManager.GetString("RMSU_EnableAutoUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Passcode.
        /// </summary>
        public static string RMSU_EnablePassword {
            get {
                return ResourceManager.GetString("RMSU_EnablePassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter passcode for the machine..
        /// </summary>
        public static string RMSU_Enter_Passcode {
            get {
                return ResourceManager.GetString("RMSU_Enter_Passcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a password..
        /// </summary>
        public static string RMSU_Enter_Password {
            get {
                return ResourceManager.GetString("RMSU_Enter_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a role name.
        /// </summary>
        public static string RMSU_Enter_Role_Name {
            get {
                return ResourceManager.GetString("RMSU_Enter_Role_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a user name.
        /// </summary>
        public static string RMSU_Enter_User_Name {
            get {
                return ResourceManager.GetString("RMSU_Enter_User_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The domain user [{0}] cannot be added..
        /// </summary>
        public static string RMSU_Error_Add_Domain_User {
            get {
                return ResourceManager.GetString("RMSU_Error_Add_Domain_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not add user to role..
        /// </summary>
        public static string RMSU_Error_Add_Key_To_Role {
            get {
                return ResourceManager.GetString("RMSU_Error_Add_Key_To_Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The non-domain user [{0}] cannot be added..
        /// </summary>
        public static string RMSU_Error_Add_Non_Domain_User {
            get {
                return ResourceManager.GetString("RMSU_Error_Add_Non_Domain_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not add user to role..
        /// </summary>
        public static string RMSU_Error_Add_User_To_Role {
            get {
                return ResourceManager.GetString("RMSU_Error_Add_User_To_Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error adding item..
        /// </summary>
        public static string RMSU_Error_Adding_Item {
            get {
                return ResourceManager.GetString("RMSU_Error_Adding_Item", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error adding machine: {0}.
        /// </summary>
        public static string RMSU_Error_AddingMachine {
            get {
                return ResourceManager.GetString("RMSU_Error_AddingMachine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An Administrator access is required to launch the {0}..
        /// </summary>
        public static string RMSU_Error_Admin_rights_needed {
            get {
                return ResourceManager.GetString("RMSU_Error_Admin_rights_needed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not assign key to role: TG:{0}, LA:{1}..
        /// </summary>
        public static string RMSU_Error_Assign_System_Key {
            get {
                return ResourceManager.GetString("RMSU_Error_Assign_System_Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup failed: [{0}: {1}].
        /// </summary>
        public static string RMSU_Error_Backup {
            get {
                return ResourceManager.GetString("RMSU_Error_Backup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generic backup failure.
        /// </summary>
        public static string RMSU_Error_Backup_Generic {
            get {
                return ResourceManager.GetString("RMSU_Error_Backup_Generic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The database backup operation failed.
        /// </summary>
        public static string RMSU_Error_Backup_SQLGeneric {
            get {
                return ResourceManager.GetString("RMSU_Error_Backup_SQLGeneric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file repository files to be backup are missing.
        /// </summary>
        public static string RMSU_Error_BackupMissingFiles {
            get {
                return ResourceManager.GetString("RMSU_Error_BackupMissingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attempt to connect to DB failed. Update will not proceed. Please check settings, e.g. SQLConnectServer value of r4d_applications_parameters table..
        /// </summary>
        public static string RMSU_Error_Can_Not_Connect_To_DB {
            get {
                return ResourceManager.GetString("RMSU_Error_Can_Not_Connect_To_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The user [{0}] cannot be added since the role [{1}] was not loaded..
        /// </summary>
        public static string RMSU_Error_Cannot_Assign_User_To_Admin_Role {
            get {
                return ResourceManager.GetString("RMSU_Error_Cannot_Assign_User_To_Admin_Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not connect to the server: {0}.
        /// </summary>
        public static string RMSU_Error_Cannot_Connect_to_Server {
            get {
                return ResourceManager.GetString("RMSU_Error_Cannot_Connect_to_Server", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create the backup folder..
        /// </summary>
        public static string RMSU_Error_Cannot_Create_Backup_Folder {
            get {
                return ResourceManager.GetString("RMSU_Error_Cannot_Create_Backup_Folder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting the last administrator from the Administrator role is not permitted..
        /// </summary>
        public static string RMSU_Error_Cannot_Remove_Last_Admin_1 {
            get {
                return ResourceManager.GetString("RMSU_Error_Cannot_Remove_Last_Admin_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update operation has been interrupted..
        /// </summary>
        public static string RMSU_Error_Cannot_Remove_Last_Admin_2 {
            get {
                return ResourceManager.GetString("RMSU_Error_Cannot_Remove_Last_Admin_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create a temporary file..
        /// </summary>
        public static string RMSU_Error_CannotCreateTempFile {
            get {
                return ResourceManager.GetString("RMSU_Error_CannotCreateTempFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while clearing database transaction lock..
        /// </summary>
        public static string RMSU_Error_ClearDBLock {
            get {
                return ResourceManager.GetString("RMSU_Error_ClearDBLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not create role..
        /// </summary>
        public static string RMSU_Error_Could_not_create_role {
            get {
                return ResourceManager.GetString("RMSU_Error_Could_not_create_role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not create role: Invalid operation..
        /// </summary>
        public static string RMSU_Error_Could_not_create_role_Invalid_operation {
            get {
                return ResourceManager.GetString("RMSU_Error_Could_not_create_role_Invalid_operation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not create role: Role name cannot be null..
        /// </summary>
        public static string RMSU_Error_Could_not_create_role_RoleName_null {
            get {
                return ResourceManager.GetString("RMSU_Error_Could_not_create_role_RoleName_null", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not create store: configuration file not found..
        /// </summary>
        public static string RMSU_Error_Could_not_create_store {
            get {
                return ResourceManager.GetString("RMSU_Error_Could_not_create_store", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not delete role..
        /// </summary>
        public static string RMSU_Error_Could_not_delete_role {
            get {
                return ResourceManager.GetString("RMSU_Error_Could_not_delete_role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not initialize/create a new database..
        /// </summary>
        public static string RMSU_Error_Could_not_initialize_DB {
            get {
                return ResourceManager.GetString("RMSU_Error_Could_not_initialize_DB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not start service: {0}.
        /// </summary>
        public static string RMSU_Error_Could_not_start_service {
            get {
                return ResourceManager.GetString("RMSU_Error_Could_not_start_service", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not update role to save {0}..
        /// </summary>
        public static string RMSU_Error_Could_not_update_role {
            get {
                return ResourceManager.GetString("RMSU_Error_Could_not_update_role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database Connection String is null or empty..
        /// </summary>
        public static string RMSU_Error_CreateConnectionString {
            get {
                return ResourceManager.GetString("RMSU_Error_CreateConnectionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while decrypting the reporting service certificate..
        /// </summary>
        public static string RMSU_Error_DecryptBOM {
            get {
                return ResourceManager.GetString("RMSU_Error_DecryptBOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while decrypting the file [{0}].
        /// </summary>
        public static string RMSU_Error_DecryptFile {
            get {
                return ResourceManager.GetString("RMSU_Error_DecryptFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while decrypting the file [{0}]..
        /// </summary>
        public static string RMSU_Error_Decryption_MissingFile {
            get {
                return ResourceManager.GetString("RMSU_Error_Decryption_MissingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not delete a system key from role..
        /// </summary>
        public static string RMSU_Error_Delete_Key_From_Role {
            get {
                return ResourceManager.GetString("RMSU_Error_Delete_Key_From_Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not delete role..
        /// </summary>
        public static string RMSU_Error_Delete_Role {
            get {
                return ResourceManager.GetString("RMSU_Error_Delete_Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not delete user..
        /// </summary>
        public static string RMSU_Error_Delete_User {
            get {
                return ResourceManager.GetString("RMSU_Error_Delete_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not delete user from role..
        /// </summary>
        public static string RMSU_Error_Delete_User_To_Role {
            get {
                return ResourceManager.GetString("RMSU_Error_Delete_User_To_Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trunked Group id&apos;s: with key:{0} of the application CPS[Previously r4d_customer_site]: descendants are not valid..
        /// </summary>
        public static string RMSU_Error_Deserialize_TrkGroupIDs {
            get {
                return ResourceManager.GetString("RMSU_Error_Deserialize_TrkGroupIDs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to -------------------Error Diag-----------------------------.
        /// </summary>
        public static string RMSU_Error_Diag_Header {
            get {
                return ResourceManager.GetString("RMSU_Error_Diag_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The role manager encountered a problem disconnecting from the server: [{0}]..
        /// </summary>
        public static string RMSU_Error_Disconnect {
            get {
                return ResourceManager.GetString("RMSU_Error_Disconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: while displaying the status page..
        /// </summary>
        public static string RMSU_Error_DisplayingStatusPage {
            get {
                return ResourceManager.GetString("RMSU_Error_DisplayingStatusPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not add domain user name..
        /// </summary>
        public static string RMSU_Error_Domain_User_Name {
            get {
                return ResourceManager.GetString("RMSU_Error_Domain_User_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate username entry..
        /// </summary>
        public static string RMSU_Error_Duplicate_Username_Entry {
            get {
                return ResourceManager.GetString("RMSU_Error_Duplicate_Username_Entry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while encrypting the file [{0}].
        /// </summary>
        public static string RMSU_Error_EncryptFile {
            get {
                return ResourceManager.GetString("RMSU_Error_EncryptFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while encrypting the file [{0}]..
        /// </summary>
        public static string RMSU_Error_Encryption_MissingFile {
            get {
                return ResourceManager.GetString("RMSU_Error_Encryption_MissingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file repository cannot be found..
        /// </summary>
        public static string RMSU_Error_FileRepositoryMissing {
            get {
                return ResourceManager.GetString("RMSU_Error_FileRepositoryMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restoring the file repository failed.
        /// </summary>
        public static string RMSU_Error_FileRepRestore_Generic {
            get {
                return ResourceManager.GetString("RMSU_Error_FileRepRestore_Generic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while decrypting the [{0}] file.
        /// </summary>
        public static string RMSU_Error_Generic_File_Decryption {
            get {
                return ResourceManager.GetString("RMSU_Error_Generic_File_Decryption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: initializing status page..
        /// </summary>
        public static string RMSU_Error_InitializeStatusPage {
            get {
                return ResourceManager.GetString("RMSU_Error_InitializeStatusPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file cannot be decrypted since one or more inputs are invalid..
        /// </summary>
        public static string RMSU_Error_Invalid_Decryption_Inputs {
            get {
                return ResourceManager.GetString("RMSU_Error_Invalid_Decryption_Inputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file cannot be encrypted since one or more inputs are invalid..
        /// </summary>
        public static string RMSU_Error_Invalid_Encryption_Inputs {
            get {
                return ResourceManager.GetString("RMSU_Error_Invalid_Encryption_Inputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to source equals dest.
        /// </summary>
        public static string RMSU_Error_invalid_move_location {
            get {
                return ResourceManager.GetString("RMSU_Error_invalid_move_location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid role type..
        /// </summary>
        public static string RMSU_Error_Invalid_Role_Type {
            get {
                return ResourceManager.GetString("RMSU_Error_Invalid_Role_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source location cannot be null or empty..
        /// </summary>
        public static string RMSU_Error_Invalid_Source {
            get {
                return ResourceManager.GetString("RMSU_Error_Invalid_Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source or destination cannot be null or empty..
        /// </summary>
        public static string RMSU_Error_Invalid_Source_Dest {
            get {
                return ResourceManager.GetString("RMSU_Error_Invalid_Source_Dest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backing up to the modified dir is not permitted..
        /// </summary>
        public static string RMSU_Error_InvalidBackupDest {
            get {
                return ResourceManager.GetString("RMSU_Error_InvalidBackupDest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An invalid pass phrase value has been sent for encryption/decryption operation..
        /// </summary>
        public static string RMSU_Error_InvalidPassPhraseValue {
            get {
                return ResourceManager.GetString("RMSU_Error_InvalidPassPhraseValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The session may no longer be valid..
        /// </summary>
        public static string RMSU_Error_IO_ERROR {
            get {
                return ResourceManager.GetString("RMSU_Error_IO_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while reading the application configuration file: {0}.
        /// </summary>
        public static string RMSU_Error_KeyNotFoundInAppSetting {
            get {
                return ResourceManager.GetString("RMSU_Error_KeyNotFoundInAppSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error reading machine data..
        /// </summary>
        public static string RMSU_Error_Load_Machine {
            get {
                return ResourceManager.GetString("RMSU_Error_Load_Machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error fetching machine data from the server: {0}.
        /// </summary>
        public static string RMSU_Error_LoadingMchAuthData {
            get {
                return ResourceManager.GetString("RMSU_Error_LoadingMchAuthData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not assign system key from Role Manager to CPS application roles. TG:{0}, LA:{1}..
        /// </summary>
        public static string RMSU_Error_Merge_System_Keys {
            get {
                return ResourceManager.GetString("RMSU_Error_Merge_System_Keys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create a database backup..
        /// </summary>
        public static string RMSU_Error_Missing_Database_Restore {
            get {
                return ResourceManager.GetString("RMSU_Error_Missing_Database_Restore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Files to be restored are missing.
        /// </summary>
        public static string RMSU_Error_Missing_files {
            get {
                return ResourceManager.GetString("RMSU_Error_Missing_files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The backup property file is missing, further processing cannot continue..
        /// </summary>
        public static string RMSU_Error_MissingBackupPropFile {
            get {
                return ResourceManager.GetString("RMSU_Error_MissingBackupPropFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder move failed: {0}: {1}.
        /// </summary>
        public static string RMSU_Error_Move_Generic {
            get {
                return ResourceManager.GetString("RMSU_Error_Move_Generic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is not enough disk space on the target drive for backup files..
        /// </summary>
        public static string RMSU_Error_NotEnoughDiskSpace {
            get {
                return ResourceManager.GetString("RMSU_Error_NotEnoughDiskSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generic Error.
        /// </summary>
        public static string RMSU_Error_occurred {
            get {
                return ResourceManager.GetString("RMSU_Error_occurred", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: while querying a service's operational status..
        /// </summary>
        public static string RMSU_Error_QueryServiceStatus {
            get {
                return ResourceManager.GetString("RMSU_Error_QueryServiceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while retrieving the re-evaluated roles for user [{0}] with roles that have been deleted..
        /// </summary>
        public static string RMSU_Error_Reevaluating_Role_DisplayName {
            get {
                return ResourceManager.GetString("RMSU_Error_Reevaluating_Role_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: while updating status values..
        /// </summary>
        public static string RMSU_Error_Refresh_Status {
            get {
                return ResourceManager.GetString("RMSU_Error_Refresh_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing machine: {0}.
        /// </summary>
        public static string RMSU_Error_RemovingMachine {
            get {
                return ResourceManager.GetString("RMSU_Error_RemovingMachine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database restore operation failed:
        ///[{0}].
        /// </summary>
        public static string RMSU_Error_Restore_DBKeyGeneric {
            get {
                return ResourceManager.GetString("RMSU_Error_Restore_DBKeyGeneric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server Restore failure..
        /// </summary>
        public static string RMSU_Error_Restore_failure {
            get {
                return ResourceManager.GetString("RMSU_Error_Restore_failure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The database restore operation failed..
        /// </summary>
        public static string RMSU_Error_Restore_SQLGeneric {
            get {
                return ResourceManager.GetString("RMSU_Error_Restore_SQLGeneric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: while retrieving a service&apos;s operational status..
        /// </summary>
        public static string RMSU_Error_RetreivingServiceStatus {
            get {
                return ResourceManager.GetString("RMSU_Error_RetreivingServiceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not retrieve access level type..
        /// </summary>
        public static string RMSU_Error_Retrieve_Access_Level_Type {
            get {
                return ResourceManager.GetString("RMSU_Error_Retrieve_Access_Level_Type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: while retrieving roles..
        /// </summary>
        public static string RMSU_Error_Retrieve_Role {
            get {
                return ResourceManager.GetString("RMSU_Error_Retrieve_Role", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not retrieve roles..
        /// </summary>
        public static string RMSU_Error_Retrieve_Roles {
            get {
                return ResourceManager.GetString("RMSU_Error_Retrieve_Roles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: while retrieving the configuration value..
        /// </summary>
        public static string RMSU_Error_RetrievingConfigValue {
            get {
                return ResourceManager.GetString("RMSU_Error_RetrievingConfigValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error retrieving domain admins list..
        /// </summary>
        public static string RMSU_Error_RetrievingLocalAdmins {
            get {
                return ResourceManager.GetString("RMSU_Error_RetrievingLocalAdmins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error retrieving pass phrase from configuration file..
        /// </summary>
        public static string RMSU_Error_RetrievingPassPhraseFromConfig {
            get {
                return ResourceManager.GetString("RMSU_Error_RetrievingPassPhraseFromConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error retrieving property value..
        /// </summary>
        public static string RMSU_Error_RetrievingPropertyValue {
            get {
                return ResourceManager.GetString("RMSU_Error_RetrievingPropertyValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error retrieving RM version from configuration file..
        /// </summary>
        public static string RMSU_Error_RetrievingRMVersionFromConfig {
            get {
                return ResourceManager.GetString("RMSU_Error_RetrievingRMVersionFromConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error retrieving RM version from configuration file and DB..
        /// </summary>
        public static string RMSU_Error_RetrievingRMVersionFromConfigAndDB {
            get {
                return ResourceManager.GetString("RMSU_Error_RetrievingRMVersionFromConfigAndDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version mismatch found in application configuration file..
        /// </summary>
        public static string RMSU_Error_RMVersionMismatch {
            get {
                return ResourceManager.GetString("RMSU_Error_RMVersionMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Role Name Already Exist[{0}]..
        /// </summary>
        public static string RMSU_Error_RoleName_Already_Exist {
            get {
                return ResourceManager.GetString("RMSU_Error_RoleName_Already_Exist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not save role..
        /// </summary>
        public static string RMSU_Error_Save_Roles_Assignment {
            get {
                return ResourceManager.GetString("RMSU_Error_Save_Roles_Assignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App: CPS[Previously r4d_customer_site]: Could not serialize Trunked Group id&apos;s..
        /// </summary>
        public static string RMSU_Error_Serialize_TrkGroupIDs {
            get {
                return ResourceManager.GetString("RMSU_Error_Serialize_TrkGroupIDs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server Restore failure..
        /// </summary>
        public static string RMSU_Error_Service_missing {
            get {
                return ResourceManager.GetString("RMSU_Error_Service_missing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while shrinking the online Role-Based Authorization (RMDB) database..
        /// </summary>
        public static string RMSU_Error_Shrink_Failure {
            get {
                return ResourceManager.GetString("RMSU_Error_Shrink_Failure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generic SMO failure.
        /// </summary>
        public static string RMSU_Error_SMO_ERROR {
            get {
                return ResourceManager.GetString("RMSU_Error_SMO_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to source equals dest.
        /// </summary>
        public static string RMSU_Error_source_equals_dest {
            get {
                return ResourceManager.GetString("RMSU_Error_source_equals_dest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem stopping the service [{0}]..
        /// </summary>
        public static string RMSU_Error_StoppingService {
            get {
                return ResourceManager.GetString("RMSU_Error_StoppingService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not assign system key to role..
        /// </summary>
        public static string RMSU_Error_System_Key_Manager {
            get {
                return ResourceManager.GetString("RMSU_Error_System_Key_Manager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not translate Windows identity [ {0} ] to a User Principal Name..
        /// </summary>
        public static string RMSU_Error_Translating_UPN {
            get {
                return ResourceManager.GetString("RMSU_Error_Translating_UPN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not update role permission..
        /// </summary>
        public static string RMSU_Error_Update_Role_Permission {
            get {
                return ResourceManager.GetString("RMSU_Error_Update_Role_Permission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not update system key permission..
        /// </summary>
        public static string RMSU_Error_Update_System_Key_Permission {
            get {
                return ResourceManager.GetString("RMSU_Error_Update_System_Key_Permission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not update user by removing the existing one..
        /// </summary>
        public static string RMSU_Error_Update_User {
            get {
                return ResourceManager.GetString("RMSU_Error_Update_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: while controlling a service&apos;s operational status..
        /// </summary>
        public static string RMSU_Error_UpdateServiceStatus {
            get {
                return ResourceManager.GetString("RMSU_Error_UpdateServiceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: while refreshing the status page..
        /// </summary>
        public static string RMSU_Error_UpdatingStatusPage {
            get {
                return ResourceManager.GetString("RMSU_Error_UpdatingStatusPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Server error: while writing the configuration value..
        /// </summary>
        public static string RMSU_Error_WritingConfigValue {
            get {
                return ResourceManager.GetString("RMSU_Error_WritingConfigValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Existing Users:.
        /// </summary>
        public static string RMSU_Existing_Users {
            get {
                return ResourceManager.GetString("RMSU_Existing_Users", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expiration Date is not applicable for non-domain users..
        /// </summary>
        public static string RMSU_Expiration_Date {
            get {
                return ResourceManager.GetString("RMSU_Expiration_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set the restore DB path into system setting. Please restore the backup manually.
        /// </summary>
        public static string RMSU_FAILED_TO_SET_RESTORE_PATH {
            get {
                return ResourceManager.GetString("RMSU_FAILED_TO_SET_RESTORE_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified location does not exist..
        /// </summary>
        public static string RMSU_Folder_Inexistent {
            get {
                return ResourceManager.GetString("RMSU_Folder_Inexistent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified location is read-only..
        /// </summary>
        public static string RMSU_Folder_Is_Readonly {
            get {
                return ResourceManager.GetString("RMSU_Folder_Is_Readonly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To select the folder where the server backup data will be placed *mandatory*.
        /// </summary>
        public static string RMSU_FolderBrowseDLG_Desc {
            get {
                return ResourceManager.GetString("RMSU_FolderBrowseDLG_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server.
        /// </summary>
        public static string RMSU_Host_Name {
            get {
                return ResourceManager.GetString("RMSU_Host_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTPS.
        /// </summary>
        public static string RMSU_HTTPS_Label {
            get {
                return ResourceManager.GetString("RMSU_HTTPS_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string RMSU_Inherited {
            get {
                return ResourceManager.GetString("RMSU_Inherited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inherited From Role.
        /// </summary>
        public static string RMSU_InheritedFromRole_ToolTip {
            get {
                return ResourceManager.GetString("RMSU_InheritedFromRole_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait while the Role Manger connects to the Server..
        /// </summary>
        public static string RMSU_Initiate_RMServer_Connection {
            get {
                return ResourceManager.GetString("RMSU_Initiate_RMServer_Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Application ID..
        /// </summary>
        public static string RMSU_Invalid_AppID {
            get {
                return ResourceManager.GetString("RMSU_Invalid_AppID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Email address format..
        /// </summary>
        public static string RMSU_Invalid_Email {
            get {
                return ResourceManager.GetString("RMSU_Invalid_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid File Path..
        /// </summary>
        public static string RMSU_Invalid_File_Path {
            get {
                return ResourceManager.GetString("RMSU_Invalid_File_Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid certificate hash..
        /// </summary>
        public static string RMSU_Invalid_SslCertHash {
            get {
                return ResourceManager.GetString("RMSU_Invalid_SslCertHash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moving the database/file to or within itself is not permitted..
        /// </summary>
        public static string RMSU_InvalidMoveDir {
            get {
                return ResourceManager.GetString("RMSU_InvalidMoveDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Job Processor.
        /// </summary>
        public static string RMSU_Job_Processor {
            get {
                return ResourceManager.GetString("RMSU_Job_Processor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMJobServer.
        /// </summary>
        public static string RMSU_Job_Server_Service_Name {
            get {
                return ResourceManager.GetString("RMSU_Job_Server_Service_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RM Job Server.
        /// </summary>
        public static string RMSU_JobServer {
            get {
                return ResourceManager.GetString("RMSU_JobServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Local Admins to RMS.
        /// </summary>
        public static string RMSU_Label_AddLocalAdministrators {
            get {
                return ResourceManager.GetString("RMSU_Label_AddLocalAdministrators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear Database Lock.
        /// </summary>
        public static string RMSU_Label_ClearLocks {
            get {
                return ResourceManager.GetString("RMSU_Label_ClearLocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rebuild Indexes.
        /// </summary>
        public static string RMSU_Label_RebuildIndexes {
            get {
                return ResourceManager.GetString("RMSU_Label_RebuildIndexes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shrink Online Database.
        /// </summary>
        public static string RMSU_Label_ShrinkDatabase {
            get {
                return ResourceManager.GetString("RMSU_Label_ShrinkDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Domain or Local User.
        /// </summary>
        public static string RMSU_Local_User {
            get {
                return ResourceManager.GetString("RMSU_Local_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string RMSU_Location {
            get {
                return ResourceManager.GetString("RMSU_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string RMSU_Locked_Out {
            get {
                return ResourceManager.GetString("RMSU_Locked_Out", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine deleting.
        /// </summary>
        public static string RMSU_Machine_Deletion {
            get {
                return ResourceManager.GetString("RMSU_Machine_Deletion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected machine(s)?.
        /// </summary>
        public static string RMSU_Machine_Deletion_Confirmation {
            get {
                return ResourceManager.GetString("RMSU_Machine_Deletion_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate machine(s) found: [.
        /// </summary>
        public static string RMSU_Machine_Dup_List {
            get {
                return ResourceManager.GetString("RMSU_Machine_Dup_List", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The machine name already exists..
        /// </summary>
        public static string RMSU_Machine_Name_exist {
            get {
                return ResourceManager.GetString("RMSU_Machine_Name_exist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error on reseting passcode. Machine doesn&apos;t exist..
        /// </summary>
        public static string RMSU_Machine_Not_Exist {
            get {
                return ResourceManager.GetString("RMSU_Machine_Not_Exist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passcode reset done. Please retrieve passcode from CPS..
        /// </summary>
        public static string RMSU_Machine_Passcode_Reset_Done {
            get {
                return ResourceManager.GetString("RMSU_Machine_Passcode_Reset_Done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine Authorization.
        /// </summary>
        public static string RMSU_MachineAuthorization {
            get {
                return ResourceManager.GetString("RMSU_MachineAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete the selected member(s)?.
        /// </summary>
        public static string RMSU_Member_Deletion_Confirmation {
            get {
                return ResourceManager.GetString("RMSU_Member_Deletion_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert.
        /// </summary>
        public static string RMSU_Member_Deletion_Warning_Caption {
            get {
                return ResourceManager.GetString("RMSU_Member_Deletion_Warning_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pritatro NILMDS or Northern Light RM Server is either not installed or incorrectly installed..
        /// </summary>
        public static string RMSU_Missing_RM_Server_Files {
            get {
                return ResourceManager.GetString("RMSU_Missing_RM_Server_Files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MOTOTRBO Service Toolkit.
        /// </summary>
        public static string RMSU_MOTOTRBO_Service_Toolkit {
            get {
                return ResourceManager.GetString("RMSU_MOTOTRBO_Service_Toolkit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable MOTOTRBO Radio Service Toolkit.
        /// </summary>
        public static string RMSU_MOTOTRBO_Service_Toolkit_Enable {
            get {
                return ResourceManager.GetString("RMSU_MOTOTRBO_Service_Toolkit_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port.
        /// </summary>
        public static string RMSU_MOTOTRBO_Service_Toolkit_Port {
            get {
                return ResourceManager.GetString("RMSU_MOTOTRBO_Service_Toolkit_Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move.
        /// </summary>
        public static string RMSU_Move {
            get {
                return ResourceManager.GetString("RMSU_Move", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move completed successfully!.
        /// </summary>
        public static string RMSU_MoveComplete {
            get {
                return ResourceManager.GetString("RMSU_MoveComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move to .
        /// </summary>
        public static string RMSU_MoveDestination {
            get {
                return ResourceManager.GetString("RMSU_MoveDestination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Move tool is used to move the database and file repository to a new location. This is typically done as part of maintenance and should only be done on IT&apos;s advice since the system will be default to the new database and file repository. Portions of this operation take place offline thus decreasing the availability of the system, so use wisely. Only administrators are allowed to perform this function..
        /// </summary>
        public static string RMSU_MovePage_Help {
            get {
                return ResourceManager.GetString("RMSU_MovePage_Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to multiple selection.
        /// </summary>
        public static string RMSU_Multiple_Selection {
            get {
                return ResourceManager.GetString("RMSU_Multiple_Selection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name cannot be null or empty..
        /// </summary>
        public static string RMSU_Name_Cannot_Be_Null_Empty {
            get {
                return ResourceManager.GetString("RMSU_Name_Cannot_Be_Null_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        public static string RMSU_Network_Settings {
            get {
                return ResourceManager.GetString("RMSU_Network_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Passcode.
        /// </summary>
        public static string RMSU_New_Passcode {
            get {
                return ResourceManager.GetString("RMSU_New_Passcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passcode doesn&apos;t meet specified complexity criteria. Length should be between 0 to 20 characters..
        /// </summary>
        public static string RMSU_New_Passcode_Match {
            get {
                return ResourceManager.GetString("RMSU_New_Passcode_Match", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New User.
        /// </summary>
        public static string RMSU_New_User {
            get {
                return ResourceManager.GetString("RMSU_New_User", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No objects found..
        /// </summary>
        public static string RMSU_No_Objects_Found {
            get {
                return ResourceManager.GetString("RMSU_No_Objects_Found", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a user..
        /// </summary>
        public static string RMSU_No_User_Selected {
            get {
                return ResourceManager.GetString("RMSU_No_User_Selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non-Domain User Management.
        /// </summary>
        public static string RMSU_NonDomainUserManagement {
            get {
                return ResourceManager.GetString("RMSU_NonDomainUserManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No system key selected..
        /// </summary>
        public static string RMSU_NoSystemKeySelected {
            get {
                return ResourceManager.GetString("RMSU_NoSystemKeySelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Installed.
        /// </summary>
        public static string RMSU_Not_Installed {
            get {
                return ResourceManager.GetString("RMSU_Not_Installed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CAUTION.
        /// </summary>
        public static string RMSU_OffDomain_Caution {
            get {
                return ResourceManager.GetString("RMSU_OffDomain_Caution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Role Management configuration is using non-domain accounts for authentication..
        /// </summary>
        public static string RMSU_OffDomain_Caution_Message1 {
            get {
                return ResourceManager.GetString("RMSU_OffDomain_Caution_Message1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In this environment, it is required to udpate the authentication information using the Role Management tool..
        /// </summary>
        public static string RMSU_OffDomain_Caution_Message2 {
            get {
                return ResourceManager.GetString("RMSU_OffDomain_Caution_Message2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application should not run after moving the database without finishing the authentication updates. Doing so may result in database maintenance duplication..
        /// </summary>
        public static string RMSU_OffDomain_Caution_Message3 {
            get {
                return ResourceManager.GetString("RMSU_OffDomain_Caution_Message3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore Authentication.
        /// </summary>
        public static string RMSU_OffDomain_WndName {
            get {
                return ResourceManager.GetString("RMSU_OffDomain_WndName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Role Manager Selfupdate has completed. Please launch the appropriate MOTOTRBO CPS for changes to take effect..
        /// </summary>
        public static string RMSU_Operation_Complete {
            get {
                return ResourceManager.GetString("RMSU_Operation_Complete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to this operation is only valid when one machine is selected..
        /// </summary>
        public static string RMSU_Operation_For_SingleMachine {
            get {
                return ResourceManager.GetString("RMSU_Operation_For_SingleMachine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation not permitted in a non-domain environment..
        /// </summary>
        public static string RMSU_Operation_Not_Supported_In_NonDomain_Environment {
            get {
                return ResourceManager.GetString("RMSU_Operation_Not_Supported_In_NonDomain_Environment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation not allowed..
        /// </summary>
        public static string RMSU_Operation_NotSupported {
            get {
                return ResourceManager.GetString("RMSU_Operation_NotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This operation is only valid when one user is selected..
        /// </summary>
        public static string RMSU_OperationForSingleUser {
            get {
                return ResourceManager.GetString("RMSU_OperationForSingleUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation not applicable for non-domain users..
        /// </summary>
        public static string RMSU_OperationNotSupportedNonDomainUser {
            get {
                return ResourceManager.GetString("RMSU_OperationNotSupportedNonDomainUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Options.
        /// </summary>
        public static string RMSU_Options {
            get {
                return ResourceManager.GetString("RMSU_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passcode.
        /// </summary>
        public static string RMSU_Passcode {
            get {
                return ResourceManager.GetString("RMSU_Passcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passcode length should be between 0 to 20 characters..
        /// </summary>
        public static string RMSU_Passcode_Length {
            get {
                return ResourceManager.GetString("RMSU_Passcode_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter the confirmation password..
        /// </summary>
        public static string RMSU_Password_Confirmation_Enter {
            get {
                return ResourceManager.GetString("RMSU_Password_Confirmation_Enter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password and Confirmation Password do not match..
        /// </summary>
        public static string RMSU_Password_Confirmation_Match {
            get {
                return ResourceManager.GetString("RMSU_Password_Confirmation_Match", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password.
        /// </summary>
        public static string RMSU_Password_Enter {
            get {
                return ResourceManager.GetString("RMSU_Password_Enter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password must follow Windows password rules..
        /// </summary>
        public static string RMSU_Password_Must_Follow_Format {
            get {
                return ResourceManager.GetString("RMSU_Password_Must_Follow_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password?.
        /// </summary>
        public static string RMSU_Password_Protect {
            get {
                return ResourceManager.GetString("RMSU_Password_Protect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset was successful. It will take approximately 4 hours for the change to take effect..
        /// </summary>
        public static string RMSU_Password_Reset_Success {
            get {
                return ResourceManager.GetString("RMSU_Password_Reset_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TELTERA Device.
        /// </summary>
        public static string RMSU_TELTERADevice {
            get {
                return ResourceManager.GetString("RMSU_TELTERADevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PCR Radio.
        /// </summary>
        public static string RMSU_PCRRadio {
            get {
                return ResourceManager.GetString("RMSU_PCRRadio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changes have not been committed. Would you like to commit changes before deleting?.
        /// </summary>
        public static string RMSU_Pending_Changes_Continue_Yes_No {
            get {
                return ResourceManager.GetString("RMSU_Pending_Changes_Continue_Yes_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are uncommitted changes. Would you like to commit changes on exit?.
        /// </summary>
        public static string RMSU_Pending_Changes_On_Exit_Yes_No {
            get {
                return ResourceManager.GetString("RMSU_Pending_Changes_On_Exit_Yes_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending Changes.
        /// </summary>
        public static string RMSU_Pending_Changes_Warning {
            get {
                return ResourceManager.GetString("RMSU_Pending_Changes_Warning", resourceCulture);
            }
        }
    }
}
