/*
 * Declares the general settings reads the constraints use: four values as properties and four
 * checks as methods.
 */
namespace TALVINOR.RadioFeatures.Constraints.GeneralSettings.Assist
{
    /// <summary>
    /// What the constraints read through GeneralSettingsFields.
    /// </summary>
    internal interface IGeneralSettingsFields
    {
        string OperationMode { get; }
        bool AnalogMicAGC { get; }
        bool DigitalMicAGC { get; }
        bool Gps { get; }
        bool DisableAllTonesEnabled();
        bool DisableAllLEDsEnabled();
        /// <summary>
        /// Callers that omit nullAsTrue pass false.
        /// </summary>
        bool GnssEnabled(bool nullAsTrue = false);
        bool TopDisplayChannelAliasEnabled();
    }
}
