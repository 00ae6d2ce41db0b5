namespace TALVINOR.RadioFeatures.Utility
{
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System;

    /// <summary>
    /// Frequency code and list value conversions; ConverterUtil forwards to the current one.
    /// </summary>
    public interface IConverterUtility
    {
        decimal FreqCodeConvert(int iVal);
        int CodeFreqConvert(decimal iVal);
        int GetCPValueFromListField(IListField field);
        string GetGUIValueFromListField(IListField field, int cpValue);
        MatrixCfsModelType PopulateFeatureSupportedModelType(IBLDocument doc, IDeviceRelatedUtility deviceRelatedUtility = null);
    }
}
