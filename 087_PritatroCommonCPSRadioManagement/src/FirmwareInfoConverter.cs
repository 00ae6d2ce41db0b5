/*
 * Turns a bound collection of Firmware items into a list of display strings, one per item, in
 * collection order. Convert picks a formatter from the runtime PAC identifier. ASTRO lists each
 * item's full name. PCR lists either an adjusted package name or a firmware/codeplug pair. A null
 * item shows the Not-Applicable text. A value that is not an ObservableCollection<Firmware> yields
 * an empty list.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    /// <summary>
    /// Firmware info converter.
    /// </summary>
    public class FirmwareInfoConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts collection of firmware info to string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The list is created outside the try so the catch can return it. After an exception
            // it may hold the entries added before the failure.
            var strFirmwareInfo = new List<string>();

            try
            {
                var items = value as ObservableCollection<Firmware>;
                if (items == null)
                {
                    return strFirmwareInfo;
                }

                // different format for different PAC
                if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
                {
                    ConvertAstro(strFirmwareInfo, items);
                }
                else if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
                {
                    ConvertPcr(strFirmwareInfo, items);
                }

                // For a PAC that is neither ASTRO nor PCR the list stays empty.
                return strFirmwareInfo;
            }
            catch
            {
                return strFirmwareInfo;
            }
        }

        private static void ConvertAstro(List<string> res, ObservableCollection<Firmware> items)
        {
            foreach (Firmware f in items)
            {
                if (f == null)
                {
                    res.Add(Resources.Not_Applicable);
                }
                else
                {
                    res.Add(f.FullName);
                }
            }
        }

        private static void ConvertPcr(List<string> res, ObservableCollection<Firmware> items)
        {
            foreach (Firmware f in items)
            {
                if (f == null)
                {
                    res.Add(Resources.Not_Applicable);
                }
                else if (RuntimeInfo.RadioCentral && CloudFirmwareTargetModels.IsPcrTargetModel(f.TargetModel))
                {
                    // In RadioCentral mode, a firmware whose target model is a cloud PCR model
                    // shows its package name instead of the firmware/codeplug pair.
                    res.Add(AdjustPackageName(f));
                }
                else
                {
                    // Example: Version "1.2" and Codeplug "3.4" give "<firmware label>:1.2 -
                    // <codeplug label>:3.4".
                    res.Add(Resources.RMC_Firmware + ":" + f.Version + " - " + Resources.RMC_Codeplug + ":" + f.Codeplug);
                }
            }
        }

        private static String AdjustPackageName(Firmware firmware)
        {
            // The name substitution is applied before the mode decides which marker to drop, so
            // both changes can apply to one name.
            string name = firmware.Name.Replace("mkz_sdm660_64", "ion"); //temporarily hard-code

            // Virtual mode drops "_do_", and any other mode drops "_vnd_". Example: "pkg_vnd_1" in
            // a non-Virtual mode becomes "pkg_1".
            if (firmware == null || firmware.FirmwareMode.GetValueOrDefault() == FirmwareMode.Virtual)
            {
                return name.Replace("_do_", "_");
            }
            else
            {
                return name.Replace("_vnd_", "_");
            }
        }

        /// <summary>
        /// Not allow for convert back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns null instead of throwing, so any write-back through this converter hands
            // null to the source.
            return null;
        }

        #endregion
    }
}
