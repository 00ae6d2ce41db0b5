using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Reference to String Value converter.
    /// </summary>
    public abstract class Refer2StringConverter : PackOnlyConverter
    {
        /// <summary>
        /// Pack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic group field.</param>
        /// <param name="keyFieldName">Reference reocrd key field name</param>
        protected void Pack(IRefField dlField, string keyFieldName)
        {
            // Determine whether it is a fixed value for AFO lov
            if (!dlField.IsValuePrepend)
			{
				// The key field must exist on the selected record, because GetFieldNotNull is used
				// to read it.
				dlField.CPValue = dlField.SelRecord.GetFieldNotNull<IStrField>(keyFieldName).Value;
				return;
			}
			// A prepended value packs as an empty string instead of a record key.
			dlField.CPValue = string.Empty;
        }
    }
}
