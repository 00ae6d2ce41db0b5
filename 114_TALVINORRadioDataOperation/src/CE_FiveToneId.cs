namespace TALVINOR.RadioDataOperation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using BL.Core.Interface;
    using BL.RadioDataHandler;
    using BL.RadioDataHandler.Interface;

    /// <summary>
    /// Class for Transporter Editor/FiveToneId conversions
    /// </summary>
    public class CE_FiveToneId : CE_Base
    {
        #region Field

        /// <summary>
        /// Maximum character of five tone id collection
        /// </summary>
        private const int FiveToneIdTotalCount = 8;

        #endregion Field

        /// <summary>
        /// Initializes a new instance of the CE_FiveToneId class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_FiveToneId(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem) : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Convert EM to BL
        /// </summary>
        /// <param name="emValue">EM data</param>
        /// <param name="blNodes">BL node collection</param>
        /// <param name="entityInstance">EM Entry Instance</param>
        /// <returns>Value Dictionary after covert data from EM to BL</returns>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            var retValue = new Dictionary<string, object>();
            // A null value leaves all eight tone fields as they are.
            if (emValue == null)
            {
                return retValue;
            }

            if (blNodes != null && blNodes.Any())
            {
                // An empty value can arrive when transporting a device with full radio data, so it is skipped.
                string emStringValue = (string)emValue;
                int strLength = emStringValue.Length;
                // If the first field is hidden, the whole write is skipped and the dictionary is
                // empty, matching the empty string returned by BL-to-EM.
                if (!(blNodes[0] as IStrField).Visible || strLength == 0)
                {
                    return retValue;
                }

                // Exactly eight nodes are always touched, so fewer than eight throws
                // ArgumentOutOfRangeException, and characters beyond the eighth are ignored. For
                // "123", fields 1–3 become "1", "2" and "3", while fields 4–8 keep their old
                // values but are still reported.
                for (int i = 0; i < FiveToneIdTotalCount; i++)
                {
                    IStrField bl = blNodes[i] as IStrField;
                    if (i < strLength)
                    {
                        bl.Value = emStringValue[i].ToString();
                    }

                    retValue[bl.Name] = bl.Value;
                }
            }

            return retValue;
        }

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

            IStrField bl1 = blNodes[0] as IStrField;
            // A hidden first field means the tone ID is unused, so an empty string is returned
            // without reading the other seven.
            if (!bl1.Visible)
            {
                return string.Empty;
            }

            IStrField bl2 = blNodes[1] as IStrField;
            IStrField bl3 = blNodes[2] as IStrField;
            IStrField bl4 = blNodes[3] as IStrField;
            IStrField bl5 = blNodes[4] as IStrField;
            IStrField bl6 = blNodes[5] as IStrField;
            IStrField bl7 = blNodes[6] as IStrField;
            IStrField bl8 = blNodes[7] as IStrField;
            // Null field values format as empty. Trim removes only leading and trailing
            // whitespace, so blanks between digits remain.
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}{5}{6}{7}", bl1.Value, bl2.Value, bl3.Value, bl4.Value, bl5.Value, bl6.Value, bl7.Value, bl8.Value).Trim();
        }
    }
}
