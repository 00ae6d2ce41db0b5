/*
 * Reads one BL integer field and returns its value as an invariant-culture string. It converts
 * only from BL to EM, as its one-way base implies.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;

#endregion

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// Converts a BL integer field to a string.
    /// </summary>
    public class CE_Int2Str : BL.RadioDataHandler.Interface.CE_Base_OneWay
    {
        public CE_Int2Str(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// The result is a string, never a number, so EM consumers get the text form of the field.
        /// </summary>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // A null list and an empty list are both rejected with ArgumentNullException.
            if (blNodes == null || (!blNodes.Any()))
            {
                throw new ArgumentNullException("blNodes");
            }

            // Only blNodes[0] is read after this check from the shared utility.
            SyncDataUtility.AssertOnlyOne(blNodes);
            // Invariant formatting keeps the output independent of server culture; for example, -5
            // becomes "-5".
            return Convert.ToString(blNodes[0].Cast<IIntegerField>().Value, NumberFormatInfo.InvariantInfo);
        }
    }
}
