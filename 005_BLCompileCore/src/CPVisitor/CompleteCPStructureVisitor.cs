/*
 * Completes a CP tree during a visit. Fields that have no BL definition are only logged. Block
 * types and list records that may not be empty get one default record or list entry. Records and
 * list entries take any fields of their default that they lack, and records without an Ish item
 * are given one. Each visit method returns the default object for the level below: VisitBlockType
 * returns the block's default record, which VisitRecord reads as its context. VisitRecord returns
 * that record's default list entry, which VisitListEntry reads.
 */
using System;
using System.Linq;
using BL.Compile.Core.Ish;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Core.Utility;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitor;

namespace BL.Compile.Core.CPVisitor
{
    /// <summary>
    /// Visitor that complete the CP structure
    /// </summary>
    internal class CompleteCPStructureVisitor : CPAVisitor
    {
        private readonly Codeplug codeplug;

        internal CompleteCPStructureVisitor(Codeplug codeplug)
            :base()
        {
            this.codeplug = codeplug;
        }

        public override object VisitField(ICPField field, object context)
        {
            // A field with no BL definition only produces a warning; it stays in place, and the
            // context is returned unchanged.
            if (field.BLField == null)
            {
                Loger.Warn("Obsoleted CP Field", field?.FullName);
            }
            return context;
        }

        public override object VisitRecord(ICPRecord record, object context)
        {
#region PROCESS DUMMY FIELD
            // The context is the default record. Any field name it has that this record lacks is
            // filled with the default's own field object, matched by FieldName, so fields the
            // record already has are not replaced.
            ICPRecord defaultRecordCopy = context as ICPRecord;
            foreach(ICPField dummyField in defaultRecordCopy)
            {
                if (record[dummyField.FieldName] == null)
                {
                    Loger.Debug("Mapped dummy field " + dummyField.FieldName + " to " + record.FullName);
                    record[dummyField.FieldName] = dummyField;
                }
            }
#endregion PROCESS DUMMY FIELD

#region PROCESS ListItem Recordtype or HeaderRecordTye
            // A list-layout record with no list entries gets one default entry, but only when its
            // layout forbids empty lists; records with other layouts are left alone.
            if (!record.CPListEntries.Any() && record.Layout is ListLayout && (!(record.Layout as ListLayout).AllowEmptyList))
            {
                record.AppendOneDefaultListEntry();
                Loger.Debug("Append one default list entry to empty cprecord(allowemptylist=false) : " + record.FullName);
            }
#endregion PROCESS ListItem 

          // A record without an Ish item gets one named by the first Ish type of its layout. A
          // synced record reuses its own Index as the item id, so index 2 gives id 2; other
          // records take the next id for that type from IshItemHelper.
          if (record.IshItem == null)
            {
                IshType ishType = (record.Layout as StructureLayout).IshTypes[0];
                int itemId;
                //syned record
                if((record.Parent as ICPBlockType).IsSynedRecord)
                {
                    itemId = record.Index;
                }else{
                    itemId = IshItemHelper.GetNextTypeId(ishType);
                }
                record.IshItem = new IshItemName(ishType.Value, itemId);
            }
            return defaultRecordCopy.DefaultListEntry;
        }

        public override object VisitListEntry(ICPListEntry entry, object context)
        {
#region PROCESS DUMMY FIELD
            ICPListEntry defaultListLetCopy = context as ICPListEntry;
            foreach (ICPField dummyField in defaultListLetCopy)
            {
                if (entry[dummyField.FieldName] == null)
                {
                    Loger.Debug("Mapped dummy field " + dummyField.FieldName + " to " + entry.FullName);
                    entry[dummyField.FieldName] = dummyField;
                }
            }
#endregion PROCESS DUMMY FIELD
            return context;
        }

        public override object VisitBlockType(ICPBlockType blk, object context)
        {
#region PROCESS CP BLOCKTYPE
            ListLayout listLayout = blk.Layout as ListLayout;
            // A block type whose list layout does not allow the block to be missing gets one
            // default record when it holds none; non-list layouts skip this.
            if (listLayout != null && !listLayout.AllowBlockNotExist)
            {
                if (!blk.Any())
                {
                    blk.AppendOneDefaultRecord();
                    Loger.Debug("Append one default record to empty-single-instance-list-block type : " + blk.Name);
                }
            }

#endregion PROCESS CP BLOCKTYPE
            return blk.DefaultRecord;
        }
    }
}
