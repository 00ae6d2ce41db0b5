/*
 * Maps a feature option between the EM OptionStatusEnum and a BL list-field key through a single
 * three-entry table: disabled to NotAvailable, enabled to Y, free to N. EM to BL searches the
 * table by value and BL to EM by key. Either direction throws NotSupportedException for anything
 * the table lacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioDataOperation
{
    public class CE_FeatureOption : CE_Base
    {
        /// <summary>
        /// The same table serves both directions, so each enum value must appear only once for the
        /// reverse lookup by value to be unambiguous.
        /// </summary>
        private Dictionary<String, OptionStatusEnum> BL2EM_Map = new Dictionary<string, OptionStatusEnum>
        {
            {
                CFS_FEATURE_Lov.CFS_DISABLED.Key,
                OptionStatusEnum.NotAvailable
            },
            {
                CFS_FEATURE_Lov.CFS_ENABLED.Key,
                OptionStatusEnum.Y
            },
            {
                CFS_FEATURE_Lov.FREE.Key,OptionStatusEnum.N
            }
        };

        public CE_FeatureOption(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNodes, object entityInstance)
        {
            // A null EM value returns null and leaves blNodes untouched.
            if (emValue == null)
            {
                return null;
            }

            OptionStatusEnum EMValue = (OptionStatusEnum)emValue;

            string blValue;
            // This is a reverse lookup by value: for example, OptionStatusEnum.Y finds the
            // CFS_ENABLED key.
            var findOutputs = BL2EM_Map.Where(item => item.Value == EMValue);
            if (findOutputs != null && findOutputs.Count() > 0)
            {
                blValue = findOutputs.First().Key;
            }
            else
            {
                // Any enum value absent from the table ends here instead of producing a BL value.
                throw new NotSupportedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "CE_FeatureOption.ConvertFromEM2BL doesn't support EMValue {0}", EMValue.ToString()));
            }

            if (blNodes != null)
            {
                SyncDataUtility.AssertOnlyOne(blNodes);
                (blNodes[0] as IListField).Value = blValue;
            }
            // The result is keyed by the first child item name, whether or not blNodes was given.
            return new Dictionary<string, object> { { ThisMapOfSyncItem.ChildItemNames[0], blValue } };
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            object objBLValue = (blNodes[0] as IListField).Value;
            string strBLValue = (string)objBLValue;

            // Dictionary keys cannot be null, so a null BL value matches nothing and reaches the
            // exception below.
            var findOutputs = BL2EM_Map.Where(item => item.Key == strBLValue);
            if (findOutputs != null && findOutputs.Count() > 0)
            {
                return findOutputs.First().Value;
            }
            else
            {
                throw new NotSupportedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "CE_FeatureOption.ConvertFromBL2EM doesn't support BLValue {0}", strBLValue));
            }
        }
    }
}
