namespace BL.Constructor.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using BL.Constructor.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Finds the first field node of the given name in a structure.
    /// </summary>
    internal class FindFieldInDBNodeVisitor : DBNodeVisitor
    {
        private readonly string fieldName;

        public FindFieldInDBNodeVisitor(string fieldName)
        {
            this.fieldName = fieldName;
        }

        public DBNode Res { get; private set; }

        public override object VisitField(DBNode node, object context)
        {
            if (this.Res == null && node.Name == this.fieldName)
            {
                this.Res = node;
            }

            return null;
        }
    }

    /// <summary>
    /// Lists the top sets of the configuration structure (the sets in its record) that are not
    /// shareable and belong to the given product family.
    /// </summary>
    internal class GetShareableTopsetVisitor : DBNodeVisitor
    {
        private readonly ProductFamily productFamily;

        public GetShareableTopsetVisitor(ProductFamily productFamily)
        {
            this.productFamily = productFamily;
        }

        public List<string> NonShareableTopSet { get; } = new List<string>();

        public override object VisitSRecSet(DBNode node, object context)
        {
            foreach (DBNode topSet in node.ChildNodesList.SelectMany(record => record.ChildNodesList).OfType<RefSet>())
            {
                if (!topSet.Shareable && (topSet.ProductFamily & (int)this.productFamily) != 0)
                {
                    this.NonShareableTopSet.Add(topSet.Name);
                }
            }

            return null;
        }
    }
}
