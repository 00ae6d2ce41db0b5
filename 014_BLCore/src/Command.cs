/*
 * Undoable edit commands for record sets: each Command subclass keeps a target node, applies its
 * edit on Execute(true) and reverts it on Execute(false). AddRecordCommand and DelRecordCommand
 * mirror each other, and each keeps the record array returned by the record set's internal delete
 * so the opposite call restores exactly those records. GetModifyInfo packs the affected records
 * and a text description into an EditCommandInfo, which the change-log code reads back from the
 * undo stack. The data contract attributes let a command graph be serialized together with its
 * derived types.
 */
using BL.Core.Interface;
using BL.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using System.Runtime.Serialization;

namespace BL.Core
{
    [Serializable]
    [DataContractAttribute(IsReference = true)]
    internal class AddRecordCommand : RecordCommand
    {
        private readonly BLRecSet recSet;
        private readonly Int32 num;
        /// <summary>
        /// Not readonly because undoing the add replaces it with the array that DelRecordInternal
        /// returns.
        /// </summary>
        private BLRecord[] records;
        private readonly AppendResetOperation _resetActions;
        private readonly IList<string> _ignoreResetFieldList;

        public AddRecordCommand(BLRecSet recSet, BLRecord[] newRecords, AppendResetOperation resetActions, IList<string> ignoreFieldList)
            : base(recSet)
        {
            this.recSet = recSet;
            this.records = newRecords;
            // The count is taken once here, so the description text keeps the original count even
            // after the records array is replaced.
            this.num = newRecords.Length;
            this.ModifyInfoType = ModifyInfoType.AddRecords;
            _resetActions = resetActions;
            _ignoreResetFieldList = ignoreFieldList;
        }
        public override void Execute(bool flag)
        {
            if (flag)
            {
                // Forward or redo direction: the stored records are added back, together with the
                // reset actions and the fields those actions skip.
                this.recSet.AddRecordInternal(this.records, _resetActions, _ignoreResetFieldList);
            }
            else
            {
                // Undo of the add deletes the records and keeps the returned array, so a following
                // Execute(true) re-adds that returned set rather than the constructor's array.
                this.records = this.recSet.DelRecordInternal(this.records);
            }
        }

        public override EditCommandInfo GetModifyInfo(Boolean flag)
        {
            EditCommandInfo currentModifyInfo = new EditCommandInfo();
            if (flag) //Add Opr
            {
                // Execute(true) adds the records, so true gives the add wording and false gives
                // the delete wording; both use the count taken in the constructor.
                currentModifyInfo.OperationDescription = "Add " + this.num.ToString() + "records ";
            }
            else //delete Opr
            {
                currentModifyInfo.OperationDescription = "Delete " + this.num.ToString() + "records ";
            }
            currentModifyInfo.SetType = this.recSet.Name;
            currentModifyInfo.TagRecords = this.records;
            return currentModifyInfo;
        }
    }
    /// <summary>
    /// KnownType lists the derived commands so the data contract serializer can handle a
    /// Command-typed reference that holds any of them.
    /// </summary>
    [DataContractAttribute(IsReference = true)]
    [KnownType(typeof(AddRecordCommand))]
    [KnownType(typeof(DelRecordCommand))]
    [KnownType(typeof(ValidCommand))]
    [KnownType(typeof(RecordCommand))]
    [KnownType(typeof(InsertRecordCommand))]
    [Serializable]
    public class Command
    {
        public ModifyInfoType ModifyInfoType { get; set; }

        public UInt64 CmdFlag { get; set; } // for further scence

        public UInt64 OperationFlag { get; set; } // operate conetxt, is user input or not

        /// <summary>
        /// Set once by the constructor and read internally through TargetObject.
        /// </summary>
        protected BLNode targetObject;
        public Command(BLNode tar)
        {
            this.targetObject = tar;
        }

        /// <summary>
        /// The base version does nothing; the subclasses here treat true as do or redo and false as
        /// undo.
        /// </summary>
        public virtual void Execute(Boolean flag)
        {
        }

        public virtual EditCommandInfo GetModifyInfo(Boolean flag)
        {
            // The base returns an empty info whose members are all null.
            return new EditCommandInfo();
        }

        internal BLNode TargetObject
        {
            get
            {
                return targetObject;
            }
        }

        //for SanityTest delete cmd object instance ,
        //excpet ChangeCommand,Because Cell operate undo/redo stack that too so clear the cmd,undo will be ok, it also cannot accecss deleted record and fileds;
        internal virtual void Clear() { }
    }

    [Serializable]
    [DataContractAttribute(IsReference = true)]
    internal class DelRecordCommand : RecordCommand
    {
        private readonly BLRecSet recSet;
        private readonly BLRecord[] _InputDelListt;
        private BLRecord[] _outDelLst;

        public DelRecordCommand(BLRecSet recSet, BLRecord[] delArray)
            : base(recSet)
        {
            this.recSet = recSet;
            // The input is copied first so that the sort below reorders only this command's copy,
            // never the caller's array.
            this._InputDelListt = new BLRecord[delArray.Length];
            delArray.CopyTo(_InputDelListt, 0);
            // This is the same array seen as IRecord[] through array covariance, so the sort
            // reorders _InputDelListt itself, ascending by RecNum; RecNums 7, 2, 5 become 2, 5, 7.
            IRecord[] shellListBak = this._InputDelListt;
            Array.Sort(shellListBak, new SortRecordByRecNum());
            this.ModifyInfoType = ModifyInfoType.DelRecords;
        }

        public override void Execute(bool flag)
        {
            if (flag)
            {
                // The array returned by the delete is kept, and undo recovers exactly that array.
                this._outDelLst = this.recSet.DelRecordInternal(_InputDelListt);
            }
            else
            {
                this.recSet.RecoverDelRecords(this._outDelLst);
            }
        }

        public override EditCommandInfo GetModifyInfo(bool flag)
        {
            EditCommandInfo currentModifyInfo = new EditCommandInfo();
            if (flag) //delete Opr
            {
                // The count and TagRecords come from _outDelLst, which is filled by Execute(true),
                // so this info describes the records that the last delete actually returned.
                currentModifyInfo.OperationDescription = "Delete " + _outDelLst.Length.ToString() + "records ";
            }
            else // Add Opr
            {
                currentModifyInfo.OperationDescription = "Add " + _outDelLst.Length.ToString() + "records ";
            }

            currentModifyInfo.TagRecords = _outDelLst;
            return currentModifyInfo;
        }

        /// <summary>
        /// Orders records by ascending RecNum and returns only -1, 0 or 1.
        /// </summary>
        private class SortRecordByRecNum : IComparer<IRecord>
        {
            public int Compare(IRecord x, IRecord y)
            {
                if (x.RecNum == y.RecNum)
                    return 0;
                else if (x.RecNum > y.RecNum)
                    return 1;
                else
                    return -1;
            }
        }
    }
    
    [DataContractAttribute]
    [KnownType(typeof(BLNode))]
    [Serializable]
    public struct EditCommandInfo
    {
        public String SetType { get; set; }

        public IRecord TagRecord { get; set; }

        public IRecord[] TagRecords { get; set; }

        public string OperationDescription { get; set; }

        public INode TagNode { get; set; }

        public String OldValue { get; set; }

        public String NewValue { get; set; }

        public ArrayList OldInfo { get; set; } //save old/new value and ref

        public ArrayList NewInfo { get; set; } //save old/new value and ref
    }
}
