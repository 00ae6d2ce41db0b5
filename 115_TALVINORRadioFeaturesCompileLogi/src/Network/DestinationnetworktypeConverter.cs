/*
 * Picks the NETSET_DTRTDESTNETTYPE list entry on unpack from the gap between the first destination
 * octet and the radio's NETSET_CAINETID. Only three gap values map to an entry.
 */
using System;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_DTRTDESTNETTYPE", ProductFamily.MtsProducts | ProductFamily.DM7000)]
    public class DestinationnetworktypeConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {

            // The network ID comes from the first Radios record at the document root. The octet is
            // a sibling of this field.
            IIntegerField networkIdField = dlField.Document.Root.GetRecSetOfTopLevel("Radios")[0].GetFieldNotNull<IIntegerField>("NETSET_CAINETID");
            IIntegerField destaddress0 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_BTDTRTIPADDR0");

            // For example, a network ID of 12 with octet 0 at 13 gives 1.
            Int32 uniqueCalcValue = (Convert.ToInt32(destaddress0.CPValue, NumberFormatInfo.InvariantInfo) - Convert.ToInt32(networkIdField.CPValue, NumberFormatInfo.InvariantInfo));

            IListField destNetWorkType = dlField.Cast<IListField>();


            // A gap of 0 selects CAI, 1 selects PCUSB and 2 selects PCBT.
            switch (uniqueCalcValue)
            {
                case 0:
                    destNetWorkType.Value = NETSET_DTRTDESTNETTYPE_Lov.CAI.Key;
                    return;

                case 1:
                    destNetWorkType.Value = NETSET_DTRTDESTNETTYPE_Lov.PCUSB.Key;
                    return;

                case 2:
                    destNetWorkType.Value = NETSET_DTRTDESTNETTYPE_Lov.PCBT.Key;
                    return;

                // Any other gap, negative ones included, leaves the field's existing value
                // unchanged.
                default:
                    return;
            }
        }
    }
}
