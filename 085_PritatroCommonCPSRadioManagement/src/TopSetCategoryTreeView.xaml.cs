using System.Collections.Generic;
using System.Windows.Controls;
using CommonServiceLocator;
using Infragistics.Controls.Menus;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;

    /// <summary>
    /// The configuration editor's tree of the grouped top set categories and their sets, shown in
    /// the main window's left pane.
    /// </summary>
    public partial class TopSetCategoryTreeView : UserControl
    {
        public TopSetCategoryTreeView()
        {
            DataContext = ServiceLocator.Current.GetInstance<ConfigEditorViewModel>();
            InitializeComponent();
        }

        /// <summary>
        /// Makes the category's node active, expanding its ancestors; withSelect also selects it.
        /// </summary>
        public void UpdateActiveNode(SetCategory setCategory, bool withSelect)
        {
            ActivateNode(FindNode(dtrTopSetCategories.Nodes, setCategory), withSelect);
        }

        /// <summary>
        /// Makes the set's node active; a set shown without a node of its own (single-instance
        /// category) activates its category's node.
        /// </summary>
        public void UpdateActiveNode(Set set, bool withSelect)
        {
            ActivateNode(FindNode(dtrTopSetCategories.Nodes, set) ?? FindNode(dtrTopSetCategories.Nodes, set?.Parent as SetCategory), withSelect);
        }

        /// <summary>
        /// Rebuilds the set nodes under the category's node to match its sets.
        /// </summary>
        public void RefreshSetsNodesCollection(SetCategory setCategory)
        {
            var configuration = ((ConfigEditorViewModel)DataContext).Configuration;
            var node = configuration == null ? null : TreeViewNode.FindTreeNode(configuration.GroupedTopSetCategories, setCategory);
            if (node != null)
            {
                TreeViewNode.UpdateNode(node, setCategory);
            }
        }

        private void ActivateNode(XamDataTreeNode node, bool withSelect)
        {
            if (node == null)
            {
                return;
            }
            for (var parent = node.Manager.ParentNode; parent != null; parent = parent.Manager.ParentNode)
            {
                parent.IsExpanded = true;
            }
            dtrTopSetCategories.ActiveNode = node;
            if (withSelect)
            {
                dtrTopSetCategories.SelectionSettings.SelectedNodes.Clear();
                node.IsSelected = true;
            }
        }

        private static XamDataTreeNode FindNode(IEnumerable<XamDataTreeNode> nodes, UIModelBase target)
        {
            if (target == null)
            {
                return null;
            }
            foreach (var node in nodes)
            {
                if ((node.Data as TreeViewNode)?.Target == target)
                {
                    return node;
                }
                var child = FindNode(node.Nodes, target);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }
    }
}
