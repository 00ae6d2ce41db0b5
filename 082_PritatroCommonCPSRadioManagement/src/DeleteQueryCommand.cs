/*
 * Deletes one or more selected queries. CanExecute needs a non-empty collection as the first
 * parameter. ExecuteCmd checks write access, asks the user to confirm with the number of queries,
 * closes the query editor for any query flagged as opening, and then runs a DeleteQueryBatchOp
 * over the list.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.BatchOp;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class DeleteQueryCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            ICollection collection = paras[0] as ICollection;
            // A null or non-collection argument counts as nothing selected. Cast<Query> throws if
            // an element is not a Query.
            IList<Query> queries = collection == null ? null : collection.Cast<Query>().ToList();
            if (queries != null && queries.Any())
                return true;
            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");

            ICollection list = paras[0] as ICollection;
            IList<Query> queryList = list.Cast<Query>().ToList();
            // Returns true once the user confirms and the batch has run. It returns null when the
            // user declines, and nothing is deleted.
            if (Interaction.ShowDeleteQueryConfirmationDialog(list.Count))
            {
                //Quit if the query is in opening status.
                foreach (Query query in queryList)
                {
                    // The editor is closed and the flag cleared before the batch runs, so no
                    // editor stays open on a query that is about to be deleted.
                    if (query.IsOpening)
                    {
                        Interaction.CloseQueryEditor();
                        query.IsOpening = false;
                    }
                }

                DeleteQueryBatchOp batchOp = new DeleteQueryBatchOp(queryList);
                ExecuteBatchOp<Query>(batchOp);
                return true;
            }
            return null;
        }
    }
}
