/*
 * Links CP records that are referred to by assumed-link reference fields to the record holding the
 * reference. The field's value gives an ish type and an id. The type is mapped to a block name
 * through the PartitionCollection context, and that block is taken from the CP document. The
 * record at the id then gets SyncRefCPRecord set to the field's parent record. Other reference
 * kinds and fields that are not references are left alone.
 */
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitor;
using System;
using System.Globalization;

namespace BL.Compile.Core.CPVisitor
{
    internal class ResolveCPReferenceVisitor : CPAVisitor 
    {
        private readonly ICPDocument DOC; 
        public ResolveCPReferenceVisitor(ICPDocument cpDoc)
        {
            DOC = cpDoc; 
        }
        public override object VisitField(BL.Compile.Interface.ICPField field, object context)
        {
            var partitions = context as PartitionCollection;
            if (field.Layout is ItemReferenceFieldLayout)
            {
                var layout = field.Layout as ItemReferenceFieldLayout;
                switch(layout.Relationship)
                {
                    case ReferenceRelationship.AssumedLink:
                        BL.Compile.Interface.IshItemName ishItem;

                        try
                        {
                            // When the cast fails, a value of 0 is treated as no reference and
                            // skipped; any other value throws InvalidCastException.
                            ishItem = (BL.Compile.Interface.IshItemName)field.CPValue;
                        }
                        catch
                        {
                            if (field.CPValue != null && (long)field.CPValue == 0)
                            {
                                break; 
                            }
                            else
                            {
                                throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "Invalid Ish Item Name Casting: {0}", field?.FieldName));
                            }
                        }
                        var ishType = ishItem.Type; 
                        var ishId = ishItem.Id;
                        VisitReferenceField(field, partitions, ishType, ishId);

                        break;
                    case ReferenceRelationship.SyncRef:
                        break; 
                    default:
                        break; 
                }
                
            }

            return context; 
        }

        private void VisitReferenceField(BL.Compile.Interface.ICPField field, PartitionCollection partitions, int referIshType, int referIshId)
        {
            // Type 0 means the field refers to no block, so it is only logged.
            if(referIshType != 0)
            {
                var ishName = GetIshNameByType(partitions, referIshType);
                var referBlk = DOC[ishName];
                if(referBlk == null)
                {
                    throw new ArgumentNullException("field", string.Format(CultureInfo.InvariantCulture, "Cannot found Block Type : {0}", ishName));
                }
                // The referred record is picked by position, using the id as an index into the
                // block's CP records.
                var referCPRecord = referBlk.GetCpRecords()[referIshId];
                if(referCPRecord == null)
                {
                    throw new ArgumentNullException("field", string.Format(CultureInfo.InvariantCulture, "Cannot found Block Record: {0}[{1}]", ishName, referIshId));
                }
                var syncRefCPRecord = field.Parent as ICPRecord;
                referCPRecord.SyncRefCPRecord = syncRefCPRecord;
                Loger.Debug("Block " + referCPRecord.FullName + " is embedded to " + syncRefCPRecord.FullName);
            }
            else
            {
                Loger.Debug("Sync Refer Type is 0 - " + field.FieldName);
            }
        }

        /// <summary>
        /// Matches only the first ish type of each layout. The first match in partition order wins,
        /// and null is returned when nothing matches.
        /// </summary>
        private string GetIshNameByType(PartitionCollection partitions, int ishType)
        {
            foreach(var partition in partitions)
            {
                foreach(var layout in partition.Layouts)
                {
                    if(ishType == layout.IshTypes[0].Value)
                    {
                        return layout.Name; 
                    }
                }
            }
            return null; 
        }
    }
}
