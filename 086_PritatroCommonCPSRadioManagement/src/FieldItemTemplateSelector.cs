/*
 * Chooses the template for a field item by testing its runtime type against bool, collection, list
 * and string fields in that order. Collection fields and any unmatched item get null, so this
 * selector supplies no template for them.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    internal class FieldItemTemplateSelector : DataTemplateSelector
    {
        internal DataTemplate BoolFieldTemplate { get; set; }
        internal DataTemplate GridFieldTemplate { get; set; }
        internal DataTemplate LinkFieldTemplate { get; set; }
        internal DataTemplate ListFieldTemplate { get; set; }
        internal DataTemplate StringFieldTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The CollectionField test comes before ListField, so an item that is both gets null
            // rather than the list template.
            if (item is BoolField)
                return this.BoolFieldTemplate;
            else if (item is CollectionField)
                return null;
            else if (item is ListField)
                return this.ListFieldTemplate;
            else if (item is StringField)
                return this.StringFieldTemplate;

            return null;
        }
    }
}
