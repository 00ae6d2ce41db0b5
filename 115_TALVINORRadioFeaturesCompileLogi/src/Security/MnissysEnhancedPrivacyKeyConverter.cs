/*
 * Packs MNISSYS_ENHANCED_PRIVACY_KEY, a reference field, into a string CP value. When the
 * reference points at an existing key record, the name of that record's set picks which alias
 * field the inherited Refer2StringConverter Pack reads: the symmetric key alias or the enhanced
 * privacy key alias. When the value is a prepended choice instead, it is accepted only if the
 * sibling privacy type is NONE, and it packs as the text "None". Any other record set or privacy
 * type throws ArgumentOutOfRangeException.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Core.Interface;
using System;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    [BLValueConverter("MNISSystem",
                      "MNISSYS_ENHANCED_PRIVACY_KEY",
                      (ProductFamily)1536,
                      "")]
    public class MnissysEnhancedPrivacyKeyConverter : Refer2StringConverter
    {
        /// <summary>
        /// The CP text written when no key record is selected and the privacy type is NONE.
        /// </summary>
        private const string None = "None";

        public override void Pack(IField dlField)
        {
            IRefField refField = dlField.Cast<IRefField>();

            if (!refField.IsValuePrepend) //use existing key item
            {
                string tableName = string.Empty;
                switch(refField.SelRecord.RecSet.Name)
                {
                    case "MNISSymmetricKeys":
                        tableName = "MNISSYM_PKEYALIAS";
                        break;
                    case "MNISEnhancedPrivacyKeys":
                        tableName = "MNISENHPRI_PKEYALIAS";
                        break;
                    // Only the two key record sets above are handled; a reference into any other
                    // set cannot be packed.
                    default:
                        throw new ArgumentOutOfRangeException("dlField",
                                       string.Format(CultureInfo.InvariantCulture,
                                                     "Unsupported key types: {0}",
                                                     refField.SelRecord.RecSet.Name));
                }
                // Calls the inherited two-argument Pack with the alias field name chosen above.
                this.Pack(refField, tableName);
            }
            else //user type none
            {
                // A prepended value is valid only together with the NONE privacy type.
                IListField privacyTypeField = refField.GetSiblingNotNull<IListField>("MNISSYS_PRIVACY_TYPE");
                if (privacyTypeField.Value == TALVINOR.RadioFeatures.Consts.MNISSYS_PRIVACY_TYPE_Lov.NONE.Key)
                {
                    refField.CPValue = None;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("dlField",
                                       string.Format(CultureInfo.InvariantCulture,
                                                     "Unexpected choice {0}",
                                                     privacyTypeField.Value));
                }
            }
        }
    }
}
