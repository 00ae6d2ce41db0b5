/*
 * Builds a tree view in code that shows Groups as a hierarchy, each level labelled with a group's
 * Name and filled from its Children, and writes the group the user picks into SelectedGroup.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// The group tree beside a list view: shows Groups (each with its Children) and keeps
    /// SelectedGroup on the group the user picks.
    /// </summary>
    public class RMGroupList : UserControl
    {
        public static readonly DependencyProperty GroupsProperty = DependencyProperty.Register("Groups",
            typeof(ObservableCollection<Group>), typeof(RMGroupList), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// It binds two-way by default, so a binding on SelectedGroup passes the user's pick back
        /// to its source with no Mode setting.
        /// </summary>
        public static readonly DependencyProperty SelectedGroupProperty = DependencyProperty.Register("SelectedGroup",
            typeof(Group), typeof(RMGroupList), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private readonly TreeView tree = new TreeView();

        public RMGroupList()
        {
            var name = new FrameworkElementFactory(typeof(TextBlock));
            name.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            tree.ItemTemplate = new HierarchicalDataTemplate(typeof(Group)) { ItemsSource = new Binding("Children"), VisualTree = name };
            tree.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Groups") { Source = this });
            // Only Group items are taken, so a null NewValue from a cleared selection leaves
            // SelectedGroup as it was. Setting SelectedGroup from outside does not select a node
            // in the tree.
            tree.SelectedItemChanged += (s, e) => { if (e.NewValue is Group group) SelectedGroup = group; };
            Content = tree;
        }

        public ObservableCollection<Group> Groups
        {
            get { return (ObservableCollection<Group>)GetValue(GroupsProperty); }
            set { SetValue(GroupsProperty, value); }
        }

        public Group SelectedGroup
        {
            get { return (Group)GetValue(SelectedGroupProperty); }
            set { SetValue(SelectedGroupProperty, value); }
        }
    }
}
