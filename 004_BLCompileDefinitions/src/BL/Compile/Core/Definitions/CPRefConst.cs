/*
 * Exposes two fixed marker instances; the private constructor prevents any others, so callers can
 * tell them apart only by reference.
 */
using BL.Compile.Interface;

namespace BL.Compile.Core.Definitions
{
    public class CPRefConst
    {
        public static CPRefConst CPSyncRefField { get; }
        public static CPRefConst CPRefClassifiedValue { get; }

        static CPRefConst()
        {
            CPSyncRefField = new CPRefConst();
            CPRefClassifiedValue = new CPRefConst();
        }

        private CPRefConst()
        {

        }
    }
}
