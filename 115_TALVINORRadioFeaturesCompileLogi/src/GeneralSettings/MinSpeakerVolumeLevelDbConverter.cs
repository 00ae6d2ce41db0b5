/*
 * Packs RC_MINVOL as a signed byte like MicGainConverter, with a CP value of 128 used as a special
 * marker. The marker is written when the muted sibling is set, or when the level is outside the
 * RC_MINVOLLVL to RC_MAXVOLLVL range of the first Radios record. On unpack, the marker becomes the
 * RC_MINVOLLVL level, and MinspeakervolumemutedConverter reads the same 128 to set the muted flag.
 */
using System; 
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants; 
using System.Globalization; 

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter(
        "GeneralSettings",
        "RC_MINVOL",
        ProductFamily.APEX_NXN,
        "")]
    public class MinSpeakerVolumeLevelDbConverter: MicGainConverter
    {
        public override void Pack(IField dlField)
        {
            int intValue = dlField.Cast<IIntegerField>().Value;
            // When muted, the level is ignored and the marker is written.
            if (dlField.GetSiblingNotNull<IBoolField>("RC_MINVOL_MUTED").Value)
            {
                intValue = 128;
            }
            else
            {
                // The limits come from the first record of the Radios set, so at least one record
                // is needed there.
                IRecSet lRadios = dlField.GetRecSetOfTopLevel("Radios");
                IIntegerField defaultspeakervolumelevelDb = lRadios[0].GetFieldNotNull<IIntegerField>("RC_MINVOLLVL");
                IIntegerField maximumspeakervolumelevelDb = lRadios[0].GetFieldNotNull<IIntegerField>("RC_MAXVOLLVL");

                // The range is inclusive. A level outside it is stored as 128, so after unpacking
                // it shows as muted at the default level.
                if (intValue < defaultspeakervolumelevelDb.Value || intValue > maximumspeakervolumelevelDb.Value)
                {
                    intValue = 128;
                }
            }
            // A value of 128 is not negative, so the base encoder passes it through unchanged.
            Pack(dlField, intValue);
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField iValue = dlField.Cast<IIntegerField>();
            // The marker is checked before signed decoding, because the base would turn 128 into
            // -128.
            if (Convert.ToInt32(iValue.CPValue, NumberFormatInfo.InvariantInfo) == 128)
            {
                IRecSet lRadios = dlField.GetRecSetOfTopLevel("Radios");
                IIntegerField defaultspeakervolumelevelDb = lRadios[0].GetFieldNotNull<IIntegerField>("RC_MINVOLLVL");
                // This decodes the CP value of RC_MINVOLLVL with the same signed-byte rule,
                // because that field is also registered with MicGainConverter.
                iValue.Value = UnpackCPValue(defaultspeakervolumelevelDb.CPValue);
            }
            else
            {
                base.UnPack(iValue);
            }
        }
    }
}
