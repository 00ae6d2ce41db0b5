/*
 * Validates the BridgedId and CapMaxId integer fields of SubscriberIDMapping records with two
 * mirrored checks. Each check flags a column conflict when the record's two fields are equal, and
 * a row conflict when another record in the enclosing set holds the same value in that field. A
 * paired _Valid_Invalid helper turns the flags into errors. Both errors can be sent for one value.
 * The equality error code is shared, while each field has its own duplicate code.
 */
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
namespace TALVINOR.RadioFeatures.Constraints.SubscriberIDMapping
{
    [ConstraintSettingClass("SubscriberIDMapping", ConstraintLevel.Internal)]
    public static class SubscriberIdMappingInternal
    {
        /// <summary>
        /// Valid constraint for "BridgedId field
        /// </summary>                
        /// <param name="self">
        /// this SUBSCRIBERID  node
        /// </param>
        [HostNode("Valid", "BridgedId")]
        [ConsException(Source =  ConsExceptionType.Record)]
        public static bool BridgedId_Valid(INode self)
        {
            // resultColumn covers the in-record clash with CapMaxId; resultRow covers a duplicate
            // across records.
            bool resultColumn = true;
            bool resultRow = true;
            int bridgeidVal = self.Cast<IIntegerField>().Value;
            if (bridgeidVal == self.GetSiblingNotNull<IIntegerField>("CapMaxId").Value)
            {
                resultColumn = false;
            }
            // Parent is the record and its parent the record set, so the loop visits every record,
            // this one included.
            IRecSet sidMappingRecSet = self.Parent.Parent.Cast<IRecSet>();
            int countBridgeided = 0;
            foreach (IRecord sidRecord in sidMappingRecSet)
            {
                // The current record matches itself once, so a second match means a duplicate; for
                // values 7, 3, 7 the loop stops at the third record.
                if (sidRecord.GetChildNotNull<IIntegerField>("BridgedId").Value ==
                    bridgeidVal)
                {
                    countBridgeided++;
                    if (countBridgeided > 1)
                    {
                        resultRow = false;
                        break;
                    }
                }
            }
            return BridgedId_Valid_Invalid(self, resultColumn, resultRow);
        }
        
        /// <param name="self">
        /// this SUBSCRIBERID  node
        /// </param>
        /// <param name="colFlag">
        /// colFlag
        /// </param>
        /// <param name="rowFlag">
        /// rowFlag
        /// </param>
        private static bool BridgedId_Valid_Invalid(INode self, bool colFlag, bool rowFlag)
        {
            // When both flags hold, nothing is sent; otherwise each failed flag sends its own
            // error before false is returned.
            if (colFlag && rowFlag)
            {
                return true;
            }

            if (!colFlag)
            {
                self.SendInvalidError((CPSErrorCodes)211300203);
            }
            if (!rowFlag)
            {
                self.SendInvalidError((CPSErrorCodes)211300205);
            }
            return false;
        }
  
        /// <summary>
        /// Valid constraint for "CapMaxId field
        /// </summary>           
        /// <param name="self">
        /// this SUBSCRIBERID  node
        /// </param>
        [HostNode("Valid", "CapMaxId")]
        [ConsException(Source =  ConsExceptionType.Record)]
        public static bool CapMaxId_Valid(INode self)
        {
            bool resultColumn = true;
            bool resultRow = true;
            int capMaxVal = self.Cast<IIntegerField>().Value;
            // Equality with BridgedId is the same column conflict and sends the same error code as
            // in BridgedId_Valid.
            if (capMaxVal == self.GetSiblingNotNull<IIntegerField>("BridgedId").Value)
            {
                resultColumn = false;
            }
            IRecSet sidMappingRecSet = self.Parent.Parent.Cast<IRecSet>();
            int countCapMaxId = 0;
            // Counting stops at the second match, because the first is this record itself.
            foreach (IRecord sidRecord in sidMappingRecSet)
            {
                if (sidRecord.GetChildNotNull<IIntegerField>("CapMaxId").Value 
                    == capMaxVal)
                {
                    countCapMaxId++;
                    if (countCapMaxId > 1)
                    {
                        resultRow = false;
                        break;
                    }
                }
            }
            return CapMaxId_Valid_Invalid(self, resultColumn, resultRow);
        }
 
        /// <param name="self">
        /// this SUBSCRIBERID  node
        /// </param>
        /// <param name="colFlag">
        /// colFlag
        /// </param>
        /// <param name="rowFlag">
        /// rowFlag
        /// </param>
        private static bool CapMaxId_Valid_Invalid(INode self, bool colFlag, bool rowFlag)
        {
            // Differs from BridgedId's helper only in the row error code.
            if (colFlag && rowFlag)
            {
                return true;
            }

            if (!colFlag)
            {
                self.SendInvalidError((CPSErrorCodes)211300203);
            }
            if (!rowFlag)
            {
                self.SendInvalidError((CPSErrorCodes)211300204);
            }
            return false;
        }
    }
}
