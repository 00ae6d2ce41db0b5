/*
 * Groups records of one item type under names of the form Name[index]. A default record's fields
 * are copied into each appended record. Records can be found by position, name, item ID or mapped
 * base-set record. Records enter through the string indexer, which sets their parent and rejects
 * duplicate names, and visitors walk the block, then each CPRecord in it, then end the block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitor;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Definitions.CPElement
{
    [DebuggerDisplay("{Name} {IshItemType}")]
    public class CPBlockType : AbstractCPRepeatableItem<ICPRecord>, ICPBlockType
    {
        /// <summary>
        /// Created only by the two-argument constructor; with the parameterless constructor
        /// DefaultRecord stays null.
        /// </summary>
        readonly CPRecord _defaultRecord;

        public bool IsListBlk { get; set; }

        public string BaseSetName { get; set; }

        public bool IsSynedRecord { get; set; }

        public CPBlockType(){}

        public CPBlockType(ILayout layout, int IshItemType)
        {
            this.Layout = layout;
            this.IshItemType = IshItemType;
            _defaultRecord = new CPRecord(this);
        }

        public ICPRecord DefaultRecord
        {
            get { return _defaultRecord; }
        }

        #region ICPSet

        public int CpRecordsCount
        {
            get { return _dictCPField.Count; }
        }

        public List<ICPRecord> GetCpRecords()
        {
            return _dictCPField.Values.ToList();
        }

        public List<ICPRecord> CPRecords
        {
            get { return GetCpRecords(); }
        }

        #endregion

        public ICPRecord this[int idx]
        {
            get
            {
                // The position follows the enumeration order of the dictionary values; an index
                // outside 0..count-1 throws IndexOutOfRangeException from the array.
                return _dictCPField.Values.ToArray()[idx];
            }
        }

        /// <summary>
        /// Matches on IshItem.Id in enumeration order. When nothing matches, it returns a new empty
        /// CPRecord instead of null, so a null test cannot detect a miss.
        /// </summary>
        public ICPRecord GetCPRecordByIshID(int ishID)
        {
            foreach (var item in _dictCPField.Values)
            {
                if (item.IshItem.Id == ishID)
                {
                    return item;
                }
            }
            return new CPRecord();
        }

        public override ICPRecord this[string recordName]
        {
            get
            {
                if (_dictCPField.ContainsKey(recordName))
                {
                    return _dictCPField[recordName];
                }
                return null;
            }
            set
            {
                if (!_dictCPField.ContainsKey(recordName))
                {
                    _dictCPField[recordName] = value;
                    _dictCPField[recordName].Parent = this;
                    return;
                }
                // A second record with the same name throws UniqueConstraintViolated.
                throw new LegacyCommonException(CommonErrorCode.UniqueConstraintViolated, FormattableString.Invariant($"duplicated record {recordName}"));
            }
        }

        public void RemoveAll()
        {
            _dictCPField.Clear();            
        }

        public ICPRecord Last()
        {
            // Enumerable.Last throws InvalidOperationException when the block has no records.
            return _dictCPField.Values.Last();
        }

        public int IshItemType { get; }

        /// <summary>
        /// Removes the key found at that position in the key order; an index at or past the count
        /// throws IndexOutOfRange, with both numbers in the message.
        /// </summary>
        public void DelCPRecord(int index)
        {
            if (_dictCPField.Keys.Count > index)
            {
                _dictCPField.Remove(_dictCPField.Keys.ToArray()[index]);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.IndexOutOfRange, FormattableString.Invariant($"_dictCPField.Keys.Count <{_dictCPField.Keys.Count}> <= index <{index}>"));
            }            
        }

        public override ICPDocument Document
        {
            get
            {
                // Null unless the parent is a document.
                return Parent as ICPDocument;
            }
        }

        /// <summary>
        /// Only CPRecord children are visited, each with the context that VisitBlockType returns;
        /// EndVisitBlockType receives the original context.
        /// </summary>
        public override void Accept(CPAVisitor vt, object context)
        {
            object newCtx = vt.VisitBlockType(this, context);

            foreach (CPRecord c in this.OfType<CPRecord>())
            {
                c.Accept(vt, newCtx);
            }

            vt.EndVisitBlockType(this, context);
        }

        /// <summary>
        /// Visits just the default record, not the appended records.
        /// </summary>
        public override void AcceptDefault(CPAVisitor vt, object context)
        {
            object newCtx = vt.VisitBlockType(this, context);

            DefaultRecord.Accept(vt, newCtx);
        }

        public List<ICPRecord> AppendDefaultRecords(int num)
        {
            var recordsList = new List<ICPRecord>();
            // A num of zero or less adds nothing and returns an empty list.
            while (num-- > 0)
            {
                recordsList.Add(AppendOneDefaultRecord());
            }
            return recordsList;
        }

        /// <summary>
        /// The index is the current count, so with three records the new one is Name[3]; if that
        /// name is already taken, the index advances to the next free name.
        /// </summary>
        public ICPRecord AppendOneDefaultRecord()
        {
            int recordIdx = CpRecordsCount;
            // Example: records Zone[0] and Zone[2] give a count of 2; Zone[2] is already taken, so
            // the new record becomes Zone[3].
            while (_dictCPField.ContainsKey(Name + "[" + recordIdx + "]"))
            {
                recordIdx++;
            }
            string recordName = Name + "[" + recordIdx + "]";
            var newRec = new CPRecord(this, null, recordIdx)
            {
                Name = recordName,
                FullName = recordName
            };
            // The new record starts with copies of the default record's fields.
            newRec.CopyFields(this.DefaultRecord);
            this[recordName] = newRec;
            Loger.Debug("Add record", recordName);
            return newRec;
        }

        public ICPRecord AppendOneDefaultRecord(ICPRecord cpRec)
        {
            var rec = AppendOneDefaultRecord();
            // Only the item name is taken from cpRec; its fields are not copied.
            rec.IshItem = cpRec.IshItem;
            return rec;
        }

        /// <summary>
        /// Stores cpRec itself, renaming it and resetting its index, instead of copying the default
        /// record; the cast requires a CPRecord.
        /// </summary>
        public ICPRecord AppendOneRecord(ICPRecord cpRec)
        {
            int recordIdx = CpRecordsCount;
            while (_dictCPField.ContainsKey(Name + "[" + recordIdx + "]"))
            {
                recordIdx++;
            }
            string recordName = Name + "[" + recordIdx + "]";
            cpRec.Name = recordName;
            cpRec.FullName = recordName;
            (cpRec as CPRecord).ResetIndex(recordIdx);
            this[recordName] = cpRec;
            Loger.Debug("Add record", recordName);
            return cpRec;
        }

        /// <summary>
        /// Compares by reference, so an equal but different IRecord instance is not found; the
        /// returned number is the position in enumeration order.
        /// </summary>
        internal int GetBlkIdxByMappedRec(IRecord iRecord)
        {
            int idx = 0;
            foreach (var rec in this)
            {
                if (ReferenceEquals(rec.MappedBaseSetRecord, iRecord))
                {
                    return idx;
                }
                idx++;
            }
            throw new LegacyCommonException(CommonErrorCode.ObjectNotFound, "Cannot found corresponding Block!!");
        }

        internal void DelCPRecord(ICPRecord cpRec)
        {
            // Removes by FullName, which matches the key for records added by the append methods,
            // because their key and FullName are the same string.
            _dictCPField.Remove(cpRec.FullName);
        }
    }
}
