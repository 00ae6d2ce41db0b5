using System.Collections.Generic;

using BL.Core.Interface;

namespace BL.Core
{
    /// <summary>
    /// Contains the cons method invoke log data.
    /// </summary>
    public class ConsAcc
    {
        private bool logConsAcc = false;

        /// <summary>
        /// Starts the cons acc.
        /// </summary>
        public void ConsAccStart ()
        {
            // Starting a log discards any earlier entries, so a list returned by a previous stop
            // is not kept apart from later logging and will be cleared.
            logConsAcc = true;

            accConsLog.Clear ();

            accConsLog = new List < string [] > ();
        }

        /// <summary>
        /// logs the cons acc.
        /// </summary>
        /// <param name="node">The node triggered the invoke.</param>
        /// <param name="consMethod">The cons method wants to invoke.</param>
        internal void LogConsACC ( INode node, ConsMethodInfo consMethod )
        {
            // Calls outside a start/stop window are ignored, so logging costs nothing when off.
            if ( logConsAcc == false )
                return;

            accConsLog.Add ( BuildConsName ( node, consMethod ) );
        }

        /// <summary>
        /// Consacc the stop and retrieve last log.
        /// </summary>
        /// <returns>The cons method invoke log.</returns>
        public IList < string [] > ConsAccStopAndRetrieveLastLog ()
        {
            // Returns the live list rather than a copy; the next start clears it.
            logConsAcc = false;

            return accConsLog;
        }

        /// <summary>
        /// Each entry is a pair of the triggering node's relative path and the method name, in that
        /// order.
        /// </summary>
        private string [] BuildConsName ( INode sourceNode, ConsMethodInfo method )
        {
            return new string [] { sourceNode.FullRelPath, method.MethodName };
        }

        private IList < string [] > accConsLog = new List < string [] > ();
    }
}
