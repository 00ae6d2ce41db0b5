/*
 * Declares an empty public class whose only member is a parameterless constructor.
 */
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement
{
    public class PcrTestAdapter
    {
        #region methods

        #region construct
        public PcrTestAdapter() { }

        #endregion constructor
        #endregion Method
    }
}
