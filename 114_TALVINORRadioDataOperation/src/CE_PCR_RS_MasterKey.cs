namespace TALVINOR.RadioDataOperation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;
    using Pritatro.Common.CommonLib;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Convert Radio MasterKey for PCR
    /// </summary>
    public class CE_PCR_RS_MasterKey : CE_Base_OneWay
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CE_PCR_RS_MasterKey class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_PCR_RS_MasterKey(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem) : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        #endregion Constructor

        #region Method

        /// <summary>
        /// Convert BL data to EM data.
        /// </summary>
        /// <param name="blNodes">BL nodes that related to entity model data</param>
        /// <returns>EM data value</returns>
        /// <exception cref="ArgumentNullException">Exception when Parameters are not correct</exception>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || !blNodes.Any())
            {
                throw new ArgumentNullException(nameof(blNodes));
            }

            SyncDataUtility.AssertOnlyOne(blNodes);
            string original = (blNodes[0] as IStrField).Value;
            byte[] hexBytes = null, emBytes = null;
            // A null or empty string returns null, not a zero-filled array.
            if (!string.IsNullOrEmpty(original))
            {
                if (original.Length % 2 != 0)
                {
                    // An odd-length hex string gets a leading zero so every byte has two digits.
                    // For example, a 3-digit string becomes 4 digits, which is two bytes.
                    original = original.Insert(0, "0");
                }

                new DataCvt().ConvertHexStringToByteArray(original, out hexBytes);

                if ((hexBytes != null) && (hexBytes.Length != 0))
                {
                    // The result is always 16 bytes and is filled from the end, so a short key is
                    // right-aligned with leading zeros. Two input bytes land in indices 14 and 15,
                    // and 0–13 stay zero. More than 16 input bytes drive the index below zero and
                    // throw IndexOutOfRangeException.
                    emBytes = new byte[16];
                    int i = 15;
                    for (int j = 1; j <= hexBytes.Length; j++)
                    {
                        emBytes[i] = hexBytes[hexBytes.Length - j];
                        i--;
                    }
                }
            }

            return emBytes;
        }

        #endregion Method
    }
}
