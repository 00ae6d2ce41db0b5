using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// CE_Default in the BL to EM direction only: the entity model value never writes back to BL.
    /// </summary>
    public class CE_Default_OneWay : CE_Base_OneWay
    {
        public CE_Default_OneWay(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            return new CE_Default(My_CE_Creater, ThisMapOfSyncItem).ConvertFromBL2EM(blNodes);
        }
    }
}
