/*
 * Collects the name of each node passed to VisitRecSet or VisitSRecSet during a DBNode walk,
 * keeping visit order and duplicates.
 */
using System.Collections.Generic;
using BL.Constructor.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
	public class FindEmbeddedSetInDBNodeVisitor : DBNodeVisitor
	{
		public List<string> EmbeddedSets { get; } = new List<string>();

		public override object VisitRecSet(DBNode node, object context)
		{
			EmbeddedSets.Add(node.Name);
			return null;
		}

		public override object VisitSRecSet(DBNode node, object context)
		{
			EmbeddedSets.Add(node.Name);
			return null;
		}
	}
}
