using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Radio fields that give options of their own (frequency bands, feature flags): their names,
    /// their values as the GUI shows them, and the options they enable. Values are keyed by field
    /// name.
    /// </summary>
    internal interface IRadioSpecificFields
    {
        List<string> GetFieldsName();

        Dictionary<string, string> ConvertFieldsToGUIValue(Dictionary<string, string> fieldsValue);

        List<HOption> CalculateEnabledOptions(Dictionary<string, string> fieldsValue);
    }
}
