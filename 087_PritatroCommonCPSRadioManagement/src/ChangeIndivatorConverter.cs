namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Data;

    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Converter to convert binary data to change indicate string
    /// </summary>
    public class ChangeIndivatorConverter : IValueConverter
    {
        /// <summary>
        /// Convert the codeplug change indicator
        /// </summary>
        /// <param name="value">The object</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture</param>
        /// <returns>
        /// Return the codeplug change indicator's string
        /// </returns>
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must supply a boxed int; null or another type makes the unboxing cast
            // throw rather than show an empty string.
            return ConvertChangeIndicatorToString((int)value);
        }

        /// <summary>
        /// Convert back function
        /// </summary>
        /// <param name="value">The value for the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; returning null sends nothing back to the source.
            return null;
        }

        /// <summary>
        /// Convert change indicator number to string
        /// </summary>
        /// <param name="changeIndicator">Change indicator</param>
        /// <returns>Change indicator string</returns>
        public static string ConvertChangeIndicatorToString(int changeIndicator)
        {
            IList<string> modifiedFileTypeStrings = new List<string>();

            // A value of -1 yields an empty string, so no flags are read from it.
            if (changeIndicator != -1)
            {
                // Each bit adds one label in this fixed order, so the output order depends on the
                // order of these checks, not on bit position alone.
                if ((changeIndicator & (int)RadioChangeIndicator.Codeplug) == (int)RadioChangeIndicator.Codeplug)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_CodeplugModified);
                }

                if ((changeIndicator & (int)RadioChangeIndicator.Firmware) == (int)RadioChangeIndicator.Firmware)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_FirmwareModified);
                }

                if ((changeIndicator & (int)RadioChangeIndicator.VoiceAnnouncement) == (int)RadioChangeIndicator.VoiceAnnouncement)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_VoiceFilesModified);
                }

                if ((changeIndicator & (int)RadioChangeIndicator.LanguagePack) == (int)RadioChangeIndicator.LanguagePack)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_LanguagePackModified);
                }

                if ((changeIndicator & (int)RadioChangeIndicator.ASTROFlashCode) == (int)RadioChangeIndicator.ASTROFlashCode)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_FlashCodeModified);
                }

                if ((changeIndicator & (int)RadioChangeIndicator.PCRLicense) == (int)RadioChangeIndicator.PCRLicense)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_RadioLicenseModified);
                }

                // Bits 0x0040 and 0x0400 have no check here, so they add no label.
                if ((changeIndicator & (int)RadioChangeIndicator.ProvisioningPackage) == (int)RadioChangeIndicator.ProvisioningPackage)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_ProvisioningPackage_Modified);
                }

                if ((changeIndicator & (int)RadioChangeIndicator.APKApplication) == (int)RadioChangeIndicator.APKApplication)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_APKApplication_Modified);
                }
                if ((changeIndicator & (int)RadioChangeIndicator.TELTERALicense) == (int)RadioChangeIndicator.TELTERALicense)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_TELTERALicense_Modified);
                }
                if ((changeIndicator & (int)RadioChangeIndicator.TELTERAHomeSet) == (int)RadioChangeIndicator.TELTERAHomeSet)
                {
                    modifiedFileTypeStrings.Add(Resources.RMC_TELTERAHomeSet_Modified);
                }
            }

            string result = string.Empty;
            // Labels are joined with " & ", for example 0x0003 gives the codeplug label, then " &
            // ", then the firmware label.
            foreach (string modifiedFileTypeString in modifiedFileTypeStrings)
            {
                // An empty label, or the first label, is appended with no separator, so the result
                // never starts with " & ".
                if (string.IsNullOrEmpty(result) || string.IsNullOrEmpty(modifiedFileTypeString))
                {
                    result += modifiedFileTypeString;
                }
                else
                {
                    result = result + " & " + modifiedFileTypeString;
                }
            }

            return result;
        }
    }
}
