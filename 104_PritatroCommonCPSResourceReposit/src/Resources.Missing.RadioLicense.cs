namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    /// Texts of the radio licence views that the generated resource class lacks, looked up the
    /// same way.
    /// </summary>
    public partial class Resources {
        public static string CPS2_ViewRegisteredDevices_Header {
            get {
                return ResourceManager.GetString("CPS2_ViewRegisteredDevices_Header", resourceCulture);
            }
        }
    }
}
