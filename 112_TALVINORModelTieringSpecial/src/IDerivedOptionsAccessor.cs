using System.Collections.Generic;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// The derived options (DerivedOptions.xml) of the family: options whose state follows a
    /// master field.
    /// </summary>
    public interface IDerivedOptionsAccessor
    {
        /// <summary>
        /// The derived options of the master field, each with its first enabled value.
        /// </summary>
        Dictionary<string, string> GetDerivedOptionsEnabledValuesForMasterField(string masterField);
    }
}
