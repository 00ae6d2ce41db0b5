namespace TALVINOR.RadioDataOperation
{
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// The "CE_MultiFields_ToXMLString" which allows multi entity value fields to be synced, converted to XML string format and put to a single BL field.
    /// </summary>
    public class CE_MultiFields_ToXMLString : BL.RadioDataHandler.Interface.CE_MultiFields_ToXMLString
    {
        /// <summary>
        /// Initializes a new instance of the CE_MultiFields_ToXMLString class.
        /// </summary>
        /// <param name="ce_Creater">The CE_Creater instance </param>
        /// <param name="thisMapOfSyncItem">The MapOfSyncItem instance </param>
        public CE_MultiFields_ToXMLString(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}
