using ASTRO.RadioFeatures.Consts;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using System.Collections.Generic;
using BL.RadioDataHandler;

namespace ASTRO.RadioDataOperation
{
    /// <summary>
    /// One-way converter from the secure operation choice to its number: disabled gives 0, hardware
    /// gives 1, software gives 2.
    /// </summary>
    public class CE_SecureWide_SecureOperation: CE_Base_OneWay
    {
        public CE_SecureWide_SecureOperation(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }
        /// <summary>
        /// Maps the secure operation list value to its numeric value.
        /// </summary>
        /// <param name="blNodes"></param>
        /// <returns> BL: SecWideGeneralSecureOperation_A9067_Lov    ==>     EM: int</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)//E2P
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            string target = (blNodes[0] as IListField).Value as string;
            if (target == SecWideGeneralSecureOperation_A9067_Lov.ID_SOFTWARE.Key)
            {
                // These numbers are written out directly rather than read from the list, so they
                // must be kept in step with the entity side by hand.
                return 2;
            }
            if (target == SecWideGeneralSecureOperation_A9067_Lov.ID_DISABLED.Key)
            {
                return 0;
            }
            if (target == SecWideGeneralSecureOperation_A9067_Lov.ID_HARDWARE.Key)
            {
                return 1;
            }
            return null; // This data must not be distorted, either.
        }
    }
}
