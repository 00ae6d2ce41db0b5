// Stand-in for Infragistics.Controls.Menus: XamMenu, XamMenuItem and XamDataTree with its nodes.
// The menu and its items are WPF's Menu and MenuItem (Command, CommandParameter, Click).
// Plain: the tree does not build nodes from data; node collections and selection are real
// collections and changing the active node raises ActiveNodeChanging, which may cancel it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Infragistics.AutomationPeers;

namespace Infragistics.Controls.Menus
{
    public class XamMenu : Menu
    {
    }

    public class XamMenuItem : MenuItem
    {
        public bool IsKeyboardNavigable { get; set; } = true;

        /// <summary>Raised with WPF's routed SubmenuOpened, for handlers of the plain event type.</summary>
        public new event EventHandler SubmenuOpened;

        protected override void OnSubmenuOpened(RoutedEventArgs e)
        {
            base.OnSubmenuOpened(e);
            SubmenuOpened?.Invoke(this, e);
        }
    }

    public class XamDataTree : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(XamDataTree), null);

        private XamDataTreeNode _activeNode;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public XamDataTreeNodesCollection Nodes { get; } = new XamDataTreeNodesCollection(null);

        public TreeSelectionSettings SelectionSettings { get; } = new TreeSelectionSettings();

        public NodeLayoutCollection GlobalNodeLayouts { get; } = new NodeLayoutCollection();

        public XamDataTreeNode ActiveNode
        {
            get => _activeNode;
            set
            {
                if (ReferenceEquals(_activeNode, value))
                {
                    return;
                }

                var args = new ActiveNodeChangingEventArgs(_activeNode, value);
                ActiveNodeChanging?.Invoke(this, args);
                if (args.Cancel)
                {
                    return;
                }

                if (_activeNode != null)
                {
                    _activeNode.IsActive = false;
                }

                _activeNode = value;
                if (_activeNode != null)
                {
                    _activeNode.IsActive = true;
                }
            }
        }

        /// <summary>The data of the selected nodes; setting it selects the nodes holding that data.</summary>
        public object[] SelectedDataItems
        {
            get => SelectionSettings.SelectedNodes.Select(n => n.Data).ToArray();
            set
            {
                SelectionSettings.SelectedNodes.Clear();
                var pending = new Stack<XamDataTreeNode>(Nodes);
                while (pending.Count > 0)
                {
                    XamDataTreeNode node = pending.Pop();
                    node.IsSelected = value != null && value.Contains(node.Data);
                    if (node.IsSelected)
                    {
                        SelectionSettings.SelectedNodes.Add(node);
                    }

                    foreach (XamDataTreeNode child in node.Nodes)
                    {
                        pending.Push(child);
                    }
                }
            }
        }

        public event EventHandler<ActiveNodeChangingEventArgs> ActiveNodeChanging;

        /// <summary>
        /// This stub never raises either event, so selection and expansion change silently. The
        /// Infragistics tree raises them when the selection changes or when a node is about to
        /// expand or collapse.
        /// </summary>
        public event EventHandler<NodeSelectionEventArgs> SelectedNodesCollectionChanged;

        public event EventHandler<CancellableNodeExpansionChangedEventArgs> NodeExpansionChanging;

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new XamDataTreeAutomationPeer(this);
        }
    }

    public class XamDataTreeNode
    {
        public XamDataTreeNode(object data, XamDataTreeNode parentNode)
        {
            Data = data;
            Manager = new NodesManager(parentNode);
            Nodes = new XamDataTreeNodesCollection(this);
        }

        public object Data { get; }

        public XamDataTreeNodesCollection Nodes { get; }

        public NodesManager Manager { get; }

        public bool HasChildren => Nodes.Count > 0;

        public bool IsExpanded { get; set; }

        /// <summary>
        /// IsActive and IsSelected only hold a flag here, so setting them leaves the tree's
        /// ActiveNode and SelectedNodes unchanged. In Infragistics, setting them makes the node
        /// active or selected in its tree.
        /// </summary>
        public bool IsActive { get; set; }

        public bool IsSelected { get; set; }

        public bool IsEditing { get; set; }
    }

    /// <summary>Keeps the node that owns a level of nodes.</summary>
    public class NodesManager
    {
        public NodesManager(XamDataTreeNode parentNode)
        {
            ParentNode = parentNode;
        }

        public XamDataTreeNode ParentNode { get; }
    }

    public class XamDataTreeNodesCollection : ObservableCollection<XamDataTreeNode>
    {
        public XamDataTreeNodesCollection(XamDataTreeNode owner)
        {
            Owner = owner;
        }

        public XamDataTreeNode Owner { get; }
    }

    public class TreeSelectionSettings
    {
        public ObservableCollection<XamDataTreeNode> SelectedNodes { get; } = new ObservableCollection<XamDataTreeNode>();
    }

    public class NodeLayout : DependencyObject
    {
    }

    public class NodeLayoutCollection : ObservableCollection<NodeLayout>
    {
    }

    /// <summary>The control that shows one node; its data context is the node's context.</summary>
    public class XamDataTreeNodeControl : ContentControl
    {
        public XamDataTreeNode Node { get; set; }
    }

    public class XamDataTreeNodeDataContext
    {
        public XamDataTreeNodeDataContext(XamDataTreeNode node)
        {
            Node = node;
        }

        public XamDataTreeNode Node { get; }

        public object Data => Node?.Data;
    }

    public class NodeSelectionEventArgs : EventArgs
    {
        public NodeSelectionEventArgs(IEnumerable<XamDataTreeNode> originalSelectedNodes, IEnumerable<XamDataTreeNode> currentSelectedNodes)
        {
            OriginalSelectedNodes = new ReadOnlyCollection<XamDataTreeNode>(originalSelectedNodes.ToList());
            CurrentSelectedNodes = new ReadOnlyCollection<XamDataTreeNode>(currentSelectedNodes.ToList());
        }

        public ReadOnlyCollection<XamDataTreeNode> OriginalSelectedNodes { get; }

        public ReadOnlyCollection<XamDataTreeNode> CurrentSelectedNodes { get; }
    }

    public class ActiveNodeChangingEventArgs : EventArgs
    {
        public ActiveNodeChangingEventArgs(XamDataTreeNode originalActiveTreeNode, XamDataTreeNode newActiveTreeNode)
        {
            OriginalActiveTreeNode = originalActiveTreeNode;
            NewActiveTreeNode = newActiveTreeNode;
        }

        public XamDataTreeNode OriginalActiveTreeNode { get; }

        public XamDataTreeNode NewActiveTreeNode { get; }

        public bool Cancel { get; set; }
    }

    public class CancellableNodeExpansionChangedEventArgs : EventArgs
    {
        public CancellableNodeExpansionChangedEventArgs(XamDataTreeNode node)
        {
            Node = node;
        }

        public XamDataTreeNode Node { get; }

        public bool Cancel { get; set; }
    }
}

