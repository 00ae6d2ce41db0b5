/*
 * Packs the wireline revert channel number for DMR radios as a 1-based position in a flat list of
 * zone item UUIDs. Pack collects the items zone by zone, then finds the sibling BR_WLRVRTCI
 * reference in that list, or packs 0 when the reference is absent or NONE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Accessories
{
    [BLValueConverter("Accessories", "BR_WLRVTCHLNUM", ProductFamily.DMR)]
    public class RevertChannelNumber_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField revertField = dlField.GetSibling("BR_WLRVRTCI") as IRefField;
            List<string> rChannelUUIDs = new List<string>();
            IRecSet zoneSet = dlField.GetRecSetOfTopLevel("Zone");
            int specialDmr34MaxRevertChnNum = 15;
            foreach (IRecord zone in zoneSet)
            {
                // At most 20 items come from each zone, and the loop stops once the running total
                // reaches 15, so the list can exceed 15: zones of 10 and 12 items give 22.
                string[] zoneRChnll = (((zone.GetChild("ZoneItems")) as IRecSet).Select(c => c.UUID)).Take(20).ToArray();
                rChannelUUIDs.AddRange(zoneRChnll);
                if (rChannelUUIDs.Count >= specialDmr34MaxRevertChnNum)
                {
                    break;
                }
            }

            if (revertField == null || revertField.Value == BR_WLRVRTCI_Lov.NONE.Key)
            {
                IIntegerField cp_wlRvrtChlNum = dlField as IIntegerField;
                if (cp_wlRvrtChlNum != null)
                {
                    cp_wlRvrtChlNum.CPValue = 0;
                }
                else
                    base.Pack(dlField);
            }
            else
            {
                // IndexOf returns -1 for a UUID not in the list, which packs as 0; the third
                // collected UUID packs as 3.
                int revertNumber = rChannelUUIDs.IndexOf(revertField.Value) + 1;
                dlField.CPValue = revertNumber;
            }
        }
    }
}
