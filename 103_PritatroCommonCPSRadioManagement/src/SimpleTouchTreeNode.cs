/*
 * A node in a two-level tree shown in a tree view, where each node holds its child nodes in
 * TreeViewNodes.
 */
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Simple two level profile structure
    /// For Configurator X Customization Tool to show treeview control
    /// </summary>
    public class SimpleTouchTreeNode : UIModelBase
    {
        private string packageName;
        
        public SimpleTouchTreeNode()
        {
            // The child collection is created here and the property is get-only, so it is never
            // null. Callers add children to it rather than replace it.
            TreeViewNodes = new ObservableCollection<SimpleTouchTreeNode>();
        }
        public string PackageName
        {
            get
            {
                return packageName;
            }
            set
            {
                if(packageName!=value)
                {
                    packageName=value;
                    RaisePropertyChanged("PackageName");
                }
            }
        }
        public string ClassName { get; set; }
        public ObservableCollection<SimpleTouchTreeNode> TreeViewNodes { get; }

        public bool IsRoot { get; set; }
    }
}