namespace Infragistics.Controls.Menus.Primitives
{
    /// <summary>The panel that lays out a tree's nodes.</summary>
    public class NodesPanel : Panel
    {
        public XamDataTree Tree { get; set; }

        public NodesPanelScrollInfo ScrollInfo { get; } = new NodesPanelScrollInfo();

        protected virtual void UpdateScrollInfo(int totalNodeCount, double finalWidth)
        {
        }
    }

    public class NodesPanelScrollInfo
    {
        public System.Windows.Controls.Primitives.ScrollBar VerticalScrollBar { get; set; }
    }

    public enum RelativeInsertPosition
    {
    }
}

namespace Infragistics.AutomationPeers
{
    /// <summary>The tree's automation peer, which caches one peer per node.</summary>
    public class XamDataTreeAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// The cache stays empty in this stub, which creates no peers for nodes; the Infragistics
        /// peer builds and keeps one peer for each node.
        /// </summary>
        private readonly Dictionary<Infragistics.Controls.Menus.XamDataTreeNode, AutomationPeer> _peersCache =
            new Dictionary<Infragistics.Controls.Menus.XamDataTreeNode, AutomationPeer>();

        public XamDataTreeAutomationPeer(Infragistics.Controls.Menus.XamDataTree owner)
            : base(owner)
        {
        }
    }
}
