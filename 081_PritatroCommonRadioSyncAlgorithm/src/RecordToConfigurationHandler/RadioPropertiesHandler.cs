namespace Pritatro.Common.RadioSyncAlgorithm.RecordToConfigurationHandler
{
    /// <summary>
    /// Handler for Radio Properties
    /// </summary>
    internal class RadioPropertiesHandler : CodeplugPropertiesHandler
    {
    }
}
