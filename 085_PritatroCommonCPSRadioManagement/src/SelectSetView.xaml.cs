/*
 * Builds the grid layouts for the set-picking popup from the bound ListField. RefListField is
 * bound to the DataContext's SelectSetContext.RefField. Each new field rebuilds the dgrSets
 * layouts and stays subscribed, so changes to its ReferSetCategorysPreloadFieldNames rebuild them
 * again. A null field clears them. With exactly one category the grid is flat. With any other
 * count, each set type becomes an expandable parent column with its own child layout. Every record
 * starts expanded, and data records that are not Sets are disabled.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows.Controls;
using System.Windows;
using Pritatro.CommonCPS.ResourceRepository;
using System.Windows.Data;


namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;
    /// <summary>
    /// Interaction logic for SelectSetView.xaml
    /// </summary>
    public partial class SelectSetView : UserControl
    {
        /// <summary>
        /// The change callback below does the work; the property carries no default value.
        /// </summary>
        public static readonly DependencyProperty RefListFieldProperty = DependencyProperty.Register(
            "RefListField",
            typeof(ListField),
            typeof(SelectSetView),
            new FrameworkPropertyMetadata(
                RefListFieldPropertyChangedCallback));

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectSetView"/> class.
        /// </summary>
        public SelectSetView()
        {
            this.InitializeComponent();
            // Because of this binding, when SelectSetViewModel sets RefField to null on close, the
            // null branch of the callback clears the layouts.
            SetBinding(RefListFieldProperty, "SelectSetContext.RefField");
        }

        public ListField RefListField
        {
            get { return (ListField)GetValue(RefListFieldProperty); }
            set { SetValue(RefListFieldProperty, value); }
        }

        private static void RefListFieldPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            SelectSetView ss = sender as SelectSetView;
            ListField listField = e.NewValue as ListField;
            if (listField != null)
            {
                // Builds the layouts once for the new field. Later rebuilds come only from the
                // handler attached below.
                ss.ResetFieldsLayout();
                listField.PropertyChanged += (collection, args) =>
                {
                    if (args.PropertyName == nameof(ListField.ReferSetCategorysPreloadFieldNames))
                    {
                        ss.ResetFieldsLayout();
                    }
                };
            }
            else
            {
                // A null field leaves the grid with no layouts.
                ss.dgrSets.FieldLayouts.Clear();
            }
        }

        private void ResetFieldsLayout()
        {
            if (RefListField == null)
            {
                return;
            }
            dgrSets.FieldLayouts.Clear();
            // Takes the flat path only for exactly one category. Zero categories fall to the else
            // branch, which adds an empty Parent layout and nothing else.
            if (RefListField.ReferSetCategorysPreloadFieldNames.Count == 1)
            {
                FieldLayout sourceFiledLayout = new FieldLayout
                {
                    Key = "Parent",
                    IsDefault = true
                };
                // A leading unnamed column uses the InvalidCellValuePresenterStyle resource and
                // cannot be hidden or sorted by clicking its label.
                sourceFiledLayout.Fields.Add(
                    new Field
                    {
                        BindingType = BindingType.UseAlternateBinding,
                        Settings = new FieldSettings
                        {
                            AllowHiding = AllowFieldHiding.Never,
                            CellValuePresenterStyle = (Style)Application.Current.Resources["InvalidCellValuePresenterStyle"],
                            LabelClickAction = LabelClickAction.Nothing
                        }
                    });

                dgrSets.FieldLayouts.Add(sourceFiledLayout);
                // With a single entry, First() is that one category; its preload field list
                // becomes the grid's columns.
                var preloadFieldInfos = RefListField.ReferSetCategorysPreloadFieldNames.First().Value; ;
                foreach (var preloadFieldInfo in preloadFieldInfos)
                {
                    // Each column's label is looked up by the field's ResourceID through
                    // PacResourceFactory.
                    sourceFiledLayout.Fields.Add(DatagridFieldCreator.GetUnboundPreloadFieldByFieldName(
                        preloadFieldInfo.FieldName,
                        PacResourceFactory.Instance().GetStringByResourceID(preloadFieldInfo.ResourceID),
                        1,
                        1024));
                }

                // Name, Date and Comments columns are appended only when the field asks for set
                // names to be shown.
                if (RefListField.IsShowReferSetsSetName)
                {
                    sourceFiledLayout.Fields.Add(new Field("Name", Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_Name));
                    sourceFiledLayout.Fields.Add(new Field("Date", Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_LastModifiedDate));
                    sourceFiledLayout.Fields.Add(new Field("Comments", Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_Comments));
                }
            }
            else
            {
                FieldLayout sourceFiledLayout = new FieldLayout
                {
                    Key = "Parent",
                    IsDefault = true
                };
                dgrSets.FieldLayouts.Add(sourceFiledLayout);
                foreach (var setTypePreloadFieldInfos in RefListField.ReferSetCategorysPreloadFieldNames)
                {
                    // Each set type becomes a parent column bound to that type's entry in
                    // Setsdictionary. For a SetType of "A" the path is Setsdictionary[A].
                    Binding binding = new Binding()
                    {
                        Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "Setsdictionary[{0}]", setTypePreloadFieldInfos.Key.SetType))
                    };
                    sourceFiledLayout.Fields.Add(new Field(setTypePreloadFieldInfos.Key.SetType)
                    {
                        BindingType = BindingType.UseAlternateBinding,
                        DataType = typeof(ObservableCollection<Set>),
                        AlternateBinding = binding,
                        Label = setTypePreloadFieldInfos.Key.SetName
                    });

                    // The child layout is tied to the parent column through ParentFieldLayoutKey
                    // "Parent" and ParentFieldName, the same SetType used as the column key above.
                    // This is how the sets under that column get these columns.
                    FieldLayout setTypeFiledLayout = new FieldLayout
                    {
                        IsDefault = false,
                        ParentFieldLayoutKey = "Parent",
                        ParentFieldName = setTypePreloadFieldInfos.Key.SetType
                    };
                    setTypeFiledLayout.Fields.Add(
                       new Field
                       {
                           BindingType = BindingType.UseAlternateBinding,
                           Settings = new FieldSettings
                           {
                               AllowHiding = AllowFieldHiding.Never,
                               CellValuePresenterStyle = (Style)Application.Current.Resources["InvalidCellValuePresenterStyle"],
                               LabelClickAction = LabelClickAction.Nothing
                           }
                       });
                    foreach (var preloadFieldInfo in setTypePreloadFieldInfos.Value)
                    {
                        setTypeFiledLayout.Fields.Add(DatagridFieldCreator.GetUnboundPreloadFieldByFieldName(
                            preloadFieldInfo.FieldName,
                            PacResourceFactory.Instance().GetStringByResourceID(preloadFieldInfo.ResourceID),
                            1,
                            1024));
                    }
                    if (RefListField.IsShowReferSetsSetName)
                    {
                        setTypeFiledLayout.Fields.Add(new Field("Name", Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_Name));
                        setTypeFiledLayout.Fields.Add(new Field("Date", Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_LastModifiedDate));
                        setTypeFiledLayout.Fields.Add(new Field("Comments", Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_Comments));
                    }
                    // The child layout is added only after all of its fields, after the parent
                    // layout, so both keys exist in the collection.
                    dgrSets.FieldLayouts.Add(setTypeFiledLayout);
                }
            }
        }

        private void dgrSets_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            // Every record is expanded so the nested sets show without a click.
            e.Record.IsExpanded = true;
            // Only records whose data item is a Set stay enabled, so nothing else in the grid can
            // be picked.
            if (e.Record.IsDataRecord && !((e.Record as DataRecord).DataItem is Set))
            {
                e.Record.IsEnabled = false;
            }
        }
    }
}
