/*
 * Shared rules for pre-shared key sets and key values, driven by a secure-flag list field that
 * each caller reads from its own location. PreSharedKeys_RecordSetValid rejects an empty set only
 * when the flag is SECURE. PreSharedKey_ValueIsValid accepts any key when the flag is INSECURE.
 * Otherwise it rejects a key equal to the literal compared below or made only of '0' characters.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PreSharedKeys
{
    public static class PreSharedKeysHelper
    {
        public static bool PreSharedKeys_RecordSetValid(INode self, IListField secureFlag)
        {
            var recSet = self.Cast<IRecSet>();

            // A null flag compares unequal to SECURE, so the set passes.
            if (secureFlag?.Value == PSKDATA_TLSPSK_FLAG_Lov.SECURE.Key)
            {
                if (recSet != null && !recSet.Any())
                {
                    self.SendInvalidError(CPSErrorCodes.PR_UI_2067_ERROR_EMPTY_PSKSET);
                    return false;
                }
            }

            return true;
        }

        public static bool PreSharedKey_ValueIsValid(INode self, IListField secureFlag)
        {
            var preSharedKeyValue = self.Cast<IStrField>();
            if (preSharedKeyValue == null)
            {
                throw new System.InvalidCastException("PreSharedKey_ValueIsValid");
            }

            // The flag also sets the resettable state: INSECURE marks the field resettable, while
            // a rejected key under any other flag marks it not resettable.
            if (secureFlag?.Value == PSKDATA_TLSPSK_FLAG_Lov.INSECURE.Key)
            {
                preSharedKeyValue.IsResettable = true;
                return true;
            }
            else
            {
                // Example: "0000" fails. The empty string is excluded before the All test, because
                // All on an empty string returns true and would otherwise reject it.
                if (preSharedKeyValue.Value == "∅" ||
                    (preSharedKeyValue.Value != string.Empty && preSharedKeyValue.Value.All(c => c == '0')))
                {
                    preSharedKeyValue.IsResettable = false;
                    self.SendInvalidError(CPSErrorCodes.PR_UI_2067_ERROR_INVALID_PSKVALUE);
                    return false;
                }
            }

            return true;
        }
    }
}
