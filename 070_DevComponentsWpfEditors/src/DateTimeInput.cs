namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Date and time input control. Only its licence check is used (EditorsSettings.LicenseKey).
    /// </summary>
    public class DateTimeInput : InputBaseControl
    {
        /// <summary>
        /// Checks a licence key. No key can be checked here, so every key is refused.
        /// </summary>
        /// <returns>Always false.</returns>
        internal static bool ValidateLicenseKey(string key)
        {
            return false;
        }
    }
}
