/*
 * Packs the wave user id, wave password and activation-code string fields. In CPS mode each field
 * takes its text from a paired field in the first Network record, chosen by the field's name.
 * Outside CPS mode the inherited CPStringConverter pack runs instead.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter("Radios", "WAVECFGBLK_WAVEUSERID", (ProductFamily)8196, "")]
    [BLValueConverter("Radios", "WAVECFGBLK_WAVEUSERPASSWORD", (ProductFamily)8196, "")]
    [BLValueConverter("Radios", "WOCCFGBLK_ACTIVATIONCODE", (ProductFamily)8196, "")]
    public class WavecfgblkFieldsConverter : CPStringConverter
    {
        public override void Pack(IField dlField)
        {
            if (BllContext.DefaultContext.IsCpsMode())
            {
                var networkId = string.Empty;
                // Each declared field name maps to its _CPS counterpart; for example,
                // WAVECFGBLK_WAVEUSERID reads WAVECFGBLK_WAVEUSERID_CPS.
                switch (dlField.Name)
                {
                    case FieldId.WAVECFGBLK_WAVEUSERID:
                        networkId = FieldId.WAVECFGBLK_WAVEUSERID_CPS;
                        break;
                    case FieldId.WAVECFGBLK_WAVEUSERPASSWORD:
                        networkId = FieldId.WAVECFGBLK_WAVEUSERPASSWORD_CPS;
                        break;
                    case FieldId.WOCCFGBLK_ACTIVATIONCODE:
                        networkId = FieldId.WOCCFGBLK_ACTIVATIONCODE_CPS;
                        break;
                    default:
                        // A name outside the three listed cases throws here rather than packing.
                        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Un-handled Field : {0}", dlField?.FullName));
                }

                // Only the first Network record is read, so at least one must exist or the index
                // throws.
                var networkField = dlField.GetRecSetOfTopLevel("Network")[0].GetChildNotNull<IStrField>(networkId);
                var strField = dlField.Cast<IStrField>();

                // The two-argument Pack overload writes the network string into this field. The
                // return keeps the single-argument base.Pack from also running.
                Pack(strField, networkField.Value);
                return;
            }

            base.Pack(dlField);
        }
    }
}
