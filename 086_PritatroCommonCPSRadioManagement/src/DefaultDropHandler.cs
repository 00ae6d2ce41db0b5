using System.Windows;
using Infragistics.Controls.Menus.Primitives;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Default drop target. While an item is dragged over a tree, it draws a highlight over tree
    /// nodes and an insert marker elsewhere. Drop does nothing here.
    /// </summary>
    public class DefaultDropHandler : IDropTarget
    {
        private DropTargetAdorner dropAdorner = null;

        public void DragOver(DropInfo dropInfo, DragEventArgs e)
        {
            // A null drop info leaves any current adorner as it is.
            if (!CanAcceptData(dropInfo))
            {
                return;
            }

            // Over a tree node the drop goes onto that node, so the node is highlighted. Any other
            // target gets an insert marker.
            if (dropInfo.TargetItem is Infragistics.Controls.Menus.XamDataTreeNodeControl)
            {
                dropInfo.DropTargetAdornerType = DropTargetAdorners.Highlight;
            }
            else
            {
                dropInfo.DropTargetAdornerType = DropTargetAdorners.Insert;
            }

            // This runs on every DragOver, so the adorner follows the mouse.
            CreateAdorner(dropInfo);
        }      

        public void DetatchAdorner()
        {
            if (dropAdorner != null)
            {
                // Errors while detaching are ignored so that drag-over handling can go on.
                try
                {
                    dropAdorner.Detatch();
                    dropAdorner = null;
                }
                catch 
                {
                }                
            }
        }       

        private void CreateAdorner(DropInfo dropInfo)
        {
            // The previous adorner is detached first, so dropAdorner is null at the type check
            // below. As a result, a new adorner is created on every call.
            DetatchAdorner();

            if (dropInfo.VisualTarget != null)
            {
                // The adorner goes on the first NodesPanel found under the visual target. If there
                // is none, nothing is drawn and the old adorner stays detached.
                NodesPanel panel = Helpers.GetVisualDescendent<NodesPanel>(dropInfo.VisualTarget);
                if (panel != null)
                {
                    // Without an adorner type no adorner is shown; if the current adorner
                    // is not of the requested type, replace it with a new instance of that type.
                    if (dropInfo.DropTargetAdornerType == null)
                    {
                        dropAdorner = null;
                    }
                    else if (!dropInfo.DropTargetAdornerType.IsInstanceOfType(dropAdorner))
                    {
                        dropAdorner = DropTargetAdorner.Create(dropInfo.DropTargetAdornerType, panel);
                    }

                    // update the adorner whether it was just created or not
                    // so that it gets the latest insertion position information
                    if (dropAdorner != null)
                    {
                        dropAdorner.DropInfo = dropInfo;
                        dropAdorner.InvalidateVisual();
                    }
                }
            }
        }

        private static bool CanAcceptData(DropInfo dropInfo)
        {
            // Only a null drop info is refused; any other data is accepted.
            if (dropInfo == null)
            {
                return false;
            }
         
            return true;
        }

        public void Drop(DropInfo dropInfo)
        {
           
        }

        #region Singleton pattern implementation
        /// <summary>
        /// Gets the singleton's instance.
        /// </summary>
        /// <value>The instance.</value>
        public static DefaultDropHandler Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DefaultDropHandler();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="DefaultDropHandler"/> class from being created.
        /// </summary>
        private DefaultDropHandler() { }
        private static DefaultDropHandler _instance = null;
        #endregion
    }
}
