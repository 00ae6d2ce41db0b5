namespace BL.Constructor.Service
{
    using BL.Constructor.Interface;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Visitor for build definition structure.
    /// </summary>
    public class CreateBLDefStructVisitor : DBNodeVisitor
    {
        /// <summary>
        /// RecSet Create
        /// </summary>
        private readonly RecSetCreator recSetCreator;

        /// <summary>
        /// Field Creator
        /// </summary>
        private readonly FieldCreator fieldCreator;

        /// <summary>
        /// Initializes a new instance of the CreateBLDefStructVisitor class.
        /// </summary>
        /// <param name="pacType">The current PAC type</param>
        public CreateBLDefStructVisitor(PACType pacType)
        {
            this.CurrentPac = pacType;
            this.recSetCreator = new RecSetCreator(this.CurrentPac);
            this.fieldCreator = new Service.FieldCreator(this.CurrentPac);
        }

        /// <summary>
        /// Gets the current Pac
        /// </summary>
        public PACType CurrentPac { get; }

        /// <summary>
        /// Visit Node
        /// </summary>
        /// <param name="node">The node instance</param>
        /// <param name="context">The context instance.<see cref="IRecord"/></param>
        /// <returns>The result instance.</returns>
        public override object VisitSRecSet(DBNode node, object context)
        {
            // When the context is already the node with this name, it is reused instead of
            // creating a duplicate set.
            if (context is INode d && d.Name == node.Name)
            {
                return d;
            }

            return this.recSetCreator.Create(node, context);
        }

        /// <summary>
        /// Visit Node
        /// </summary>
        /// <param name="node">The node instance</param>
        /// <param name="context">The context instance.<see cref="IRecord"/></param>
        /// <returns>The result instance.</returns>
        public override object VisitRecSet(DBNode node, object context)
        {
            return this.recSetCreator.Create(node, context);
        }

        /// <summary>
        /// Visit Node
        /// </summary>
        /// <param name="node">The node instance</param>
        /// <param name="context">The context instance.<see cref="IRecord"/></param>
        /// <returns>The result instance.</returns>
        public override object VisitRecord(DBNode node, object context)
        {
            var recSet = context as IRecSet;

            // Returning null once the definition record has children stops it being built again
            // for later records of the same set.
            if (recSet != null && (recSet as IRecSetInternal).DefRecord.Children.Length != 0)
            {
                return null;
            }

            // The record passes the set context through so its fields are created on the set.
            return context;
        }

        /// <summary>
        /// Visit Node
        /// </summary>
        /// <param name="node">The node instance</param>
        /// <param name="context">The context instance.<see cref="IRecord"/></param>
        /// <returns>The result instance.</returns>
        public override object VisitField(DBNode node, object context)
        {
            // Fields are leaves, so null is returned and nothing is visited beneath them.
            this.fieldCreator.Create(node as Field, context);
            return null;
        }
    }
}
