/*
 * Applies an inline edit to one column of a query. paras[0] is the Query, paras[1] the field-info
 * id and paras[2] the new value. LocalService.EditQueryColumn returns the updated query and
 * reports any problem through an error message.
 */
using System;

using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class EditQueryColumnCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");

            var queryCondition = paras[0] as Query;
            string fieldInfoId = paras[1] as string;
            object value = paras[2];

            String errorMessage = null;
            var updatedQuery = this.LocalService.EditQueryColumn(queryCondition, value, fieldInfoId, out errorMessage);
            if (updatedQuery != null)
            {
                // CopyFrom overwrites the local query with the updated one. IsOpening is saved and
                // restored so the local object keeps its editor-open state.
                bool isOpening = queryCondition.IsOpening;
                queryCondition.CopyFrom(updatedQuery);
                queryCondition.IsOpening = isOpening;
            }

            // The error check comes after the copy. A non-empty message therefore still throws
            // QUERY_COLUMN_EDIT_FAILED even when the local query has already been updated.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                throw new LegacyCommonException(QueryControl.QUERY_COLUMN_EDIT_FAILED, errorMessage);
            }
            return queryCondition;
        }
    }
}
