using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.CPS.RadioIdentity
{
    /// <summary>
    /// The radio identity fields of a configuration, keyed by CPS field id, and their mapping from
    /// the device's fields.
    /// </summary>
    public interface IRadioIdentityFields : IDisposable
    {
        Dictionary<string, FieldBase> Fields { get; }

        List<string> PbaFields { get; }

        FieldBase GetFieldBase(string pbaFieldId);

        bool GetVisibilityByFeature(RadioIdentityFeatureType feature);

        void CombineRadioIpField(IDictionary<string, string> fieldValues);
    }
}
