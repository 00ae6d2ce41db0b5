/*
 * Drives the enhanced privacy key field from its sibling MNISSYS_PRIVACY_TYPE and derives the
 * tunnel address from the system IP. The privacy type decides four things: whether the key is
 * editable, which key set supplies the choices, whether NONE may be chosen, and whether the key is
 * reset to NONE. ENHPRVCY and SYMMETRIC each open the key with their own key set and then demand a
 * real key, while type NONE clears it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using SharedUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;


namespace TALVINOR.RadioFeatures.Constraints.MNISSystem
{
    [ConstraintSettingClass("MNISSystem", ConstraintLevel.Internal)]
    public static class MnisSystemInternal
    {
        #region MNIS_SYSTEM_CONFIGURATION
        [HostNode("Valid_PrependValue", "MNISSYS_ENHANCED_PRIVACY_KEY")]
        public static bool MNISSYS_ENHANCED_PRIVACY_KEY_Valid(INode self, string item)
        {
            // NONE is refused only under the two types that use a key; under any other type the
            // same NONE passes.
            if ((MNISSYS_PRIVACY_TYPE_Lov.ENHPRVCY.Key == self.GetSiblingNotNull<IListField>("MNISSYS_PRIVACY_TYPE").Value
                 || MNISSYS_PRIVACY_TYPE_Lov.SYMMETRIC.Key == self.GetSiblingNotNull<IListField>("MNISSYS_PRIVACY_TYPE").Value)
                && ConstraintsUtility.EqualsOrdinal(MNISSYS_ENHANCED_PRIVACY_KEY_Lov.NONE.Key, item))
            {
                self.SendInvalidError(CPSErrorCodes.SSC_ERROR_DYNAMIC_KEY_NOT_ALLOWED);
                return false;
            }
            return true;
        }

        [HostNode("PassiveValueSetter", "MNISSYS_ENHANCED_PRIVACY_KEY")]
        public static void MNISSYS_ENHANCED_PRIVACY_KEY_ValueSetter(INode self)
        {
            // Only type NONE resets the key here; switching between ENHPRVCY and SYMMETRIC leaves
            // the current key value in place.
            if (self.GetSiblingNotNull<IListField>("MNISSYS_PRIVACY_TYPE").Value == MNISSYS_PRIVACY_TYPE_Lov.NONE.Key)
            {
                self.Cast<IRefField>().Value = MNISSYS_ENHANCED_PRIVACY_KEY_Lov.NONE.Key;
            }
        }

        [HostNode("RefeSetTypeList", "MNISSYS_ENHANCED_PRIVACY_KEY")]
        public static IList<string> ReferSetTypeList_EnhancedPrivacyAndSymmetricKeys(INode self)
        {
            var list = new List<string>();
            IListField MNISSYS_PRIVACY_TYPE_ListField = self.GetSiblingNotNull<IListField>("MNISSYS_PRIVACY_TYPE");
            // Any type other than these two returns an empty list, so no key set is offered.
            if (MNISSYS_PRIVACY_TYPE_ListField.Value == MNISSYS_PRIVACY_TYPE_Lov.ENHPRVCY.Key)
            {
                list.Add("MNISEnhancedPrivacyKeys");
            }
            else if (MNISSYS_PRIVACY_TYPE_ListField.Value == MNISSYS_PRIVACY_TYPE_Lov.SYMMETRIC.Key)
            {
                list.Add("MNISSymmetricKeys");
            }
            return list;
        }

        [HostNode("Editable", "MNISSYS_ENHANCED_PRIVACY_KEY")]
        public static bool MNISSYS_ENHANCED_PRIVACY_KEY_Editable(INode self)
        {
            return MNISSYS_PRIVACY_TYPE_Lov.ENHPRVCY.Key == self.GetSiblingNotNull<IListField>("MNISSYS_PRIVACY_TYPE").Value
                   || MNISSYS_PRIVACY_TYPE_Lov.SYMMETRIC.Key == self.GetSiblingNotNull<IListField>("MNISSYS_PRIVACY_TYPE").Value;
        }

        [HostNode("PassiveValueSetter", "MNISSYS_TUNNEL_CONFIGURATION")]
        public static void MNISSYS_TUNNEL_CONFIGURATION_PassiveValueSetter(INode self)
        {
            string[] octets = self.GetSiblingNotNull<IStrField>("MNISSYS_MNIS_IP").Value.Split(new char[] { '.' });
            int lastOctet = int.Parse(octets[3], NumberFormatInfo.InvariantInfo) + 1;
            self.Cast<IStrField>().Value = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", octets[0], octets[1], octets[2], lastOctet);
        }
        #endregion
    }
}
