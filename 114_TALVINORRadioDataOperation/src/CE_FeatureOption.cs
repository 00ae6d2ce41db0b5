using System;
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// Convert between EM Feature and BL list
    /// </summary>
    public class CE_FeatureOption : CE_Base
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="ce_Creater">The ce_ creater.</param>
        /// <param name="thisMapOfSyncItem">The this map of sync item.</param>
        public CE_FeatureOption(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Converter between Feature and BL feature list
        /// </summary>
        /// <param name="emValue">em feature value</param>
        /// <param name="blNodes">bl feature list</param>
        /// <param name="entityInstance">not used</param>
        /// <returns>bl key value</returns>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            // A null EM value writes nothing to the node and gives an empty dictionary.
            if (emValue == null)
            {
                return new Dictionary<string, object>();
            }

            // The BL key is found by reverse lookup in BL2EM_Map. Values are unique there, so the
            // first match is the only match.
            OptionStatusEnum EMValue = (OptionStatusEnum)emValue;
            var list = this.BL2EM_Map.Where(item => item.Value == EMValue);

            string blValue;
            if (list != null && list.Any())
            {
                blValue = list.First().Key;
            }
            else
            {
                // An option value that is not in the map throws UnknownParameter instead of
                // writing a default.
                throw new LegacyCommonException(CommonErrorCode.UnknownParameter, string.Format(System.Globalization.CultureInfo.InvariantCulture, "CE_FeatureOption.ConvertFromEM2BL doesn't support EMValue {0}", EMValue.ToString()));
            }

            // Writing to a node is optional, but the returned dictionary always carries the key.
            if (blNodes != null && blNodes.Any())
            {
                SyncDataUtility.AssertOnlyOne(blNodes);
                (blNodes[0] as IListField).Value = blValue;
            }

            return new Dictionary<string, object> { { this.ThisMapOfSyncItem.ChildItemNames[0], blValue } };
        }

        /// <summary>
        /// Convert the BL Feature Value to entity value
        /// </summary>
        /// <param name="blNodes">bl feature list</param>
        /// <returns>em feature value</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            if (blNodes == null || (!blNodes.Any()))
            {
                throw new ArgumentNullException("blNodes");
            }

            BL.RadioDataHandler.SyncDataUtility.AssertOnlyOne(blNodes);

            object value = (blNodes[0] as IListField).Value;

            string strBLValue = (string)value;
            // An unknown list key, null included, throws UnknownParameter. There is no fallback
            // option.
            var list = this.BL2EM_Map.Where(item => item.Key == strBLValue);
            if (list != null && list.Any())
            {
                return list.First().Value;
            }
            else
            {
                // The error message names the BL value so the unmapped list key can be seen.
                throw new LegacyCommonException(CommonErrorCode.UnknownParameter, string.Format(System.Globalization.CultureInfo.InvariantCulture, "CE_FeatureOption.ConvertFromBL2EM doesn't support BLValue {0}", strBLValue));
            }
        }

        /// <summary>
        /// Map between Feature Option in EM and BL
        /// </summary>
        private readonly Dictionary<string, OptionStatusEnum> BL2EM_Map = new Dictionary<string, OptionStatusEnum>
        {
            { CFS_FEATURE_Lov.CFS_DISABLED.Key, OptionStatusEnum.Disabled },
            { CFS_FEATURE_Lov.CFS_ENABLED.Key, OptionStatusEnum.Enabled },
            { CFS_FEATURE_Lov.FREE.Key, OptionStatusEnum.Free }
        };
    }
}
