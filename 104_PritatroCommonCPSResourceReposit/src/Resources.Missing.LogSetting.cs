namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    /// The question of the log upload suggestion dialog, looked up like the generated texts.
    /// </summary>
    public partial class Resources {
        public static string CPS2_UploadLogSuggestion {
            get {
                return ResourceManager.GetString("CPS2_UploadLogSuggestion", resourceCulture);
            }
        }
    }
}
