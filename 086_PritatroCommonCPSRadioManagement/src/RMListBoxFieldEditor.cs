/*
 * Builds, at runtime, the item template for a list of embedded sets that belong to a collection
 * field, and links that list to the nearest enclosing set presenter. When the DataContext becomes
 * a CollectionField, the template is rebuilt from the set editor library's field editors, the
 * field's SetCategory is published and its selection cleared, and the presenter is looked up at
 * once or on the first Loaded. Each item in the template is a border holding a delete button bound
 * to the presenter's command and an ItemsControl of field editors, each bound to one field of the
 * set. SetActiveField and SetActiveRow expand the expander and wait until both the set list and
 * the set's container have loaded. The presenter then scrolls to the matching field editor.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;


namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMListBoxFieldEditor.xaml
    /// </summary>
    public partial class RMListBoxFieldEditor : RMRelocatableFieldEditor
    {
        /// <summary>
        /// As a binding path, "." binds to the templated item itself, so the delete button's
        /// command parameter is the whole set passed through the converter.
        /// </summary>
        private const string TryFindResourceKeyDot = ".";
        /// <summary>
        /// Path format for each field editor's DataContext; an editor whose Name is Power gets the
        /// path Fields[Power], which indexes the set's Fields by that name.
        /// </summary>
        private const string TryFindResourceKeyFieldX = "Fields[{0}]";

        public RMListBoxFieldEditor()
        {
            InitializeComponent();

            // Each DataContext change rebuilds the template and looks up the presenter again, so
            // one control can be reused for different collection fields.
            this.DataContextChanged += RMListBoxFieldEditor_DataContextChanged;
        }

        #region Dependency Property Defintion

        /// <summary>
        /// Has no public setter and is written only through SetValue in this class. The delete
        /// button inside the template reads it through an ancestor binding, so a null value leaves
        /// that button without a command.
        /// </summary>
        public static readonly DependencyProperty SetPresenterProperty =
            DependencyProperty.Register(nameof(SetPresenter), typeof(RMSetPresenter), typeof(RMListBoxFieldEditor),
                new FrameworkPropertyMetadata(null));


        /// <summary>
        /// BindsTwoWayByDefault makes a plain binding on this property push the category assigned
        /// in code back to its source.
        /// </summary>
        public static readonly DependencyProperty EmbeddedSetCategoryProperty =
            DependencyProperty.Register("EmbeddedSetCategory", typeof(SetCategory), typeof(RMListBoxFieldEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion

        #region Public Property Definition

        //NOTE: Usercontrol lazy loaded search logical tree will out of scope of RMSetPresenter when navigate between different sets.
        //      It will cause memory leak to add/delete etc embedded sets. And also will cause the correct reference to set presenter wired at last set despite navigated to other sets.
        //      So SetPresenter shouldn't be defined as static.
        public RMSetPresenter SetPresenter
        {
            get { return (RMSetPresenter)GetValue(SetPresenterProperty); }
        }

        public SetCategory EmbeddedSetCategory
        {
            get { return (SetCategory)GetValue(EmbeddedSetCategoryProperty); }
            set { SetValue(EmbeddedSetCategoryProperty, value); }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Any DataContext that is not a CollectionField, null included, clears both properties and
        /// builds no template. Otherwise the steps run in order: template, category, selection
        /// clear, presenter lookup.
        /// </summary>
        public void RMListBoxFieldEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(this.DataContext is UIModels.CollectionField collectionField))
            {
                this.EmbeddedSetCategory = null;
                SetValue(SetPresenterProperty, null);
                return;
            }

            // Replaces iclSets.ItemTemplate with one built for this field's own set category.
            CreateDataTemplate(collectionField);

            this.EmbeddedSetCategory = collectionField.SetCategory;

            //DFU will ask for the new embedded SetCategory if thats DFU scenario.
            this.EmbeddedSetCategory.SelectedSets.Clear();

            // The lookup walks the logical tree from this control, so when it is not loaded yet
            // the lookup waits for the Loaded event.
            if (IsLoaded)
            {
                DoFindRMSetPresenterInLogicTree();
            }
            else
            {
                //shared set panel
                Loaded += RMListBoxFieldEditor_Loaded;
            }
        }

        private void RMListBoxFieldEditor_Loaded(object sender, RoutedEventArgs e)
        {
            DoFindRMSetPresenterInLogicTree();

            // Detaching here makes each subscription run only once; a later DataContext change on
            // an unloaded control subscribes again.
            Loaded -= RMListBoxFieldEditor_Loaded;
        }

        private void DoFindRMSetPresenterInLogicTree()
        {
            // Stores the presenter found for this control. The two RaiseCanExecuteChanged calls
            // make buttons bound to the add and delete commands query CanExecute again against
            // that presenter.
            SetValue(SetPresenterProperty, Utility.FindRMSetPresenterInLogicTree(this));
            SetPresenter.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
            SetPresenter.DeleteEmbeddedSetsForListBoxCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The template is built in code because its field editors depend on the set category. Its
        /// shape is a Border with a left margin of 25 and a top line, holding a Grid. The Grid's
        /// Auto row holds the delete button, and its star row holds the ItemsControl of field
        /// editors.
        /// </summary>
        private void CreateDataTemplate(CollectionField collectionField)
        {
            FrameworkElementFactory border = new(typeof(Border));

            border.SetValue(MarginProperty, new Thickness(25, 2, 0, 2));

            border.SetValue(Border.BorderThicknessProperty, new Thickness(0, 1, 0, 0));
            const string TryFindResourceKeyIsValid = "IsValid";
            // With no source set, the binding reads IsValid from each templated set, and the
            // converter turns it into the top line's brush.
            Binding binding = new Binding
            {
                Converter = new IsValidToBroderBrushConverter(),
                Path = new PropertyPath(TryFindResourceKeyIsValid)
            };
            border.SetBinding(Border.BorderBrushProperty, binding);

            FrameworkElementFactory grid = new(typeof(Grid));

            FrameworkElementFactory gridRow1 = new(typeof(RowDefinition));
            gridRow1.SetValue(RowDefinition.HeightProperty, GridLength.Auto);

            FrameworkElementFactory gridRow2 = new(typeof(RowDefinition));
            // A star row takes whatever space is left after the auto row, so the field list
            // sits under the delete button.
            gridRow2.SetValue(RowDefinition.HeightProperty, new GridLength(1, GridUnitType.Star));

            grid.AppendChild(gridRow1);
            grid.AppendChild(gridRow2);

            FrameworkElementFactory btnDeleteSets = new(typeof(Button));
            // The button's DataContext is the set item, so the command comes from walking up to
            // the nearest RMListBoxFieldEditor and reading its SetPresenter.
            Binding deleteSetsCommandBinding = new Binding
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(RMListBoxFieldEditor), 1),
                Path = new PropertyPath("SetPresenter.DeleteEmbeddedSetsForListBoxCommand"),
            };
            btnDeleteSets.SetBinding(Button.CommandProperty, deleteSetsCommandBinding);

            // The parameter is the set item passed through SetToSetCategoryConverter, which gives
            // the delete command what it needs to act on.
            var commandParameterBinding = new Binding()
            {
                Converter = new SetToSetCategoryConverter(),
                Path = new PropertyPath(TryFindResourceKeyDot)
            };
            btnDeleteSets.SetBinding(Button.CommandParameterProperty, commandParameterBinding);

            btnDeleteSets.SetValue(Grid.RowProperty, 0);
            btnDeleteSets.SetValue(PaddingProperty, new Thickness(0));
            btnDeleteSets.SetValue(MarginProperty, new Thickness(2, 2, 0, 0));
            btnDeleteSets.SetValue(WidthProperty, 32d);
            btnDeleteSets.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
            const string buttonDeleteStyle = "ButtonDeleteStyle";
            // The style is resolved from this control once, when the template is built; a missing
            // key gives null and the button keeps its default style.
            btnDeleteSets.SetValue(StyleProperty, TryFindResource(buttonDeleteStyle) as Style);
            grid.AppendChild(btnDeleteSets);

            // The field editors appended below become the Items of this ItemsControl, and SetFocus
            // later walks those Items to find an editor by its Tag.
            FrameworkElementFactory iclSet = new(typeof(ItemsControl));
            iclSet.SetValue(Grid.RowProperty, 1);

            // The category's Name and TelePortMode choose the set editor whose configured field
            // editors act as the pattern for each row.
            var fieldEditList = SetEditorLibrary
                .GetSetEditor(collectionField.SetCategory.Name, collectionField.SetCategory.TelePortMode, false)
                .GetFieldEditorList();

            foreach (var fieldEdit in fieldEditList)
            {
                var fec = GetFrameworkElementFactory(fieldEdit);
                // Editor types that GetFrameworkElementFactory does not handle give null and are
                // left out of the row.
                if (fec != null)
                {
                    iclSet.AppendChild(fec);
                }
            }

            grid.AppendChild(iclSet);

            DataTemplate bindTemplate = new DataTemplate();
            border.AppendChild(grid);
            bindTemplate.VisualTree = border;
            // Sealing fixes the template so that it cannot change after it is handed to iclSets.
            bindTemplate.Seal();

            iclSets.ItemTemplate = bindTemplate;
        }

        /// <summary>
        /// Maps a configured editor to a factory of the same type, copying its settings. Tag
        /// carries the editor's Name, and DataContext is bound to Fields[Name] of the row's set.
        /// The type tests run in the order string, bool, list, numeric, and any other editor gives
        /// null.
        /// </summary>
        private FrameworkElementFactory GetFrameworkElementFactory(RMFieldEditor fieldEditor)
        {
            if (fieldEditor is RMStringFieldEditor)
            {
                FrameworkElementFactory fef = new(typeof(RMStringFieldEditor));
                // The Tag holds the field name, which SetFocus compares with the requested field.
                fef.SetValue(TagProperty, fieldEditor.Name);

                fef.SetValue(RMFieldEditor.VisibleInProperty, ((RMStringFieldEditor)fieldEditor).VisibleIn);

                fef.SetValue(RMStringFieldEditor.MaskProperty, ((RMStringFieldEditor)fieldEditor).Mask);
                fef.SetValue(RMStringFieldEditor.UpperCaseOnlyProperty,
                                ((RMStringFieldEditor)fieldEditor).UpperCaseOnly);

                fef.SetValue(RMFieldEditor.LabelProperty, fieldEditor.Label);
                Binding b = new Binding()
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                                                            TryFindResourceKeyFieldX, fieldEditor.Name)),
                };
                fef.SetBinding(DataContextProperty, b);
                return fef;
            }
            else if (fieldEditor is RMBoolFieldEditor)
            {
                FrameworkElementFactory fef = new(typeof(RMBoolFieldEditor));
                fef.SetValue(TagProperty, fieldEditor.Name);

                fef.SetValue(RMFieldEditor.VisibleInProperty, ((RMBoolFieldEditor)fieldEditor).VisibleIn);

                fef.SetValue(RMFieldEditor.LabelProperty, fieldEditor.Label);
                var b = new Binding()
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                                                            TryFindResourceKeyFieldX, fieldEditor.Name)),
                };
                fef.SetBinding(DataContextProperty, b);
                return fef;
            }
            else if (fieldEditor is RMListFieldEditor)
            {
                FrameworkElementFactory fef = new(typeof(RMListFieldEditor));
                fef.SetValue(TagProperty, fieldEditor.Name);

                fef.SetValue(RMFieldEditor.VisibleInProperty, ((RMListFieldEditor)fieldEditor).VisibleIn);

                fef.SetValue(RMListFieldEditor.IsSortRequiredProperty,
                             ((RMListFieldEditor)fieldEditor).IsSortRequired);

                fef.SetValue(RMFieldEditor.LabelProperty, fieldEditor.Label);
                var b = new Binding()
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                                                            TryFindResourceKeyFieldX, fieldEditor.Name)),
                };
                fef.SetBinding(DataContextProperty, b);
                return fef;
            }
            else if (fieldEditor is RMNumericFieldEditor)
            {
                FrameworkElementFactory fef = new(typeof(RMNumericFieldEditor));
                fef.SetValue(TagProperty, fieldEditor.Name);

                fef.SetValue(RMFieldEditor.VisibleInProperty, ((RMNumericFieldEditor)fieldEditor).VisibleIn);

                // Only the numeric settings listed here are copied to the new editor; anything
                // else on the configured editor keeps its default in the template.
                fef.SetValue(RMNumericFieldEditor.MaskProperty, ((RMNumericFieldEditor)fieldEditor).Mask);
                fef.SetValue(RMNumericFieldEditor.IsStepIgnoredProperty,
                             ((RMNumericFieldEditor)fieldEditor).IsStepIgnored);
                fef.SetValue(RMNumericFieldEditor.HexMaskProperty, ((RMNumericFieldEditor)fieldEditor).HexMask);
                fef.SetValue(RMNumericFieldEditor.ShowDecimalEditorProperty,
                             ((RMNumericFieldEditor)fieldEditor).ShowDecimalEditor);
                fef.SetValue(RMNumericFieldEditor.ShowHexEditorProperty,
                             ((RMNumericFieldEditor)fieldEditor).ShowHexEditor);
                fef.SetValue(RMNumericFieldEditor.ShowOctEditorProperty,
                             ((RMNumericFieldEditor)fieldEditor).ShowOctEditor);
                fef.SetValue(RMNumericFieldEditor.IsHexProperty, ((RMNumericFieldEditor)fieldEditor).IsHex);

                fef.SetValue(RMFieldEditor.LabelProperty, fieldEditor.Label);
                var b = new Binding()
                {
                    Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture,
                                                            TryFindResourceKeyFieldX, fieldEditor.Name))
                };
                fef.SetBinding(DataContextProperty, b);
                return fef;
            }
            return null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A null field name makes SetFocus choose the first field editor in the set's row.
        /// </summary>
        public void SetActiveRow(string activeSetID)
        {
            SetActiveField(activeSetID, null);
        }

        public void SetActiveField(string activeSetID, string activeFieldName)
        {
            // Expanding happens before the loaded check; when iclSets is not loaded yet, focusing
            // waits for its Loaded event.
            rarsetEditor.IsExpanded = true;

            if (iclSets.IsLoaded)
            {
                FocusField(activeSetID, activeFieldName);
            }
            else
            {
                // The add and remove delegates let the helper attach the handler to iclSets.Loaded
                // and detach it.
                EventHelper.SubscribeOneShot(
                    (handler) => iclSets.Loaded += handler,
                    (handler) => iclSets.Loaded -= handler,
                    (sender, e) =>
                    {
                        FocusField(activeSetID, activeFieldName);
                    }
                );
            }
        }

        private void FocusField(string activeSetID, string activeFieldName)
        {
            // Matches the set by comparing ID.ToString() with the given text; First throws
            // InvalidOperationException when no set in EmbeddedSetCategory.Sets matches.
            Set ownerSet = EmbeddedSetCategory.Sets.First(s => s.ID.ToString() == activeSetID);
            // Gives null when the set's container has not been generated yet, for example under
            // virtualization; nothing is focused then.
            FrameworkElement container = iclSets.ItemContainerGenerator.ContainerFromItem(ownerSet) as FrameworkElement;
            if (container == null)
            {
                return;
            }

            // Follows the same pattern as SetActiveField: scroll now if the container is loaded,
            // otherwise after its Loaded event.
            if (container.IsLoaded)
            {
                SetFocus(activeFieldName, container);
            }
            else
            {
                EventHelper.SubscribeOneShot(
                    (handler) => container.Loaded += handler,
                    (handler) => container.Loaded -= handler,
                    (s, e) =>
                    {
                        SetFocus(activeFieldName, container);
                    }
                );
            }
        }

        private void SetFocus(string activeFieldName, FrameworkElement container)
        {
            ItemsControl fieldEditorsItemsControl = Utility.FindChildByName<ItemsControl>(container, "");
            foreach (RMFieldEditor fieldEditor in fieldEditorsItemsControl.Items)
            {
                // A null name takes the first editor; otherwise it takes the first editor whose
                // Tag text equals the name. With no match nothing scrolls, and break stops after
                // the first match.
                if (activeFieldName == null || (fieldEditor.Tag != null && fieldEditor.Tag.ToString() == activeFieldName))
                {
                    // The editor is brought into view by the presenter, which scrolls its root
                    // items control; keyboard focus is not moved.
                    ItemsControl rootItemsControl = SetPresenter.GetRootItemsControl4scwSetEditor();
                    SetPresenter.ScrollVertcalOffsetTo(fieldEditor, rootItemsControl);
                    break;
                }
            }
        }
        #endregion
    }
}
