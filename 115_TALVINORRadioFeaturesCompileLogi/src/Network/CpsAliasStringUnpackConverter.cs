/*
 * Fills three *_CPS string fields on unpack. Each one copies the CPValue of the field with the
 * same name minus the _CPS suffix, taken from the first record of the top-level Radios record set.
 * All three registrations set EnabledInRM to false.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "WAVECFGBLK_WAVEUSERID_CPS", ProductFamily.MtsProducts | ProductFamily.DM7000, EnabledInRM = false)]
    [BLValueConverter("Network", "WAVECFGBLK_WAVEUSERPASSWORD_CPS", ProductFamily.MtsProducts | ProductFamily.DM7000, EnabledInRM = false)]
    [BLValueConverter("Network", "WOCCFGBLK_ACTIVATIONCODE_CPS", ProductFamily.MtsProducts | ProductFamily.DM7000, EnabledInRM = false)]
    public class CpsAliasStringUnpackConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            string aliasFieldName = string.Empty;
            // Maps the registered name to its source by dropping the _CPS suffix. The three cases
            // match the three attributes one for one.
            switch (dlField.Name)
            {
                case "WAVECFGBLK_WAVEUSERID_CPS":
                    aliasFieldName = "WAVECFGBLK_WAVEUSERID";
                    break;
                case "WAVECFGBLK_WAVEUSERPASSWORD_CPS":
                    aliasFieldName = "WAVECFGBLK_WAVEUSERPASSWORD";
                    break;
                case "WOCCFGBLK_ACTIVATIONCODE_CPS":
                    aliasFieldName = "WOCCFGBLK_ACTIVATIONCODE";
                    break;
                default:
                    // Any other name has no source mapping, so the method throws instead of
                    // copying from an unknown field.
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Un-handled Field : {0}", dlField == null ? null : dlField.FullName));
            }

            // Only record 0 of Radios is read, so the source is always the first radio record,
            // wherever dlField itself sits.
            IStrField aliasField = dlField.GetRecSetOfTopLevel("Radios")[0].GetChildNotNull<IStrField>(aliasFieldName);
            // The source's raw CPValue becomes this field's Value; no further conversion is
            // applied.
            dlField.Cast<IStrField>().Value = Convert.ToString(aliasField.CPValue);
        }
    }
}
