using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// The product family of the virtual radio model: the product line of the node's document, as
    /// its number (BL to EM only).
    /// </summary>
    public class CE_VirtualRadioModel_ProductFamily : CE_Base_OneWay
    {
        public CE_VirtualRadioModel_ProductFamily(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            return (int)blNodes[0].Document.ProductLine;
        }
    }
}
