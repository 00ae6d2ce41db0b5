using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.Common.RadioSyncAlgorithm
{
    /// <summary>
    /// Gives every record of a configuration tree a new UUID and points the references to those
    /// records at the new ones, so a copied configuration has identities of its own.
    /// </summary>
    public class ReplaceGuidHandler
    {
        /// <summary>
        /// Returns each replaced UUID mapped to its new one.
        /// </summary>
        public Dictionary<string, string> ReplaceGuid(DBNode root)
        {
            var oldMappedNew = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var references = new List<RefRecord>();
            Visit(root, oldMappedNew, references);
            foreach (RefRecord reference in references)
            {
                if (reference.RefUUID != null && oldMappedNew.TryGetValue(reference.RefUUID, out string newUuid))
                {
                    reference.RefUUID = newUuid;
                }
            }
            return oldMappedNew;
        }

        private static void Visit(DBNode node, Dictionary<string, string> oldMappedNew, List<RefRecord> references)
        {
            if (node is Record record && !string.IsNullOrEmpty(record.UUID))
            {
                string newUuid = Guid.NewGuid().ToString();
                oldMappedNew[record.UUID] = newUuid;
                record.UUID = newUuid;
            }
            else if (node is RefRecord reference)
            {
                references.Add(reference);
            }
            foreach (DBNode child in node?.ChildNodesList ?? new List<DBNode>())
            {
                Visit(child, oldMappedNew, references);
            }
        }
    }
}
