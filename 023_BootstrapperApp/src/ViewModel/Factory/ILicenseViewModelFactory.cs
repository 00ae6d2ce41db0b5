namespace BootstrapperApp.ViewModel.Factory
{
    /// <summary>
    /// Factory for creating license view model
    /// </summary>
    public interface ILicenseViewModelFactory
    {
        /// <summary>
        /// Takes the path to the license file, not its content.
        /// </summary>
        LicenseViewModel Create(string licensePath);
    }
}
