/*
 * Turns two boolean nodes into an APXRadioType for the one-way trip from the BL node tree to the
 * entity model. The first node is read as the mobile flag and the second as the no-display flag.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;


namespace ASTRO.RadioDataOperation
{
    public class CE_APXRadioType : CE_Base_OneWay
    {
        public CE_APXRadioType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        #region CE Handling

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            return GetRadioType(blNodes);
        }
        #endregion
        

        #region Helpers

        private static APXRadioType GetRadioType(List<BL.Core.Interface.INode> blNodes)
        {
            IBoolField mobileFlag = blNodes[0] as IBoolField;
            IBoolField noDisplayFlag = blNodes[1] as IBoolField;
            // Mobile takes priority, so both flags true still gives Mobile. PortableNoDisplay
            // needs mobile false and no-display true.
            APXRadioType radioType = APXRadioType.Portable;
            if (mobileFlag.Value)
                radioType = APXRadioType.Mobile;
            else if (noDisplayFlag.Value)
                radioType = APXRadioType.PortableNoDisplay;
            return radioType;
        }

        #endregion
    }
}
