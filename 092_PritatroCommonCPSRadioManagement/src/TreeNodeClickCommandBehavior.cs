using System.Collections.Generic;
using System.Linq;
using Infragistics.Controls.Menus;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows.Input;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.Global;
using System.Windows;
using System.Windows.Media;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
   /// <summary>
   /// Allows Treenode item clicks to get captured by the host of the Tree
   /// </summary>
   public class TreeNodeClickCommandBehavior : Microsoft.Practices.Prism.Commands.CommandBehaviorBase<RMDataTree>
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="TreeNodeClickCommandBehavior"/> class.
      /// </summary>
      /// <param name="dataTree">Tree to which this behavior should be attached to</param>
      public TreeNodeClickCommandBehavior(RMDataTree dataTree)
         : base(dataTree)
      {
         //Listen for treenode click
         dataTree.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(dataTree_PreviewMouseLeftButtonDown);
         // The right button uses the same handler as the left, so a right-click also activates the
         // node and runs the command before any context menu opens.
         dataTree.PreviewMouseRightButtonDown += new MouseButtonEventHandler(dataTree_PreviewMouseLeftButtonDown);
         // Only Up and Down are acted on; other keys pass through untouched.
         dataTree.KeyDown += new KeyEventHandler(dataTree_KeyDown);
      }

      /// <summary>
      /// Execute the command on mouse down (Equivalent to item being clicked)
      /// </summary>
      /// <param name="sender">Origin of the mouse click</param>
      /// <param name="e">Event parameters associated with the ,ouse down event</param>
      void dataTree_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
      {
         RMDataTree dataTree = sender as RMDataTree;
         if (dataTree == null)
         {
            return;
         }
         // Read before the click changes the active node, so the command can see which item was
         // left; stays null when nothing was active yet.
         UIModelBase previousData = null;
         if (dataTree.ActiveNode != null)
         {
            previousData = dataTree.ActiveNode.Data as UIModelBase;
         }
         DependencyObject ds = e.OriginalSource as DependencyObject;
         if (ds == null) 
         {
            return;
         }
         // The click usually lands on an inner element such as text or an expander, so the walk
         // goes up to the node control; clicks on empty tree space find none and do nothing.
         XamDataTreeNodeControl dataTreeNodeControl = FindParent<XamDataTreeNodeControl>(ds);
         if (dataTreeNodeControl != null)
         {
            UIModelBase node = (UIModelBase)dataTreeNodeControl.Node.Data;
            dataTreeNodeControl.Focus();
            //First is previous data, second is the clicked data
            List<UIModelBase> dataList = new List<UIModelBase>();
            dataList.Add(previousData);
            dataList.Add(node);
            // Order here is previous then clicked; the key handler uses the reverse order, so
            // command handlers must tell the two sources apart.
            this.CommandParameter = dataList;
            using (new WaitCursor())
               this.ExecuteCommand();
            // Selection is set only after the command has run, so the command still sees the old
            // selection.
            dataTreeNodeControl.Node.IsSelected = true;
         }
      }

      /// <summary>
      /// Execute the command on key down (Equivalent to item being clicked)
      /// </summary>
      /// <param name="sender">Origin of key event</param>
      /// <param name="e">Event parameters associated with the key press</param>
      void dataTree_KeyDown(object sender, KeyEventArgs e)
      {
         if (e.Key == Key.Down || e.Key == Key.Up)
         {
            RMDataTree dataTree = sender as RMDataTree;
            if (dataTree == null)
            {
               return;
            }
            UIModelBase previousData = null;
            if (dataTree.ActiveNode != null)
            {
               previousData = dataTree.ActiveNode.Data as UIModelBase;
            }
            DependencyObject ds = e.OriginalSource as DependencyObject;
            if (ds == null)
            {
               return;
            }
            XamDataTreeNodeControl dataTreeNodeControl = FindParent<XamDataTreeNodeControl>(ds);
            if (dataTreeNodeControl != null)
            {
               UIModelBase node = (UIModelBase)dataTreeNodeControl.Node.Data;
               dataTreeNodeControl.Focus();
               //First is node, second is previous data
               List<UIModelBase> dataList = new List<UIModelBase>();
               dataList.Add(node);
               dataList.Add(previousData);
               this.CommandParameter = dataList;
               using (new WaitCursor())
                  this.ExecuteCommand();
            }
         }
        
      }

      /// <summary>
      /// Finds the requested parent from a given descendant
      /// </summary>
      /// <typeparam name="T">Parent requested</typeparam>
      /// <param name="dependencyObject">Descendant provided</param>
      /// <returns>Parent of the requested type</returns>
      private static T FindParent<T>(DependencyObject dependencyObject) where T : 
         class
      {
         // check if the given descendant itself is a parent
         if (dependencyObject is T)
            return dependencyObject as T;

         // walk up the control tree, starting with immediate parent
         // check each parent if it's already of the requested type
         // if yes, then return it. Else start to walk the tree
         // one level higher and check again. And so forth
         DependencyObject current = dependencyObject;
         // The start element was already checked above, so the loop moves to its parent before
         // testing; it returns null when the root is reached without a match.
         do
         {
            current = VisualTreeHelper.GetParent(current);
         } while (current != null && !(current is T));
         return current as T;
      }
   }
}
