namespace Bootstrapper.Shared
{
    /// <summary>
    /// Provides operations with the hresult.
    /// </summary>
    public static class Hresult
    {
        /// <summary>
        /// The success code.
        /// </summary>
        public const int S_OK = 0;

        /// <summary>
        /// Indicates whether the specified integer value represents a success.
        /// </summary>
        /// <param name="status">The integer value.</param>
        /// <returns>true if the value represents a success; otherwise, false.</returns>
        public static bool Succeeded(int status)
        {
            // Negative values signal failure; zero and every positive value, including
            // warning-style codes such as 1, count as success.
            return status >= 0;
        }
    }
}
