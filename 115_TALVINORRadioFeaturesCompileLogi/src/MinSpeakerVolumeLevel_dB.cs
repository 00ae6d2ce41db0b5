/*
 * Packs and unpacks the minimum speaker volume on Tahiti radios using the signed-byte encoding
 * inherited from MicGainConverter. The value -128 (stored as 128) marks a muted or out-of-range
 * level. On pack, the sibling RC_MINVOL_MUTED flag and the first Radios record's RC_MINVOLLVL and
 * RC_MAXVOLLVL limits decide whether the user value or -128 is written. On unpack, that marker is
 * replaced by the radio's minimum volume level.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Globalization;
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("GeneralSettings", "RC_MINVOL", ProductFamily.Tahiti)]
    public class MinSpeakerVolumeLevel_dB : MicGainConverter
    {
        public override void Pack(IField dlField)
        {
            int cpValue = ConvertTo<IIntegerField>(dlField).Value;

            // A muted minimum volume always packs as -128, whatever the entered level is.
            if ((((IField)dlField).GetSibling("RC_MINVOL_MUTED") as IBoolField).Value)
            {
                cpValue = -128;
            }
            else
            {
                IRecSet radio = ((INodePath)dlField).GetRecSetOfTopLevel("Radios");
                var minVL = ((radio[0] as INodePath).GetField("RC_MINVOLLVL") as IIntegerField);
                var maxVL = ((radio[0] as INodePath).GetField("RC_MAXVOLLVL") as IIntegerField);
                // The bounds are inclusive. For example, with limits -20..10, both -20 and 10 are
                // kept, but 11 becomes -128.
                if ((cpValue < minVL.Value) || (cpValue > maxVL.Value))
                {
                    cpValue = -128;
                }
            }
            // -128 is encoded as 128 by the inherited helper, and other negatives wrap the same
            // way.
            Pack(dlField, cpValue);
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField dlIntegerField = ConvertTo<IIntegerField>(dlField);
            // The raw value 128 is the muted or out-of-range marker written by Pack.
            if (Convert.ToInt32(dlIntegerField.CPValue, NumberFormatInfo.InvariantInfo) == 128)
            {
                IRecSet radio = ((INodePath)dlField).GetRecSetOfTopLevel("Radios");
                var minIF = ((radio[0] as INodePath).GetField("RC_MINVOLLVL") as IIntegerField);
                // The marker is replaced by the decoded RC_MINVOLLVL radio value, so after unpack
                // the field shows the minimum level rather than -128.
                dlIntegerField.Value = UnpackCPValue(minIF.CPValue);
            }
            else
            {
                base.UnPack(dlIntegerField);
            }
        }
    }
}
