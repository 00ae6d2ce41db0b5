/*
 * Two pack-only converters for MNIS settings. One copies the sibling gateway CAI ID into the
 * gateway peer ID's packed value, and the other packs a boolean as the inverse of its displayed
 * value. Both throw NotSupportedException on unpacking, so no value is read back through them.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISAdvanced
{
    [BLValueConverter("MNISSystem", "MNISSYS_GATEWAY_PEER_ID", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    public class MNISSYS_GATEWAY_PEER_ID_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Update MNISSYS_GATEWAY_PEER_ID based upon MNISSYS_GATEWAY_CAI_ID
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            IIntegerField GatewayCAIId = dlField.GetSibling("MNISSYS_GATEWAY_CAI_ID") as IIntegerField;
            // The peer ID has no value of its own here and mirrors the CAI ID's current value.
            dlField.CPValue = GatewayCAIId.Value;
        }

        public override void UnPack(IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }

    [BLValueConverter("MNISAdvanced", "MNISADV_UNCONFIRMED_DATA_CALL", (CommonDBConstants.ProductFamily)1536)]
    public class MNISADV_UNCONFIRMED_DATA_CALL_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Exchange the value between CPS has converter and CPS does not have one for building profile. 
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            IBoolField field = ConvertTo<IBoolField>(dlField);
            // Packs the negation: true in the display becomes false in the codeplug, and the
            // reverse.
            field.CPValue = !(field.Value);
        }

        public override void UnPack(IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }
}
