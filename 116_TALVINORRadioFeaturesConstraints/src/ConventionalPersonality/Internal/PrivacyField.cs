/*
 * Enforces equipment-level rules for conventional personality privacy fields, tying voice privacy
 * (CP_VOICEPRIVACYEN), OTAR mode and the key selections CP_ENHCPRVCYIT, CP_AESPRVCYIT and
 * CP_OTARCKR_GUI to one another. Each rule is registered through HostNodeAttribute for a field and
 * rule kind, and ProductCPVersion limits it to a product family and, for some rules, a version
 * string. Valid rules read the field itself, while Valid_ItemValue and Valid_PrependValue rules
 * receive the candidate value as a string. A failing rule calls SendInvalidError with a code and
 * returns false. Several rules look at the same pair of fields from opposite sides, so a conflict
 * is reported whichever field changes.
 */
using System;
using System.Linq;
using Pritatro.Common;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.EquipmentLevel)]
    public static class PrivacyField
    {
        #region Field Privacy CP_VOICEPRIVACYEN

        [HostNodeAttribute("Valid", "CP_VOICEPRIVACYEN")]
        [ProductCPVersion(Product = ProductFamily.ApxSeries)]
        public static bool Privacy_Par_Valid(INode self)
        {
            // On ApxSeries products, voice privacy cannot be true while a symmetric key alias is
            // set; either one alone passes.
            bool hasSymmetricEncrKey = self.IsRefFieldSetValue("CP_AESPRVCYIT");
            var field = self.Cast<IBoolField>();
            if (hasSymmetricEncrKey && field.Value)
            {
                self.SendInvalidError(CPSErrorCodes.PrivacyConstraintsValid);
                return false;
            }

            return true;
        }
        #endregion

        #region Field OTAR Mode CP_OTARMODE

        [HostNodeAttribute("Valid_ItemValue", "CP_OTARMODE")]
        [ProductCPVersion(Product = ProductFamily.Apx, Version = "09.02.00")]
        [ProductCPVersion(Product = ProductFamily.ApxNext)]
        public static bool OTARMode_ValidItem(INode self, string value)
        {
            // Once a symmetric key alias is set, OTAR mode must be DISABLED; with no alias set,
            // every OTAR value is accepted.
            if (self.IsRefFieldSetValue("CP_AESPRVCYIT"))
            {
                if (value != CP_OTARMODE_Lov.DISABLED.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.OTARConstraintValid);
                    return false;
                }
            }

            return true;
        }

        [HostNodeAttribute("Valid_ItemValue", "CP_OTARMODE")]
        [ProductCPVersion(Product = ProductFamily.Ion, Version = "23.21.00")]
        public static bool OTARMode_Random_ValidItem(INode self, string value)
        {
            var symmetricKey = self.GetSiblingNotNull<IRefField>("CP_AESPRVCYIT");
            // In the Ion variant, only the RANDOM symmetric key selection forces OTAR mode to
            // DISABLED, and any other key leaves OTAR free. Both comparisons are ordinal.
            if (CP_AESPRVCYIT_Lov.RANDOM.Key.EqualsOrdinal(symmetricKey.Value) &&
                CP_OTARMODE_Lov.DISABLED.Key.NotEqualsOrdinal(value))
            {
                self.SendInvalidError(CPSErrorCodes.OTARConstraintValid);
                return false;
            }
                 
            return true;
        }

        #endregion

        #region Symmetric Alias 'CP_AESPRVCYIT'

        [HostNodeAttribute("Default", "CP_ENHCPRVCYIT")]
        [ProductCPVersion(Product = ProductFamily.Astro)]
        public static string PrivacyAlias_Default(INode self)
        {
            IRefField node = self.Cast<IRefField>();
            // In analog or digital conventional channels, the default is the count of prepend keys
            // formatted with invariant culture, so two prepend entries give "2". Other channel
            // types default to the NONE key.
            return node.IsInChannel(ChannelTypes.AnalogConv | ChannelTypes.DigitalConv) ?
                node.PrependKeys.Count.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) :
                CP_ENHCPRVCYIT_Lov.NONE.Key;
        }

        [HostNodeAttribute("Valid_PrependValue", "CP_ENHCPRVCYIT")]
        [ProductCPVersion(Product = ProductFamily.Ion, Version = "23.21.00")]
        public static bool PrivacyAlias_Random_Valid(INode self, string item)
        {
            var cp_FixedPrivacyKeyDecryptionEnable = self.GetSiblingNotNull<IBoolField>("CP_FIXEDPRIVACYKEYDECRYPTIONENABLE");
            var cp_VertexPrivacyEnable = self.GetSiblingNotNull<IBoolField>("CP_VERTEXPRIVACYENABLE");
            var cp_VoicePrivacyEnable = self.GetSiblingNotNull<IBoolField>("CP_VOICEPRIVACYEN");

            // The nested ifs form an AND: RANDOM fails only when fixed-key decryption or
            // CP_VERTEXPRIVACYENABLE is on and voice privacy is also true.
            if (CP_ENHCPRVCYIT_Lov.RANDOM.Key.EqualsOrdinal(item))
                if (cp_FixedPrivacyKeyDecryptionEnable.Value || cp_VertexPrivacyEnable.Value)
                    if (cp_VoicePrivacyEnable.Value)
                    {
                        self.SendInvalidError(CPSErrorCodes.PrivacyConstraintValid);
                        return false;
                    }

            return true;
        }

        [HostNodeAttribute("Valid_PrependValue", "CP_AESPRVCYIT")]
        [ProductCPVersion(Product = ProductFamily.Ion, Version = "23.21.00")]
        public static bool SymmetricAlias_Random_Valid(INode self, string item)
        {
            var cp_FixedPrivacyKeyDecryptionEnable = self.GetSiblingNotNull<IBoolField>("CP_FIXEDPRIVACYKEYDECRYPTIONENABLE");
            var cp_VertexPrivacyEnable = self.GetSiblingNotNull<IBoolField>("CP_VERTEXPRIVACYENABLE");

            // Uses the same fixed-key or vertex test as the previous rule without the voice
            // privacy term, and reports the OtarTekCkr error code.
            if (CP_AESPRVCYIT_Lov.RANDOM.Key.EqualsOrdinal(item))
                if (cp_FixedPrivacyKeyDecryptionEnable.Value || cp_VertexPrivacyEnable.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.OtarTekCkrConstraintValid);
                    return false;
                }

            return true;
        }

        [HostNodeAttribute("Valid_PrependValue", "CP_OTARCKR_GUI")]
        [ProductCPVersion(Product = ProductFamily.Ion, Version = "23.21.00")]
        public static bool OtarTekCkr_Random_Valid(INode self, string item)
        {
            var cp_FixedPrivacyKeyDecryptionEnable = self.GetSiblingNotNull<IBoolField>("CP_FIXEDPRIVACYKEYDECRYPTIONENABLE");
            var cp_VertexPrivacyEnable = self.GetSiblingNotNull<IBoolField>("CP_VERTEXPRIVACYENABLE");

            // The OTAR CKR selection follows the same fixed-key or vertex test but reports
            // PrivacyConstraintValid.
            if (CP_OTARCKR_GUI_Lov.RANDOM.Key.EqualsOrdinal(item))
                if (cp_FixedPrivacyKeyDecryptionEnable.Value || cp_VertexPrivacyEnable.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.PrivacyConstraintValid);
                    return false;
                }
            return true;
        }
        #endregion

        #region CP_AESPRVCYIT & CP_VOICEPRIVACYEN

        #region CP_AESPRVCYIT & CP_AESPRVCYIT
        [HostNodeAttribute("Valid_PrependValue", "CP_AESPRVCYIT")]
        [ProductCPVersion(Product = ProductFamily.Ion, Version = "23.21.00")]
        public static bool SymmetricAlias_Random_Par_Valid(INode self, string item)
        {
            var cp_VoicePrivacyEnable = self.GetSiblingNotNull<IBoolField>("CP_VOICEPRIVACYEN");
            // Checks the candidate key item against the sibling voice privacy flag. The next rule
            // checks the stored key from the voice privacy side with the same error code.
            if (CP_AESPRVCYIT_Lov.RANDOM.Key.EqualsOrdinal(item) && cp_VoicePrivacyEnable.Value)
            {
                self.SendInvalidError(CPSErrorCodes.PrivacyConstraintsValid);
                return false;
            }
            return true;
        }

        [HostNodeAttribute("Valid", "CP_VOICEPRIVACYEN")]

        [ProductCPVersion(Product = ProductFamily.Ion, Version = "23.21.00")]
        public static bool Privacy_Random_Par_Valid(INode self)
        {
            var hasSymmetricEncrKeyPrepend = self.GetSiblingNotNull<IRefField>("CP_AESPRVCYIT");
            var field = self.Cast<IBoolField>();
            // Compares the stored CP_AESPRVCYIT value ordinally with the CP_ENHCPRVCYIT RANDOM key
            // and fails only when voice privacy is also true.
            if (CP_ENHCPRVCYIT_Lov.RANDOM.Key.EqualsOrdinal(hasSymmetricEncrKeyPrepend.Value) && field.Value)
            {
                self.SendInvalidError(CPSErrorCodes.PrivacyConstraintsValid);
                return false;
            }

            return true;
        }
        #endregion

        #region CP_ENHCPRVCYIT & CP_AESPRVCYIT & CP_OTARCKR_GUI
        [HostNodeAttribute("Valid_PrependValue", "CP_ENHCPRVCYIT")]
        [HostNodeAttribute("Valid_PrependValue", "CP_AESPRVCYIT")]
        [HostNodeAttribute("Valid_PrependValue", "CP_OTARCKR_GUI")]
        [ProductCPVersion(Product = ProductFamily.Ion, Version = "-23.21.10")]
        public static bool RandomKeySelection_232110_Valid(INode self, string item)
        {
            // Registered for all three key fields, this rule refuses outright any item equal to
            // the CP_ENHCPRVCYIT RANDOM key for products matching its version string. It uses
            // plain string equality rather than EqualsOrdinal.
            if (CP_ENHCPRVCYIT_Lov.RANDOM.Key == item)
            {
                self.SendInvalidError(CPSErrorCodes.RandomKeySelectionCheckFor232110);
                return false;
            }
            return true;
        }
        #endregion
        #endregion
    }
}
