using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// A product line's weak type list rules: the set types a weak typed set may not take, given the
    /// record it depends on (the pair's Key names the set's type field, Value lists the types).
    /// </summary>
    public interface IWeakTypeListOperations
    {
        KeyValuePair<string, IList<string>> GetInvalidTypesOfSetBaseOnDependRecord(IBLDocument doc, IRecord depRec, IRecSet recSet);
    }
}
