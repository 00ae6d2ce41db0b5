using System;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.TalkGroupIDMapping
{
    [ConstraintSettingClass("TalkGroupIDMapping", ConstraintLevel.Internal)]
    public static class TalkGroupIdMappingInternal
    {
        /// <summary>
        /// Valid constraint for "BridgedId" field
        /// </summary>
        /// <param name="self">
        /// this TALKGROUP node
        /// </param>
        [HostNode("Valid", "TG_BridgedId")]
        [ConsException(Source = ConsExceptionType.Record)]
        public static bool BridgedId_Valid(INode self)
        {
            // resultColumn is false when the bridged ID equals the same row's CapMax ID. resultRow
            // is false when the direction is anything other than DONOTBRIDGE.
            bool resultColumn = true;
            bool resultRow = true;
            int bridgeIdVal = self.Cast<IIntegerField>().Value;
            if (bridgeIdVal == self.GetSiblingNotNull<IIntegerField>("TG_CapMaxId").Value)
            {
                resultColumn = false;
            }
            // The duplicate check runs in every case, since a repeated bridged ID is an error
            // whatever the direction.
            bool resultGrandParent = BridgedId_Valid_EnumerateGrandParent(self, bridgeIdVal);
            String tGDirection = self.GetSiblingNotNull<IListField>("TG_Direction").Value;
            // In DONOTBRIDGE rows the value setter copies CapMax ID into the bridged ID, so equal
            // IDs are expected there and must not be reported.
            if (tGDirection != TG_Direction_Lov.DONOTBRIDGE.Key)
            {
                resultRow = false;
            }

            if (resultColumn && resultGrandParent)
            {
                return true;
            }

            // For bridged rows, both the same-row clash (211300206) and the duplicate (211300208)
            // may be sent before returning false.
            if (!resultRow)
            {
                if (!resultColumn)
                {
                    self.SendInvalidError((CPSErrorCodes)211300206);
                }
                if (!resultGrandParent)
                {
                    self.SendInvalidError((CPSErrorCodes)211300208);
                }
                return false;
            }
            else
            {
                // For DONOTBRIDGE rows only a duplicate makes the row invalid; equal IDs within
                // the row are accepted.
                if (!resultGrandParent)
                {
                    self.SendInvalidError((CPSErrorCodes)211300208);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Valid constraint for "BridgedId" field : Enumerate records in the grand parent.
        /// </summary>
        /// <param name="self">
        /// This TALKGROUP node.
        /// </param>
        /// <param name="bridgeIdVal">
        /// Value of the node.
        /// </param>
        private static bool BridgedId_Valid_EnumerateGrandParent
                (INode self, int bridgeIdVal)
        {
            // Counts the rows in the whole mapping set that carry this bridged ID. The row itself
            // is always one of them, so a second match means a duplicate. For example, with IDs 5,
            // 7, 5 and value 5, the count reaches 2 at the third row.
            bool resultGrandParent = true;
            // self is a field, its parent is the row record, and the grandparent is the mapping
            // record set.
            IRecSet grandParentRecSet = self.Parent.Parent.Cast<IRecSet>();
            int countBridgeided = 0;
            foreach (IRecord tgRecord in grandParentRecSet)
            {
                if (tgRecord.GetChildNotNull<IIntegerField>("TG_BridgedId").Value ==
                    bridgeIdVal)
                {
                    countBridgeided++;
                    if (countBridgeided > 1)
                    {
                        resultGrandParent = false;
                        break;
                    }
                }
            }
            return resultGrandParent;
        }

        /// <param name="self">
        /// self：the talkgroup id number node which is a Long Integral attribute node
        ///       In filename and comments in code, it means 'the talkgroup id number'. 
        /// </param>
        /// <returns>
        /// bool type
        ///  true : Edit dispalyed cells
        ///  false : Default dispalyed cells
        /// </returns>
        [HostNode("Editable", "TG_BridgedId")]
        public static bool BridgedId_Editable(INode self)
        {
            String tgTrunking = self.GetSiblingNotNull<IListField>("TG_Direction").Value;
            // A DONOTBRIDGE row gets its bridged ID from the value setter, so the cell is locked.
            if (tgTrunking == TG_Direction_Lov.DONOTBRIDGE.Key)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// When the cooresponding "Trunking" field has been set "DONOTBRIDGED", 
        /// this event function will set the value of "BridgedId" field to be
        /// the same as the "CapMaxId" field.
        /// </summary>
        /// <param name="self">
        /// self：the talkgroup id number node which is a Long Integral attribute node
        ///       In filename and comments in code, it means 'the talkgroup id number'.
        /// </param>
        [HostNode("PassiveValueSetter", "TG_BridgedId")]
        public static void BridgedId_ValueSetter(INode self)
        {
            String tgTrunking = self.GetSiblingNotNull<IListField>("TG_Direction").Value;
            if (tgTrunking == TG_Direction_Lov.DONOTBRIDGE.Key)
            {
                // Keeps the bridged ID equal to CapMax ID for non-bridged rows; BridgedId_Valid
                // depends on this to skip the same-row clash.
                self.Cast<IIntegerField>().Value =
                    self.GetSiblingNotNull<IIntegerField>("TG_CapMaxId").Value;
            }
        }

        
        /// <summary>
        /// Valid constraint for "CapMaxId" field 
        /// </summary>
        /// <param name="self">
        /// this TALKGROUP node
        /// </param>
        [HostNode("Valid", "TG_CapMaxId")]
        [ConsException(Source =  ConsExceptionType.Record)]
        public static bool CapMaxId_Valid(INode self)
        {
            bool resultColumn = true;
            bool resultRow = true;
            bool resultDonotbridge = true;
            int capMaxIdVal =  self.Cast<IIntegerField>().Value;
            if (capMaxIdVal  == self.GetSiblingNotNull<IIntegerField>("TG_BridgedId").Value)
            {
                resultColumn = false;
            }
            // CapMax IDs must be unique across all mapping rows. The current row matches itself
            // once, so a count above 1 means a duplicate.
            IRecSet tGIDMMappingRecSet = self.Parent.Parent.Cast<IRecSet>();
            int countCapMaxId = 0;
            foreach (IRecord tgRecord in tGIDMMappingRecSet)
            {
                if (tgRecord.GetChildNotNull<IIntegerField>("TG_CapMaxId").Value 
                    == capMaxIdVal)
                {
                    countCapMaxId++;
                    if (countCapMaxId > 1)
                    {
                        resultRow = false;
                        break;
                    }
                }
            }
            String tGDirection = self.GetSiblingNotNull<IListField>("TG_Direction").Value;
            if (tGDirection != TG_Direction_Lov.DONOTBRIDGE.Key)
            {
                resultDonotbridge = false;
            }   

            // Same-row equality is tolerated only for DONOTBRIDGE rows; duplicates are rejected in
            // every case.
            return CapMaxId_Valid_Invalid(self, resultColumn ,resultRow, resultDonotbridge);
        }

        /// <summary>
        /// Valid constraint for "CapMaxId" field 
        /// </summary>
        /// <param name="self">
        /// this TALKGROUP node
        /// </param>
        private static bool CapMaxId_Valid_Invalid
            (INode self, bool colFlag, bool rowFlag, bool donotbridgeFlag)
        {
            if (colFlag && rowFlag)
            {
                return true;
            }
            // Bridged rows report a same-row clash with 211300206 and a duplicate CapMax ID with
            // 211300207; both may be sent.
            if (!donotbridgeFlag)
            {
                if (!colFlag)
                {
                    self.SendInvalidError((CPSErrorCodes)211300206);
                }
                if (!rowFlag)
                {
                    self.SendInvalidError((CPSErrorCodes)211300207);
                }
                return false;
            }
            else
            {
                if (!rowFlag)
                {
                    self.SendInvalidError((CPSErrorCodes)211300207);
                    return false;
                }
                return true;
            }
        }
    }
}
