/*
 * Chooses the scroll tip field of a XamDataGrid: the first visible field bound by name, or by
 * alternate binding with a label, is marked as the field shown while scrolling. Handlers are
 * chained down the grid. A field layout change hooks each new layout's field collection, and a
 * field collection change hooks each new field's PropertyChanged. A Visibility change on a hooked
 * field reruns the choice, and handlers are unhooked when layouts or fields are removed.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Infragistics.Windows.DataPresenter;

namespace Pritatro.CommonCPS.RadioManagement.Controls.CustomControls.XamGridHelpers
{
    class ScrollToolTipSelector
    {
        #region Constructors

        /// <summary>
        /// Attaches nothing, so AppendCollectionChangedEvent must be called with a grid before any
        /// field is marked.
        /// </summary>
        public ScrollToolTipSelector()
        {

        }

        public ScrollToolTipSelector(XamDataGrid grid)
        {
            AppendCollectionChangedEvent(grid);
        }
        #endregion

        public void AppendCollectionChangedEvent(XamDataGrid grid)
        {
            grid.FieldLayouts.CollectionChanged += FieldLayouts_CollectionChanged;
        }

        #region CollectionChanged Handlers

        void FieldLayouts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                var itemList = e.NewItems.Cast<FieldLayout>().ToList();
                foreach (var currentDataGridFieldLayout in itemList)
                {
                    // A layout that arrives with fields is handled at once, rather than waiting
                    // for a field collection change.
                    currentDataGridFieldLayout.Fields.CollectionChanged += Fields_CollectionChanged;
                    if (currentDataGridFieldLayout.Fields.Any())
                    {
                        SetToolTipField(currentDataGridFieldLayout.Fields);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (var currentDataGridFieldLayout in e.OldItems.Cast<FieldLayout>())
                {
                    currentDataGridFieldLayout.Fields.CollectionChanged -= Fields_CollectionChanged;
                }
            }
        }

        private void Fields_CollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // The sender is the FieldCollection whose contents changed, so the choice is
            // recomputed for that layout before handlers are moved.
            SetToolTipField((FieldCollection)sender);
            var newList = args.NewItems;
            if(newList != null)
            {
                newList.Cast<Field>().ToList().ForEach(newField =>
                {
                    newField.PropertyChanged += Field_PropertyChanged;
                }
                );     
            }
            var oldList = args.OldItems;
            if(oldList != null)
            {
                oldList.Cast<Field>().ToList().ForEach(oldField =>
                {
                    oldField.PropertyChanged -= Field_PropertyChanged;
                }
                );  
            }            
        }

        private void Field_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Visibility")
            {
                var currentField = (Field) sender;
                SetToolTipField(currentField.Owner.Fields);
            }
        }
        #endregion

        private void SetToolTipField(FieldCollection fields)
        {
            // Only the first valid field in collection order is considered; if it is already the
            // scroll tip field nothing changes, and this method never clears the flag on any
            // field.
            var field = fields.FirstOrDefault(IsValidToolTipField);
            if (field == null)
            {
                return;
            }

            if (field.IsScrollTipField)
            {
                return;
            }
            field.IsScrollTipField = true;
        }

        private bool IsValidToolTipField(Field field)
        {
            return field.Visibility == Visibility.Visible && (field.BindingType == BindingType.UseNameBinding || (field.BindingType == BindingType.UseAlternateBinding && field.Label != null));
        }
    }
}
