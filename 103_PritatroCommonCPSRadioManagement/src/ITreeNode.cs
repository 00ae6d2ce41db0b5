using System.Collections;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A node of the configuration editor tree: configuration, set category, set or field. The
    /// editor walks up through Parent and down through Children, and visitors through Accept.
    /// </summary>
    public interface ITreeNode
    {
        IList Children { get; }

        int ChildrenCount { get; }

        ITreeNode Parent { get; set; }

        void Accept(UIVisitor v, object context);
    }
}
