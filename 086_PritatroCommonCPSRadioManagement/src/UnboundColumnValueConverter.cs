/*
 * Reads the field value for an unbound grid column from either a single Set or a flattened
 * parent/child row, using the converter parameter to name the field.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    [DebuggerStepThrough]
    internal class UnboundColumnValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            FlatParentChildSet flatParentChildSet = value as FlatParentChildSet;
            if(flatParentChildSet == null)
            {
                // Single Record.
                Set set = value as Set;
                if (set != null)
                {
                    // For a single set the parameter is the field name itself.
                    return set.Fields[parameter.ToString()];
                }
                return null;
            }
            
            // For a flattened row the parameter has the form "Side|FieldName". "ParentSet|Name"
            // reads the parent's field, and any other first part reads the child's. A parameter
            // without '|' makes index 1 out of range.
            string[] parameterPairStrings = parameter.ToString().Split('|');
            // Parent and Child.
            if (parameterPairStrings[0] == "ParentSet")
            {
                return flatParentChildSet.ParentSet.Fields[parameterPairStrings[1]];
            }
            
            // A row without a child yields null for child columns.
            if (flatParentChildSet.ChildSet == null)
            {
                return null;
            }
            return flatParentChildSet.ChildSet.Fields[parameterPairStrings[1]];
        }
 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
