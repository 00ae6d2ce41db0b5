using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// Helpers over a tree of database nodes read from the server: a record set node (its Nature
    /// names the set's nature type) holds records, and a record holds fields and record sets.
    /// </summary>
    public static class DBNode_Utility
    {
        private static readonly string[] ForceLoadNatures = { "ForceLoad", "ForceLoad_Weak" };

        private const string ForceReferNature = "Force";

        /// <summary>
        /// The record sets of force-load nature held by the records of the top node; with detach
        /// they are taken out of those records, so the top node keeps its own sets only.
        /// </summary>
        public static List<DBNode> SpliceForceLoadDBNodeIntoTopNode(DBNode topDbNode, bool detach)
        {
            var result = new List<DBNode>();
            foreach (var record in (topDbNode.ChildNodesList ?? new List<DBNode>()).OfType<Record>())
            {
                var forceLoadNodes = (record.ChildNodesList ?? new List<DBNode>()).Where(IsForceLoad).ToList();
                result.AddRange(forceLoadNodes);
                if (detach)
                {
                    forceLoadNodes.ForEach(n => record.ChildNodesList.Remove(n));
                }
            }

            return result;
        }

        /// <summary>
        /// The timestamps of the top node's records and of the records of the force-referred and
        /// force-loaded record sets below them, by record UUID.
        /// </summary>
        public static Dictionary<Guid, byte[]> GetTimeStamp_of_TopAndForceReferRecord(DBNode dbNode)
        {
            var result = new Dictionary<Guid, byte[]>();
            foreach (var record in (dbNode.ChildNodesList ?? new List<DBNode>()).OfType<Record>())
            {
                AddTimeStamps(record, result);
            }

            return result;
        }

        private static void AddTimeStamps(Record record, Dictionary<Guid, byte[]> result)
        {
            result[Guid.Parse(record.UUID)] = record.Timestamp;
            foreach (var recSet in (record.ChildNodesList ?? new List<DBNode>()).Where(n => n.Nature == ForceReferNature || IsForceLoad(n)))
            {
                foreach (var child in (recSet.ChildNodesList ?? new List<DBNode>()).OfType<Record>())
                {
                    AddTimeStamps(child, result);
                }
            }
        }

        private static bool IsForceLoad(DBNode node)
        {
            return ForceLoadNatures.Contains(node.Nature);
        }
    }
}
