using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CommonServiceLocator;
using Infragistics.Windows.DataPresenter;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// The data grid of the program's lists. It keeps the selection in step with the stored last
    /// selection, shows and hides columns by field name, describes its columns and holds the command
    /// behaviours attached to it.
    /// </summary>
    public partial class RMDataGrid : XamDataGrid
    {
        public static readonly DependencyProperty SearchCommandProperty = DependencyProperty.Register(
            "SearchCommand", typeof(ICommand), typeof(RMDataGrid), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IsLoadingItemsFromViewCacheProperty = DependencyProperty.Register(
            "IsLoadingItemsFromViewCache", typeof(bool), typeof(RMDataGrid), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty CRUDToolBarVisibilityProperty = DependencyProperty.Register(
            "CRUDToolBarVisibility", typeof(Visibility), typeof(RMDataGrid), new FrameworkPropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty AdditionalButtonVisibilityProperty = DependencyProperty.Register(
            "AdditionalButtonVisibility", typeof(Visibility), typeof(RMDataGrid), new FrameworkPropertyMetadata(Visibility.Visible));

        protected readonly Lazy<IEventAggregator> _eventAggregator =
            new Lazy<IEventAggregator>(() => ServiceLocator.Current.GetInstance<IEventAggregator>());

        private readonly Dictionary<Type, CommandBehaviorBase<XamDataGrid>> _behaviors = new Dictionary<Type, CommandBehaviorBase<XamDataGrid>>();

        public RMDataGrid()
            : this(true)
        {
        }

        /// <summary>
        /// With useRowSelector false the grid keeps no selection of its own; a subclass sets its own
        /// row selector.
        /// </summary>
        protected RMDataGrid(bool useRowSelector)
        {
            if (useRowSelector)
            {
                CreateRowSelector();
            }
        }

        /// <summary>
        /// Sets the row selector that keeps the stored last selection (RMDataGrid.RowSelector.cs).
        /// </summary>
        partial void CreateRowSelector();

        /// <summary>
        /// The command a search in the grid runs.
        /// </summary>
        public ICommand SearchCommand
        {
            get { return (ICommand)GetValue(SearchCommandProperty); }
            set { SetValue(SearchCommandProperty, value); }
        }

        /// <summary>
        /// The visibility of the grid's add, edit and delete buttons.
        /// </summary>
        public Visibility CRUDToolBarVisibility
        {
            get { return (Visibility)GetValue(CRUDToolBarVisibilityProperty); }
            set { SetValue(CRUDToolBarVisibilityProperty, value); }
        }

        /// <summary>
        /// The visibility of the grid's further buttons beside the add, edit and delete buttons.
        /// </summary>
        public Visibility AdditionalButtonVisibility
        {
            get { return (Visibility)GetValue(AdditionalButtonVisibilityProperty); }
            set { SetValue(AdditionalButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// True while the records are filled from the view cache; the stored selection is then
        /// neither restored nor saved.
        /// </summary>
        public bool IsLoadingItemsFromViewCache
        {
            get { return (bool)GetValue(IsLoadingItemsFromViewCacheProperty); }
            set { SetValue(IsLoadingItemsFromViewCacheProperty, value); }
        }

        /// <summary>
        /// True while the grid itself changes the selection; such changes are not saved.
        /// </summary>
        public bool IsSelectingItem { get; protected set; }

        /// <summary>
        /// The data items of the grid's records.
        /// </summary>
        public IList<object> DataItems
        {
            get { return Records.OfType<DataRecord>().Select(r => r.DataItem).ToList(); }
        }

        /// <summary>
        /// The name, label and visibility of every field of every field layout.
        /// </summary>
        public RMDataGridInfo GetGridInfo()
        {
            var info = new RMDataGridInfo();
            foreach (var field in FieldLayouts.SelectMany(l => l.Fields))
            {
                info.AddColumnInfo(new RMDataGridColumnInfo(field.Name, field.Label?.ToString(), field.Visibility == Visibility.Visible));
            }
            return info;
        }

        public void HideColumn(string fieldName)
        {
            SetColumnVisibility(fieldName, Visibility.Collapsed);
        }

        public void ShowColumn(string fieldName)
        {
            SetColumnVisibility(fieldName, Visibility.Visible);
        }

        /// <summary>
        /// Takes the field out of every layout, so the grid no longer has the column at all.
        /// </summary>
        public void RemoveColumn(string fieldName)
        {
            foreach (var layout in FieldLayouts)
            {
                var field = layout.Fields[fieldName];
                if (field != null)
                {
                    layout.Fields.Remove(field);
                }
            }
        }

        public CommandBehaviorBase<XamDataGrid> GetBehavior(Type behaviorType)
        {
            CommandBehaviorBase<XamDataGrid> behavior;
            return _behaviors.TryGetValue(behaviorType, out behavior) ? behavior : null;
        }

        public void RegisterBehavior(Type behaviorType, CommandBehaviorBase<XamDataGrid> behavior)
        {
            _behaviors[behaviorType] = behavior;
        }

        private void SetColumnVisibility(string fieldName, Visibility visibility)
        {
            foreach (var field in FieldLayouts.SelectMany(l => l.Fields).Where(f => f.Name == fieldName))
            {
                field.Visibility = visibility;
            }
        }
    }
}
