/*
 * Turns a list of rejected sets into newline-separated names for display, and holds the user's
 * choice about continuing with the others.
 */
using System.Collections.Generic;
using System.Text;
using Pritatro.CommonCPS.RadioManagement.CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowRejectedSet_CopySetFrom_Context : ContextBase
    {
        public ShowRejectedSet_CopySetFrom_Context(IList<Set> filtered_Reject, bool NoAcceptedSet)
        {
            this.NoAcceptedSet = NoAcceptedSet;
            this.RejectedSets = SetStringOfRejectedSets(filtered_Reject);
            this.ConfirmedContinueOthers = false;
        }

        /// <summary>
        /// Appends each set name followed by a line break, so three sets give three lines and an
        /// empty list gives "". A null list throws when the foreach starts.
        /// </summary>
        private string SetStringOfRejectedSets(IList<Set> filtered_Reject)
        {
            StringBuilder sbSets = new StringBuilder();
            foreach (Set set in filtered_Reject)
            {
                sbSets.AppendLine(set.Name);
            }
            return sbSets.ToString();
        }

        public string RejectedSets { get; private set; }

        public bool ConfirmedContinueOthers { get; set; }

        public bool NoAcceptedSet { get; private set; }
    }
}
