/*
 * Tests whether a RadioChangeIndicator flag value has one named flag set, so one bound value can
 * drive a separate check per component. The parameter names the flag. Each case masks the value
 * with that flag and compares the result with the flag itself, so other set bits never change the
 * answer. Names not listed give false. The conversion works one way only.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    /// <summary>
    /// Converter to judge whether RadioChangeIndicator has some items 
    /// </summary>
    public class RadioChangeIndicatorToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Judge the item whether has some RadioChangeIndicator
        /// </summary> 
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing requires a boxed RadioChangeIndicator, or a value of its underlying type,
            // and a null value throws.
            var num = (RadioChangeIndicator)value;
            // The parameter must be a string, and it matches only when it is spelled exactly like
            // one of the case labels below, including letter case.
            switch ((string)parameter)
            {
                case "Codeplug":
                    // Example: a value holding Codeplug and Firmware, masked with Codeplug, leaves
                    // just Codeplug, so this case is true while an unrelated flag's case is false.
                    return (num & RadioChangeIndicator.Codeplug) == RadioChangeIndicator.Codeplug;
                case "Firmware":
                    return (num & RadioChangeIndicator.Firmware) == RadioChangeIndicator.Firmware;
                case "VoiceAnnouncement":
                    return (num & RadioChangeIndicator.VoiceAnnouncement) == RadioChangeIndicator.VoiceAnnouncement;
                case "LanguagePack":
                    return (num & RadioChangeIndicator.LanguagePack) == RadioChangeIndicator.LanguagePack; // = 0x00000008 
                case "ASTROFlashCode":
                    return (num & RadioChangeIndicator.ASTROFlashCode) == RadioChangeIndicator.ASTROFlashCode; // = 0x00000010
                case "PCRLicense":
                    return (num & RadioChangeIndicator.PCRLicense) == RadioChangeIndicator.PCRLicense;   // = 0x00000020
                case "ProvisioningPackage":
                    return (num & RadioChangeIndicator.ProvisioningPackage) == RadioChangeIndicator.ProvisioningPackage; // = 0x00000080
                case "APKApplication":
                    return (num & RadioChangeIndicator.APKApplication) == RadioChangeIndicator.APKApplication; // = 0x00000100  
                case "TELTERALicense":
                    return (num & RadioChangeIndicator.TELTERALicense) == RadioChangeIndicator.TELTERALicense;  // = 0x00000200
                case "TextToSpeech":
                    return (num & RadioChangeIndicator.TextToSpeech) == RadioChangeIndicator.TextToSpeech; // = 0x00000400
                case "TELTERAHomeSet":
                    return (num & RadioChangeIndicator.TELTERAHomeSet) == RadioChangeIndicator.TELTERAHomeSet;  // = 0x00000800
                case "Certificate":
                    return (num & RadioChangeIndicator.Certificate) == RadioChangeIndicator.Certificate; // = 0x00001000
                case "BluetoothSensorFile":   
                    return (num & RadioChangeIndicator.BluetoothSensorFile) == RadioChangeIndicator.BluetoothSensorFile; // = 0x00002000
                case "WoCConfigFile":
                    return (num & RadioChangeIndicator.WoCConfigFile) == RadioChangeIndicator.WoCConfigFile; // = 0x00004000
                case "Unknown":
                    return (num & RadioChangeIndicator.Unknown) == RadioChangeIndicator.Unknown;
                default:
                    // A parameter naming no listed flag, or a null parameter, lands here and gives
                    // false rather than throwing.
                    return false;
            }
        }

        /// <summary>
        /// Converts the independent value to Type 
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any write-back through this converter throws, so bindings using it must not update
            // their source.
            throw new NotImplementedException();
        }

    }
}
