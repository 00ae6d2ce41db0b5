namespace BL.DBNodeOperation
{
    using System.Collections.Generic;

    using BL.Constructor.Interface;
    using BL.Constructor.Service;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Expands a set's structure to the full structure: a set structure names its child sets by
    /// empty RefSet nodes, and each of them is given the properties and child nodes of that set's
    /// cached structure. The walk goes on into the added nodes, so the whole tree is expanded; a
    /// RefSet that already has child nodes is left as it is.
    /// </summary>
    internal class RetrieveConfigFullStructVisitor : DBNodeVisitor
    {
        private readonly PACType curPac;

        public RetrieveConfigFullStructVisitor(PACType pacType)
        {
            this.curPac = pacType;
        }

        public override object VisitRecSet(DBNode node, object context)
        {
            if (node.ChildNodesList == null || node.ChildNodesList.Count == 0)
            {
                DBNode structure = StructureCache.GetSetsStructureWithoutChildNode(this.curPac)[node.Name, this.curPac];
                node.Type = structure.Type;
                node.Nature = structure.Nature;
                node.IsVisible = structure.IsVisible;
                node.Shareable = structure.Shareable;
                node.ProductFamily = structure.ProductFamily;
                node.RelationshipType = structure.RelationshipType;
                node.ChildNodesList = new List<DBNode>(structure.ChildNodesList);
            }

            return null;
        }
    }
}
