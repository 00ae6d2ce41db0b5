/*
 * Gives each product family an ordered list of validation field names whose data goes into the
 * exchange hash, wrapped as ValidationInformation entries marked as fields. The order matters,
 * because GetDataBlocksForHash merges only neighbouring fields and names the blocks by their
 * position.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.Operations.PacSpecialLogic.CFS
{
    internal static class FieldsIDForFxpHash
    {
        public static List<ValidationInformation> GetFieldsInfo(ProductFamily productFamily)
        {
            var ids = Get(productFamily);

            return ids.Select(x => new ValidationInformation { Name = x, isField = true }).ToList();
        }

        /// <summary>
        /// Counts: 46 names are common to every family. VISTA, ASTRO and GEMINI get RS_SERIALNUM
        /// plus FD_FLASHID04_02 and FD_FLASHID04_03, for 49. LYNX and TYQIAO get RS_SERIALNUM
        /// without those two, for 47. MTM gets RS_CYPHERSERIALNUM without them, for 47. Any other
        /// family gets no serial name but both extras, for 48.
        /// </summary>
        private static List<string> Get(ProductFamily productFamily)
        {
            var ids = new List<string>();

            // The serial name, when added, always comes first in the list.
            if (productFamily == ProductFamily.VISTA ||
                productFamily == ProductFamily.LYNX ||
                productFamily == ProductFamily.ASTRO ||
                productFamily == ProductFamily.GEMINI ||
                productFamily == ProductFamily.TYQIAO)
            {
                // For flashmatrix
                ids.Add("RS_SERIALNUM");
            }

            // MTM uses only this name, and it is not in the group above, so no family gets both
            // serial names.
            if (productFamily == ProductFamily.MTM)
            {
                // For flashcypher
                ids.Add("RS_CYPHERSERIALNUM");
            }

            // The names from here on are added for every family, in this fixed order.
            ids.Add("FD_FLASHID01_00");
            ids.Add("FD_FLASHID01_01");
            ids.Add("FD_FLASHID01_02");
            ids.Add("FD_FLASHID01_03");
            ids.Add("FD_FLASHID02_00");
            ids.Add("FD_FLASHID02_01");
            ids.Add("FD_FLASHID02_02");
            ids.Add("FD_FLASHID02_03");
            ids.Add("FD_FLASHID03_00");
            ids.Add("FD_FLASHID03_01");
            ids.Add("FD_FLASHID03_02");
            ids.Add("FD_FLASHID03_03");
            ids.Add("FD_FLASHID04_00");
            ids.Add("FD_FLASHID04_01");
            // LYNX, MTM and TYQIAO stop the FD_FLASHID04 run at _01, and every other family adds
            // _02 and _03.
            switch (productFamily)
            {
                case ProductFamily.LYNX:
                case ProductFamily.MTM:
                case ProductFamily.TYQIAO:
                    break;
                default:
                    ids.Add("FD_FLASHID04_02");
                    ids.Add("FD_FLASHID04_03");
                    break;
            }
            ids.Add("RS_PROCID01_00");
            ids.Add("RS_PROCID01_01");
            ids.Add("RS_PROCID01_02");
            ids.Add("RS_PROCID01_03");
            ids.Add("RS_PROCID02_00");
            ids.Add("RS_PROCID02_01");
            ids.Add("RS_PROCID02_02");
            ids.Add("RS_PROCID02_03");
            ids.Add("RS_MODELNUM");
            ids.Add("RS_ORGPROGDAY");
            ids.Add("RS_ORGPROGMONTH");
            ids.Add("RS_ORGPROGYEAR");
            ids.Add("RS_ORGPROGHOUR");
            ids.Add("RS_ORGPROGMINUTES");
            ids.Add("RI_LPGDAY");
            ids.Add("RI_LPGMONTH");
            ids.Add("RI_LPGYEAR");
            ids.Add("RI_LPGHOUR");
            ids.Add("RI_LPGMINUTES");
            ids.Add("RS_RGNID");
            ids.Add("RS_ORGMAJAPPVERS");
            ids.Add("RS_ORGMINAPPVERS");
            ids.Add("RS_ORGMAJSECVERS");
            ids.Add("RS_ORGMINSECVERS");
            ids.Add("NETSET_RDIPADDR0");
            ids.Add("NETSET_RDIPADDR1");
            ids.Add("NETSET_RDIPADDR2");
            ids.Add("NETSET_RDIPADDR3");
            ids.Add("NETSET_RDSUBMASK0");
            ids.Add("NETSET_RDSUBMASK1");
            ids.Add("NETSET_RDSUBMASK2");
            ids.Add("NETSET_RDSUBMASK3");

            return ids;
        }
    }
}
