namespace Pritatro.Common.Communication
{
    internal static class PbaValidationConstants
    {
        /// <summary>
        /// Lowest PSDT version (without its type letter) of radios that keep the codeplug in NVM
        /// files rather than in flash: the first PSDT of file-based ASTRO radios.
        /// </summary>
        public const string MinSupportedVersionFlash2NVM = ASTRODefinitions.MinimumAstroFilePSDT;
    }
}
