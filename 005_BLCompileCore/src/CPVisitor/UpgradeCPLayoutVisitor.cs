/*
 * Gives every CP field whose value is null its default through AssignToDefault and logs the new
 * value; fields that already hold a value keep it.
 */
using BL.Compile.Interface.CPVisitor;
using BL.Compile.Interface.DataContract;
using BL.Compile.Definitions;

namespace BL.Compile.Core.CPVisitor
{
    internal class UpgradeCPLayoutVisitor : CPAVisitor 
    {
        public override object VisitField(BL.Compile.Interface.ICPField field, object context)
        {
            if(field.CPValue == null)
            {
                field.AssignToDefault(); 
                Loger.Debug("Assign CP field " + field.FullName + " to default <" + field.CPValue?.ToString() + ">"); 
            }
            return context; 
        }
    }
}
