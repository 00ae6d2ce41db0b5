/*
 * Abstract base for set editors whose Content is an ItemsControl of field editors, group boxes,
 * borders, grids, anchors and special editor headers. After initialization a placeholder label is
 * appended to the items. Once it loads, each RMSpecialEditorHeader gets its Visibility bound to
 * the IsVisible flags of the special editors that follow it. GetFieldEditorAndGroupList walks the
 * same tree and pairs each labelled cell-presentable editor with the caption of the nearest
 * preceding RMAnchorNoExpander. It leaves out the set name, comments and last-modified fields and,
 * in RadioCentral mode, sensitive string fields.
 */
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Media3D;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using System.Windows.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public abstract class RMSetEditor : UserControl
    {
        public RMSetEditor()
        {
            // Merges the shared inner styles into this control's resources before the derived
            // class builds its own content.
            var sharedRes = new SharedResourceDictionary {Source = new Uri("/Pritatro.CommonCPS.RadioManagement.Controls;component/UserControls/SetEditorInnerStyles.xaml", UriKind.Relative)};
            Resources.MergedDictionaries.Add(sharedRes);
            // By the time Initialized fires, the derived XAML has set Content, which the handler
            // casts to ItemsControl.
            Initialized += RMSetEditor_Initialized;
        }

        public List<RMFieldEditor> GetFieldEditorList()
        {
            var fieldEditorAndGroupList = GetFieldEditorAndGroupList();
            return fieldEditorAndGroupList.Keys.ToList();
        }
        /// <summary>
        /// Content must be an ItemsControl or the cast throws. An editor reached twice would make
        /// Dictionary.Add throw.
        /// </summary>
        public Dictionary<RMFieldEditor, string> GetFieldEditorAndGroupList()
        {
            var result = new Dictionary<RMFieldEditor, string>();
            var items = ((ItemsControl) Content).Items;
            GetFieldEditorList(items, result);
            return result;
        }

        /// <summary>
        /// Unlike GetFieldEditorAndGroupList, this searches the logical tree and filters nothing
        /// except, when asked, the three set-level fields by name.
        /// </summary>
        public List<RMFieldEditor> GetAllFieldEditors(bool excludeSetNameCommentsLastModifyDate)
        {
            var fields = new List<RMFieldEditor>();
            var realfields = Utility.FindLogicChildren<RMFieldEditor>(this);

            foreach (RMFieldEditor item in realfields)
            {
                if (excludeSetNameCommentsLastModifyDate
                    && ((item.Name == "SetName") || (item.Name == "LastModifiedDate") || (item.Name == "Comments")))
                    continue;
                fields.Add(item);
            }

            return fields;
        }

        public virtual void SetMainViewEmbeddedSetsVisibility()
        {
        }
        
        /// <summary>
        /// Here use a RoutedEvent to notice outside to relocate from HelpWindow.
        /// </summary>
        public event RoutedEventHandler RelocateHelpWindowRequested
        {
            add { AddHandler(RelocateHelpWindowRequestedEvent, value); }
            remove { RemoveHandler(RelocateHelpWindowRequestedEvent, value); }
        }
        public static readonly RoutedEvent RelocateHelpWindowRequestedEvent = EventManager.RegisterRoutedEvent("RelocateHelpWindowRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RMSetEditor));

        public int OrderStartIndex
        {
            get { return (int)GetValue(OrderStartIndexProperty); }
            set { SetValue(OrderStartIndexProperty, value); }
        }

        public bool AllowMoveSet
        {
            get { return (bool)GetValue(AllowMoveSetProperty); }
            set { SetValue(AllowMoveSetProperty, value); }
        }

        public bool AllowHideButtons
        {
            get { return (bool)GetValue(AllowHideButtonsProperty); }
            set { SetValue(AllowHideButtonsProperty, value); }
        }
        /// <summary>
        /// Defaults are OrderStartIndex -1, with AllowMoveSet and AllowHideButtons false.
        /// </summary>
        public static readonly DependencyProperty OrderStartIndexProperty = DependencyProperty.Register("OrderStartIndex", typeof(int), typeof(RMSetPresenter), new FrameworkPropertyMetadata(-1));

        public static readonly DependencyProperty AllowMoveSetProperty = DependencyProperty.Register("AllowMoveSet", typeof(bool), typeof(RMSetPresenter), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty AllowHideButtonsProperty = DependencyProperty.Register("AllowHideButtons", typeof(bool), typeof(RMSetPresenter), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The appended Label serves only as a marker: its Loaded event is the point where header
        /// bindings are wired.
        /// </summary>
        private void RMSetEditor_Initialized(object sender, EventArgs e)
        {
            ItemCollection childList = ((ItemsControl) Content).Items;
            var fakeControl = new Label();
            childList.Add(fakeControl);
            fakeControl.Loaded += lastControl_Loaded;
        }

        private void lastControl_Loaded(object sender, RoutedEventArgs e)
        {
            var fakeControl = sender as FrameworkElement;
            // Unhooked at once so the bindings are wired a single time even if the label loads
            // again.
            fakeControl.Loaded -= lastControl_Loaded;
            SetBindingVisibileToSpecialControlHeader();
        }

        /// <summary>
        /// Scans one level of items. A header passes its index by ref to the helper, which moves it
        /// so the scan resumes after the header's run of special editors. RMGroupBox content is
        /// searched recursively.
        /// </summary>
        private void FindHeaderAndBinding(ItemsControl itemsControl)
        {
            int i;
            for (i = 0; i < itemsControl.Items.Count; i++)
            {
                if (itemsControl.Items[i] is RMSpecialEditorHeader)
                {
                    var headerSpecialForSet = itemsControl.Items[i] as RMSpecialEditorHeader;
                    MultiBinding multiBindingForHeader = new MultiBinding() { Converter = new MultiFieldsIsVisibleConverter() };
                    FindHeaderAndBindingIterateControls(itemsControl, ref i, headerSpecialForSet, ref multiBindingForHeader);

                }
                else if (itemsControl.Items[i] is RMGroupBox)
                {
                    var groupBox = itemsControl.Items[i] as RMGroupBox;
                    if (groupBox.Content is ItemsControl)
                    {
                        FindHeaderAndBinding(groupBox.Content as ItemsControl);
                    }
                }
            }
        }

        /// <summary>
        /// Collects bindings from consecutive RMSpecialEditor items after the header and binds the
        /// header's Visibility when the run ends, either at the first other item or at the end of
        /// the list. Example: with a header at 2, special editors at 3 and 4 and a plain field at
        /// 5, bindings come from 3 and 4, the binding is set at j = 5, and i becomes 4 so the
        /// caller's i++ lands on 5. A header with nothing after it gets no binding.
        /// </summary>
        private void FindHeaderAndBindingIterateControls(ItemsControl itemsControl, ref int i, RMSpecialEditorHeader specialHeader, ref MultiBinding mulitVisibilityMultiBinding)
        {


            int j;
            for (j = i + 1; j < itemsControl.Items.Count; j++)
            {
                if (itemsControl.Items[j] is RMSpecialEditor)
                {
                    SetFieldsBindings((FrameworkElement)itemsControl.Items[j], ref mulitVisibilityMultiBinding);
                    if (j == itemsControl.Items.Count - 1)
                    {
                        specialHeader.SetBinding(VisibilityProperty, mulitVisibilityMultiBinding);                        
                        i = j - 1;
                        break;
                    }

                }
                else
                {
                    specialHeader.SetBinding(VisibilityProperty, mulitVisibilityMultiBinding);
                    i = j - 1;
                    break;
                }
            }
        }


        /// <summary>
        /// Returns the anchor's inner item collection, or null when the content is missing, is not
        /// an ItemsControl, or reading it throws.
        /// </summary>
        private static ItemCollection GetAnchorChildCollection(RMAnchor anchor)
        {
            try
            {
                if (anchor.Content == null)
                    return null;

                var itemscontrol = anchor.Content as ItemsControl;
                if (itemscontrol == null)
                {
                    return null;
                }
                return itemscontrol.Items;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// A null editor is never skipped; otherwise the editor's Name decides.
        /// </summary>
        private static bool SkipSensitiveColumn(RMStringFieldEditor fieldEditor)
        {
            if (fieldEditor == null)
                return false;

            return SensitiveField.IsSensitiveField(fieldEditor.Name);
        }

        /// <summary>
        /// groupTitle is a local copy. An RMAnchorNoExpander sets it for its later siblings and for
        /// containers recursed into after it, but never for the caller's own items.
        /// </summary>
        private static void GetFieldEditorList(ICollection items, Dictionary<RMFieldEditor, string>  result, string groupTitle = null)
        {
            foreach (var item in items)
            {
                var anchorNoExpander = item as RMAnchorNoExpander;
                if (anchorNoExpander != null)
                {
                    groupTitle = anchorNoExpander.Caption;
                    continue;
                }
                // Sensitive string editors are dropped only when RuntimeInfo.RadioCentral is set.
                if (RuntimeInfo.RadioCentral)
                {
                    if (item is RMStringFieldEditor)
                    {
                        if (SkipSensitiveColumn(item as RMStringFieldEditor))
                            continue;
                    }
                }

                var rmCellPresentableFieldEditor = item as RMCellPresentableFieldEditor;
                // Only editors with a non-empty Label are collected. A label-less one falls
                // through to the container checks below and is otherwise ignored.
                if (rmCellPresentableFieldEditor != null && !string.IsNullOrEmpty(rmCellPresentableFieldEditor.Label))
                {
                    if ((rmCellPresentableFieldEditor.Name == "SetName") || (rmCellPresentableFieldEditor.Name == "LastModifiedDate") || (rmCellPresentableFieldEditor.Name == "Comments"))
                        continue;
                    result.Add(rmCellPresentableFieldEditor,groupTitle);
                }
                else
                {
                    // Items inside GroupBox content, Border children and Grid children inherit the
                    // current title, while an RMAnchor's items restart with no title.
                    ItemsControl itemsControl = null;
                    if (item is GroupBox)
                    {
                        itemsControl = (item as GroupBox).Content as ItemsControl;
                    }
                    else if (item is Border)
                    {
                        itemsControl = (item as Border).Child as ItemsControl;
                    }
                    if (itemsControl != null)
                    {
                        var list = itemsControl.Items;
                        GetFieldEditorList(list, result, groupTitle);
                    }
                    else
                    {
                        var grid = item as Grid;
                        if (grid != null)
                        {
                            GetFieldEditorList(grid.Children, result, groupTitle);
                        }

                        var anchor = item as RMAnchor;
                        if (anchor != null)
                        {
                            ItemCollection list = GetAnchorChildCollection(anchor);
                            if(list != null)
                            {
                                GetFieldEditorList(list, result);
                            }
                            continue;
                        }
                    }
                }
            }
        }
        private void SetBindingVisibileToSpecialControlHeader()
        {
            var rootItemsControl = (ItemsControl)Content;
            FindHeaderAndBinding(rootItemsControl);
        }

        /// <summary>
        /// Adds one Fields[Name].IsVisible path binding per plain field editor, resolved against
        /// the header's DataContext; for example, an editor named Power adds
        /// Fields[Power].IsVisible. RMLabelFieldEditor adds nothing. Editors deriving from the
        /// special types are searched for their field editor children, with nested special editors
        /// handled recursively and headers skipped.
        /// </summary>
        private void SetFieldsBindings(FrameworkElement control, ref MultiBinding multiBinding)
        {                    
            if (control.GetType() == typeof(RMLabelFieldEditor))
                return;

            if (control is RMFieldEditor && (!control.GetType().IsSubclassOf(typeof(RMSpecialEditor)) && !control.GetType().IsSubclassOf(typeof(RMSpecialEditorHeader)) && !control.GetType().IsSubclassOf(typeof(RMSpecialEditorFor2Fields))))
            {
                multiBinding.Bindings.Add(new Binding { Path = new PropertyPath(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Fields[{0}].IsVisible", control.Name)) });
                return;
            }

            IEnumerable<RMFieldEditor> listFields = Utility.FindLogicChildren<RMFieldEditor>(control);

            foreach (var item in listFields)
            {
                if (item is RMSpecialEditorHeader)                
                    continue;

                if (item.GetType().IsSubclassOf(typeof(RMSpecialEditor)) || item.GetType().IsSubclassOf(typeof(RMSpecialEditorFor2Fields)))
                    SetFieldsBindings((FrameworkElement)item, ref multiBinding);
                else
                    multiBinding.Bindings.Add(new Binding { Path = new PropertyPath(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Fields[{0}].IsVisible", item.Name)) });
            }
        }
    }
}
