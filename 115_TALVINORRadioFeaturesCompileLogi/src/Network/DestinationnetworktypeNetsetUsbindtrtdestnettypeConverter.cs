/*
 * Selects the NETSET_USBINDTRTDESTNETTYPE list entry on unpack. It subtracts the radio's
 * NETSET_CAINETID from the first NETSET_USBINDTRTIPADDR octet and maps the difference to a list
 * key.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NETSET_USBINDTRTDESTNETTYPE", ProductFamily.MtsProducts | ProductFamily.DM7000)]
    public class DestinationnetworktypeNetsetUsbindtrtdestnettypeConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {

            // NETSET_CAINETID is read from the first Radios record at the root, not from a
            // sibling.
            IIntegerField networkIdField = dlField.Document.Root.GetRecSetOfTopLevel("Radios")[0].GetFieldNotNull<IIntegerField>("NETSET_CAINETID");
            IIntegerField destaddress0 = dlField.GetSiblingNotNull<IIntegerField>("NETSET_USBINDTRTIPADDR0");

            // For example, octet 0 of 14 and a network ID of 12 give 2, which selects PCBT.
            Int32 uniqueCalcValue = (Convert.ToInt32(destaddress0.CPValue, NumberFormatInfo.InvariantInfo) - Convert.ToInt32(networkIdField.CPValue, NumberFormatInfo.InvariantInfo));

            IListField destNetWorkType = dlField.Cast<IListField>();


            // Differences 0, 1 and 2 map to CAI, PCUSB and PCBT in that order.
            switch (uniqueCalcValue)
            {
                case 0:
                    destNetWorkType.Value = NETSET_USBINDTRTDESTNETTYPE_Lov.CAI.Key;
                    return;

                case 1:
                    destNetWorkType.Value = NETSET_USBINDTRTDESTNETTYPE_Lov.PCUSB.Key;
                    return;

                case 2:
                    destNetWorkType.Value = NETSET_USBINDTRTDESTNETTYPE_Lov.PCBT.Key;
                    return;

                // Other differences return without writing, so the field keeps whatever value it
                // held.
                default:
                    return;
            }
        }
    }
}
