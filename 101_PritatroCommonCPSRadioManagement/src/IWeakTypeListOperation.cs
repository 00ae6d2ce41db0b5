using System.Collections.Generic;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The set types a weak typed set may take, given the record it depends on (WeakTypeListOperation).
    /// </summary>
    public interface IWeakTypeListOperation
    {
        KeyValuePair<string, IList<string>> GetTypesOfSetBaseOnDependRecord(IBLDocument doc, IRecord depRec, IRecSet recSet);
    }
}
