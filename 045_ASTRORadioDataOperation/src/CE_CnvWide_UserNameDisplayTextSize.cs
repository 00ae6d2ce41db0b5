/*
 * Maps a single boolean node to a numeric display text size for the entity model, one way only.
 */
using System.Collections.Generic;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;
using BL.RadioDataHandler;

namespace ASTRO.RadioDataOperation
{
    public class CE_CnvWide_UserNameDisplayTextSize : CE_Base_OneWay
    {
        public CE_CnvWide_UserNameDisplayTextSize(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            IBoolField fieldNameDisplayTextSizeField = blNodes[0] as IBoolField;
            // A true flag keeps 8 (small) and a false flag switches to 20 (large); no other values
            // are produced.
            int result = 8;//Small
            if (!fieldNameDisplayTextSizeField.Value)
            {
                result = 20;//Large
            }
            return result;
        }
    }
}
