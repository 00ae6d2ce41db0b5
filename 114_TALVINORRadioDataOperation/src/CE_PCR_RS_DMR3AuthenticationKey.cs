using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Collections.Generic;
using BL.Core.Interface;
using System.Linq;
using System;
using Pritatro.Common.LegacyCustomException;
using DataCvt = Pritatro.Common.CommonLib.DataCvt;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// CE_PCR_RS_DMR3AuthenticationKey
    /// </summary>
    public class CE_PCR_RS_DMR3AuthenticationKey : BL.RadioDataHandler.Interface.CE_Base
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CE_PCR_RS_DMR3AuthenticationKey"/> class.
        /// </summary>
        /// <param name="ce_Creater">The ce_ creater.</param>
        /// <param name="thisMapOfSyncItem">The this map of sync item.</param>
        public CE_PCR_RS_DMR3AuthenticationKey(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }

        /// <summary>
        /// Convert EM to BL
        /// </summary>
        /// <param name="emValue">The em value.</param>
        /// <param name="blNodes">The bl nodes.</param>
        /// <param name="entityInstance">The entity instance.</param>
        /// <returns>the key/values for BL</returns>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            // A null key writes nothing and reports nothing.
            if (emValue == null)
            {
                return new Dictionary<string, object>();
            }

            // The EM key bytes are stored in BL as a hex string.
            string value = new DataCvt().ConvertByteArrayToHexString((Byte[])emValue);

            if (blNodes != null && blNodes.Any())
            {
                (blNodes[0] as IStrField).Value = value;
                // The key name is fixed here rather than taken from ChildItemNames. Without nodes
                // the hex value is built but an empty dictionary is returned.
                return new Dictionary<string, object> { { "DMR3SYS_AUTHENTICATION_KEY", value } };
            }

            return new Dictionary<string, object>();
        }

        /// <summary>
        /// Converts form bl to em
        /// </summary>
        /// <param name="blNodes">The bl nodes.</param>
        /// <returns>the byte[] value of the authentication</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || !blNodes.Any())
            {
                throw new ArgumentNullException("blNodes");
            }

            SyncDataUtility.AssertOnlyOne(blNodes);
            IStrField value = blNodes[0] as IStrField;

            string strValue = value.Value;

            Byte[] blValue = null;

            // An empty string, or the all-F string compared without regard to case, gives a null
            // key.
            if (!string.IsNullOrEmpty(strValue) && !strValue.Equals("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", StringComparison.OrdinalIgnoreCase))
            {
                // Odd-length text gets a leading zero so the hex digits pair up. For example,
                // "ABC" becomes "0ABC", which is two bytes.
                if (strValue.Length % 2 != 0)
                {
                    strValue = strValue.Insert(0, "0");
                }

                new DataCvt().ConvertHexStringToByteArray(strValue, out blValue);
            }

            return blValue;
        }
    }
}
