/*
 * Builds one result set from the visited records whose UUID is in a given list. VisitRecord
 * expects its context to be the owning set node, and the set visits return their node unchanged.
 * The first match's set is copied into ResultSet, and every match is added to that copy.
 */
using System.Collections.Generic;

using Pritatro.CommonCPS.Server.EntityModel;
using BL.Constructor.Interface;

using Pritatro.Common.LegacyCustomException;

namespace BL.Operations
{
    public class LoadSetsByRecordUuidsVisitor : DBNodeVisitor
    {
        private readonly IList<string> uuids;
        
        public DBNode ResultSet { get; private set; }

        public LoadSetsByRecordUuidsVisitor(IList<string> uuids)
        {
            this.uuids = uuids;
        }

        public override object VisitSRecSet(DBNode node, object context)
        {
            return node;
        }

        public override object VisitRecSet(DBNode node, object context)
        {
            return node;
        }
        
        public override object VisitRecord(DBNode node, object context)
        {
            DBNode theRecSet = context as DBNode;
            Record theRecord = node as Record;
            if (theRecord != null && theRecSet != null)
            {
                // A record not in the list is still returned but not added.
                if (uuids.Contains(theRecord.UUID))
                {
                    if (ResultSet == null)
                    {
                        ResultSet = CloneFrom(theRecSet);
                    }
                    else
                    {
                        // All matches must come from sets with the same name. A match under a
                        // second name throws, leaving the earlier matches in ResultSet.
                        if (ResultSet.Name != theRecSet.Name) //not in same reference
                        {
                            throw new LegacyCommonException(CommonErrorCode.ERR_CANNOT_ADDREFERENCE);
                        }
                    }
                    ResultSet.AddChild(theRecord);
                }
                return theRecord;
            }
            return null;
        }

        /// <summary>
        /// Copies only the listed set properties, not its children, so only matched records are
        /// added to the new set.
        /// </summary>
        private DBNode CloneFrom(DBNode refSet)
        {
            DBNode newRefSet = new DBNode();
            newRefSet.Name = refSet.Name;
            newRefSet.IsVisible = refSet.IsVisible;
            newRefSet.Nature = refSet.Nature;
            newRefSet.Shareable = refSet.Shareable;
            newRefSet.ProductFamily = refSet.ProductFamily;
            newRefSet.OriginalVersion = refSet.OriginalVersion;
            return newRefSet;
        }
    }
}
