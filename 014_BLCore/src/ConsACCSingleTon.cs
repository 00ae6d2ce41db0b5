/*
 * Records which method was called on which node, but only while logging is switched on:
 * ConsAccStart opens a fresh log, LogConsACC appends one entry per call, and
 * ConsAccStopAndRetrieveLastLog turns logging off and hands back the collected entries. The static
 * holder exposes one shared ConsACC so every caller logs into the same list.
 */
using System.Collections.Generic;
using BL.Core.Interface;

namespace BL.Core
{
    public static class ConsACCSingleTon
    {
        private static readonly ConsACC factory = new ConsACC();

        public static ConsACC Factory
        {
            get { return factory; }
        }
    }

    public class ConsACC
    {
        private bool logConsAcc;
        private IList<string[]> accConsLog = new List<string[]>();

        public void ConsAccStart()
        {
            logConsAcc = true;

            // Clearing empties the list handed out by the previous stop call, so a caller still
            // holding it sees it emptied; a new list then replaces it.
            accConsLog.Clear();
            accConsLog = new List<string[]>();
        }

        internal void LogConsACC(INode node, ConsMethodInfo consMethod)
        {
            if (!logConsAcc)
            {
                return;
            }

            accConsLog.Add(BuildConsName(node, consMethod));
        }

        public IList<string[]> ConsAccStopAndRetrieveLastLog()
        {
            logConsAcc = false;

            // Returns the live list, not a copy; it stays unchanged until the next start.
            return accConsLog;
        }

        private string[] BuildConsName(INode sourceNode, ConsMethodInfo method)
        {
            // Each entry has two elements: index 0 is the node's path and index 1 is the method
            // name.
            return new[]
                {
                    sourceNode.FullRelPath,
                    method.MethodName
                };
        }
    }
}
