/*
 * Undoable sort of a record set by an external comparer. Execute(true) records the current order,
 * computes the sorted order and applies it; Execute(false) reapplies the recorded order, so undo
 * needs a prior forward run.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

using BL.Core.Interface;

namespace BL.Core
{

    #region SortRecordCommand
    [ Serializable ]
    [ DataContract ( IsReference = true ) ]
    internal class SortRecordCommand : RecordCommand
    {

        private IList < IRecord > _preSortResult;

        private IList < IRecord > _postSortResult;

        private readonly BLRecSet recSet;

        private readonly IComparer < IRecord > _comparer;

        public SortRecordCommand ( BLRecSet recSet, IComparer < IRecord > comparer ) : base ( recSet )
        {
            this.recSet = recSet;

            _comparer = comparer;

            // Reported as an order change rather than a value change.
            ModifyInfoType = ModifyInfoType.OrderChange;
        }

        public override void Execute ( bool flag )
        {
            if ( flag )
            {
                // Captured on every forward run, so a redo after undo recomputes both orders from
                // the then-current state.
                _preSortResult = recSet.GetPreSortResult ();

                _postSortResult = recSet.GetSortResult ( _comparer );

                recSet.SortByResult ( _postSortResult );
            }
            else
            {
                recSet.SortByResult ( _preSortResult );
            }
        }

        /// <summary>
        /// Only the description differs by direction; no node or record is tagged.
        /// </summary>
        public override EditCommandInfo GetModifyInfo ( bool flag )
        {
            var info = new EditCommandInfo ();

            if ( flag )
            {
                info.OperationDescription = $"Sort record by external comparer";
            }
            else
            {
                info.OperationDescription = $"Sort record back";
            }

            return info;
        }
    }
    #endregion
}
