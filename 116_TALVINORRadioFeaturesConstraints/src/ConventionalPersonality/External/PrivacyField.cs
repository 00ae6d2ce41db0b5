/*
 * Supplies the conventional personality's rules for its privacy fields. Each static method's
 * HostNode attribute ties it to a rule kind and a field code. Editable rules pass their answer on
 * from a privacy fields handler built from the node. Valid_PrependValue rules decide whether a
 * candidate list value may be offered, and call SendInvalidError before returning false when it
 * may not. The checks written out here follow one pattern: only a list's RANDOM entry is rejected,
 * either because the Security record holds fewer than two keys of the matching kind or because
 * fixed privacy key decryption is on. Several methods attach to the same field and kind, each as a
 * separate check.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality")]
    public static class PrivacyField
    {
        #region vertex compatible privacy, DVP-1567

        [HostNode("Editable", "CP_VERTEXPRIVACYENABLE")]
        [ReferSet("Security"), ReferSet("VirtualRadioOptions")]
        public static bool UseVertexCompatiblePrivacy_Editable(INode self)
        {
            // Each Editable rule builds a new handler from the node on every call and returns its
            // answer unchanged. FieldAttribute answers for the plain privacy flags, and
            // AliasFieldAttribute for the key-selection lists.
            return self.CreatePrivacyFieldsHandler().FieldAttribute.UseVertexCompatiblePrivacyEditable();
        } 

        #endregion

        #region Privacy

        [HostNode("Editable", "CP_VOICEPRIVACYEN")]
        [ReferSet("Security"), ReferSet("VirtualRadioOptions")]
        public static bool Privacy_Editable(INode self)
        {
            return self.CreatePrivacyFieldsHandler().FieldAttribute.PrivacyEditable();
        }
        #endregion

        #region Enhanced Privacy

        [HostNode("Editable", "CP_ENHCPRVCYIT")]
        [ReferSet("Security"), ReferSet("VirtualRadioOptions")]
        public static bool PrivacyAlias_Editable(INode self)
        {
            return self.CreatePrivacyFieldsHandler().AliasFieldAttribute.PrivacyAliasEditable();
        }   

        [HostNode("Valid_PrependValue", "CP_ENHCPRVCYIT")]
        [ReferSet("Security"), ReferSet("VirtualRadioOptions")]
        public static bool PrivacyAlias_ValidPrepend(INode self, string item)
        {
            // The handler receives the candidate item. The other validators on CP_ENHCPRVCYIT
            // below test only the RANDOM entry.
            return self.CreatePrivacyFieldsHandler().AliasFieldAttribute.PrivacyAliasValidPrepend(item);
        }

        [HostNode("Valid_PrependValue", "CP_ENHCPRVCYIT")]
        [ProductCPVersion(Product = ProductFamily.CP, Version = "23.21.00")]
        [ReferSet("Security")]
        public static bool PrivacyAlias_Random_Valid(INode self, string item)
        {
            var key = CP_ENHCPRVCYIT_Lov.RANDOM;
            // RANDOM is rejected when the Security record's EnhancedPrivacyKeys set holds fewer
            // than two records. With one key, Count() is 1 and RANDOM fails; with two keys it
            // passes. Any other item is accepted without counting, because && stops at the first
            // false test.
            if (key.Key.EqualsOrdinal(item) && self.GetFirstRecordOfTopLevel("Security").GetChildNotNull<IRecSet>("EnhancedPrivacyKeys").Count() < 2)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidCurrentPrivacyAliasSelectionWhenOneKey);
                return false;
            }
            return true;
        }
        #endregion

        #region Symmetric Privacy

        [HostNode("Editable", "CP_AESPRVCYIT")]
        [ReferSet("Security"), ReferSet("VirtualRadioOptions")]
        public static bool SymmetricAlias_Editable(INode self)
        {
            return self.CreatePrivacyFieldsHandler().AliasFieldAttribute.SymmetricAliasEditable();
        }

        [HostNode("Valid_Record", "CP_AESPRVCYIT")]
        [ReferSet("VirtualRadioOptions")]
        public static bool SymmetricAlias_Valid(INode self, IRecord refRec)
        {
            // Takes its answer from the alias handler alone.
            return self.CreatePrivacyFieldsHandler().AliasFieldAttribute.SymmetricAliasValid();
        }

        [HostNode("Valid_PrependValue", "CP_AESPRVCYIT")]
        [ProductCPVersion(Product = ProductFamily.CP, Version = "23.21.00")]
        [ReferSet("Security")]
        public static bool SymmetricAlias_Random_Valid(INode self, string item)
        {
            var key = CP_AESPRVCYIT_Lov.RANDOM;
            // Same rule as the enhanced privacy check, counted over the AESKeys set and reported
            // with the AES error code.
            if (key.Key.EqualsOrdinal(item) && self.GetFirstRecordOfTopLevel("Security").GetChildNotNull<IRecSet>("AESKeys").Count() < 2)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidCurrAESEncryptionSelectionWhenOneKey);
                return false;
            }
            return true;
        }
        #endregion

        #region Dual Privacy

        [HostNode("Editable", "CP_FIXEDPRIVACYKEYDECRYPTIONENABLE")]
        [ReferSet("Security"), ReferSet("VirtualRadioOptions")]
        public static bool FixedPrivacyKeyDecryption_Editable(INode self)
        {
            // The handler decides whether this flag is editable. The validators at the end of the
            // class read the Security record's RC_FIXEDPRIVACYKEYDECRYPTIONENABLE value directly.
            return self.CreatePrivacyFieldsHandler().FieldAttribute.FixedPrivacyKeyDecryptionEditable();
        }

        #endregion

        #region Ignore RX Clear

        [HostNode("Editable", "CP_IGNORERXCLEARVOICEANDPACKETDATAENABLE")]
        [ReferSet("Security"), ReferSet("VirtualRadioOptions")]
        public static bool IgnoreRxClearVoicePacketData_Editable(INode self)
        {
            return self.CreatePrivacyFieldsHandler().FieldAttribute.IgnoreRxClearVoicePacketDataEditable();
        }

        #endregion

        #region OTAR TEK KEY CORRELATION - DVP 429

        [HostNode("Valid_PrependValue", "CP_OTARCKR_GUI")]
        [ProductCPVersion(Product = ProductFamily.CP, Version = "23.21.00")]
        [ReferSet("Security")]
        public static bool OtarTekCkr_Random_Valid(INode self, string item)
        {
            var key = CP_OTARCKR_GUI_Lov.RANDOM;
            // Counts OTARKeys the same way, so RANDOM needs at least two OTAR keys.
            if (key.Key.EqualsOrdinal(item) && self.GetFirstRecordOfTopLevel("Security").GetChildNotNull<IRecSet>("OTARKeys").Count() < 2)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidCurrKEKSelectionWhenOneKey);
                return false;
            }
            return true;
        }

        #endregion

        #region CPS-3701 DVP-3127

        [HostNode("Valid_PrependValue", "CP_ENHCPRVCYIT")]
        [ProductCPVersion(Product = ProductFamily.CP, Version = "23.21.00")]
        [ReferSet("Security")]
        public static bool PrivacyAliasFiexedPrivacyRandomKeySelection_Valid(INode self, string item)
        {
            // The flag is fetched before the item is compared, so it is read on every call, even
            // for items other than RANDOM.
            var decryptionBool = self.GetFirstRecordOfTopLevel("Security").GetChildNotNull<IBoolField>("RC_FIXEDPRIVACYKEYDECRYPTIONENABLE");
            var key = CP_ENHCPRVCYIT_Lov.RANDOM;
            // RANDOM is refused while fixed privacy key decryption is on, whatever the key count.
            // With the flag off, this check accepts every item.
            if (key.Key.EqualsOrdinal(item) && decryptionBool.Value)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidCurrPrivacyAliasWhenDualKeyEnabled);
                return false;
            }
            return true;
        }

        [HostNode("Valid_PrependValue", "CP_AESPRVCYIT")]
        [ProductCPVersion(Product = ProductFamily.CP, Version = "23.21.00")]
        [ReferSet("Security")]
        public static bool SymmetricAliasFiexedPrivacyRandomKeySelection_Valid(INode self, string item)
        {
            // Same dual-key rule, applied to the AES selection list.
            var decryptionBool = self.GetFirstRecordOfTopLevel("Security").GetChildNotNull<IBoolField>("RC_FIXEDPRIVACYKEYDECRYPTIONENABLE");

            var key = CP_AESPRVCYIT_Lov.RANDOM;
            if (key.Key.EqualsOrdinal(item) && decryptionBool.Value)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidCurrAESEncryptionWhenDualKeyEnabled);
                return false;
            }
            return true;
        }

        [HostNode("Valid_PrependValue", "CP_OTARCKR_GUI")]
        [ProductCPVersion(Product = ProductFamily.CP, Version = "23.21.00")]
        [ReferSet("Security")]
        public static bool OtarTekCkrFiexedPrivacyRandomKeySelection_Valid(INode self, string item)
        {
            // Same dual-key rule for the OTAR selection list, read from the same Security flag as
            // the two checks above.
            var decryptionBool = self.GetFirstRecordOfTopLevel("Security").GetChildNotNull<IBoolField>("RC_FIXEDPRIVACYKEYDECRYPTIONENABLE");

            var key = CP_OTARCKR_GUI_Lov.RANDOM;
            if (key.Key.EqualsOrdinal(item) && decryptionBool.Value)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidCurrOTARKeyWhenDualKeyEnabled);
                return false;
            }
            return true;
        }

        #endregion
    }
}
