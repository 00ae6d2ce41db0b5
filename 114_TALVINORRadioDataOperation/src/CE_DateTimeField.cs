#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server;
using Pritatro.Common.LegacyCustomException;

#endregion

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// Converts between an EM date time and a BL string field.
    /// </summary>
    public class CE_DateTimeField : CE_Base
    {
        /// <summary>
        /// The EM side holds a UTC DateTime. The BL side holds local time as "yyyy/MM/dd/HH/mm", or
        /// "N/A" when there is no value.
        /// </summary>
        public CE_DateTimeField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Convert EM value to BL
        /// </summary>
        /// <param name="emValue">The emValue.</param>
        /// <param name="blNodes">The representative node in BL.</param>
        /// <param name="entityInstance">Current EM Entity</param>
        /// <returns>The key/values for BL.</returns>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            string destValue;

            if (emValue != null)
            {
                // SpecifyKind relabels the value as UTC without shifting it, so the EM value is
                // read as UTC whatever its Kind.
                DateTime originalValue = DateTime.SpecifyKind((DateTime)emValue, DateTimeKind.Utc);
                // Example at UTC+8: UTC 2009-02-20 12:20 becomes "2009/02/20/20/20".
                destValue = originalValue.ToLocalTime().ToString("yyyy/MM/dd/HH/mm", CultureInfo.InvariantCulture);
            }
            else
            {
                // "N/A" is the empty marker, and the reverse direction maps it back to null.
                destValue = "N/A";
            }

            // Writing to a node is optional, but the returned dictionary always carries the value.
            if (blNodes != null && blNodes.Any())
            {
                SyncDataUtility.AssertOnlyOne(blNodes);
                (blNodes[0] as IStrField).Value = destValue;
            }

            return new Dictionary<string, object> { { this.ThisMapOfSyncItem.ChildItemNames[0], destValue } };
        }

        /// <summary>
        /// It's BL value converted to EM value.
        /// </summary>
        /// <param name="blNodes">BL Node only one node, some one is null</param>
        /// <returns>EM value convert</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || (!blNodes.Any()))
            {
                throw new ArgumentNullException("blNodes");
            }

            BL.RadioDataHandler.SyncDataUtility.AssertOnlyOne(blNodes);
            string tempValue = (blNodes[0] as IStrField).Value;

            // Example: "09/02/20/20/20" becomes "02/20/2009 20:20" local time, which is 12:20 UTC
            // at UTC+8.
            if (tempValue != "N/A")
            {
                // Change value from 09/02/20/12/20 to 02/20/2009 12:20
                string[] splitValue = tempValue.Split(new string[] { "/" }, StringSplitOptions.None);
                // Only a two-digit year gets the "20" prefix; a four-digit year is kept as it is.
                if (splitValue[0].Length == 2)
                {
                    splitValue[0] = "20" + splitValue[0];
                }
                tempValue = string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2} {3}:{4}", splitValue[1], splitValue[2], splitValue[0], splitValue[3], splitValue[4]);

                // The value is returned as UTC time.
                DateTimeFormatInfo myDateTimeformats = new DateTimeFormatInfo { ShortDatePattern = "MM/dd/yyyy HH:mm" };
                DateTime result;
                // AssumeLocal treats the text as server local time, and AdjustToUniversal turns
                // the result into UTC. A parse failure returns null, not an exception.
                if (DateTime.TryParse(tempValue, myDateTimeformats, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeLocal, out result))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
