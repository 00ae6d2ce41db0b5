using System;
using System.Linq;
using System.Collections.Generic;
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// CE_DefaultEmbeddedRecSet
    /// One RecSet node exist in one Property,  and there is no many RecSet in one Property.
    /// </summary>
    public class CE_DefaultEmbeddedRecSet: BL.RadioDataHandler.Interface.CE_DefaultEmbeddedRecSet
    {
        /// <summary> The constructor of this converter </summary>
        public CE_DefaultEmbeddedRecSet(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }

    /// <summary>
    /// CE_DefaultEmbeddedRecSetWithOneTypeRecset
    /// There is only one type RecSet in this property, that means all contained RecSet must have the same template.
    /// </summary>
    public class CE_DefaultEmbeddedRecSetWithOneTypeRecset : BL.RadioDataHandler.Interface.CE_DefaultEmbeddedRecSet
    {
        /// <summary> The constructor of this converter </summary>
        public CE_DefaultEmbeddedRecSetWithOneTypeRecset(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// Override this method because some extra special property should be added
        /// </summary>
        /// <param name="blNodes">EM Object value, generally is IRecSet or IStrField, Integer, Blob etc..</param>
        /// <returns>The EM Value, Maybe the SyncData_FieldItem and so on.</returns>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // A missing or empty node list is rejected before the try block, so it surfaces as
            // ArgumentNullException and is not wrapped.
            if (blNodes == null || (!blNodes.Any()))
            {
                throw new ArgumentNullException("blNodes");
            }
            // Exactly one node is expected: the single RecSet of this property.
            SyncDataUtility.AssertOnlyOne(blNodes);

            List<SyncData_FieldItem> EMValue = new List<SyncData_FieldItem>();
            // Any failure inside, including one from a child field converter, is rethrown as a
            // DataSynchronizationError that keeps the original as its inner exception.
            try
            {
                // A node that is not a RecSet, or a RecSet with no records, gives an empty list
                // rather than null.
                IRecSet curNode = blNodes[0] as IRecSet;
                if(curNode != null && curNode.Any())
                {
                    foreach(IRecord record in curNode)
                    {
                        List<SyncData_FieldItem> oneICESItemValue = new List<SyncData_FieldItem>();
                        foreach (MapOfSyncItem ceItem in this.CEMapItems)
                        {
                            List<INode> childNodes = SyncDataUtility.GetChildren(record, ceItem);
                            object subEMValue = this.My_CE_Creater.CreateFieldValueConverter(ceItem).ConvertFromBL2EM(childNodes);
                            SyncData_FieldItem newSyncFieldItem = new SyncData_FieldItem(ceItem.PropertyInfoName, subEMValue);

                            // Admin-only fields still go into the item but are flagged so they are
                            // not treated as configuration.
                            if(ceItem.DataUsage == DataUsage.DataUsage_ForAdmin)
                            {
                                newSyncFieldItem.NotAboutConfiguration = true;
                            }
                            oneICESItemValue.Add(newSyncFieldItem);
                        }

                        // Must add a special property for OneTypeRecset.
                        oneICESItemValue.Add(new SyncData_FieldItem(this.OneTypeRecsetEMUuid, record.UUID));
                        // Each record becomes one "ListItem" entry whose value is its field list,
                        // with the record UUID entry always last.
                        EMValue.Add(new SyncData_FieldItem("ListItem", oneICESItemValue));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LegacyCommonException(CommonErrorCode.DataSynchronizationError, "Error occurred while synchronization", ex);
            }

            return EMValue;
        }

        /// <summary>
        /// OneTypeRecsetEMUuid
        /// </summary>
        public override string OneTypeRecsetEMUuid
        {
            // The record UUID is stored under the name the RecSet map supplies, so every record in
            // the set uses the same key.
            get { return this.mapOfRecSet.EMUuidRef; }
        }
    }
}
