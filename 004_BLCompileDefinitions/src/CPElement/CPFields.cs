using BL.Compile.Interface;

namespace BL.Compile.Definitions.CPElement
{
    public class CPStringField : CPField<string>, ICPStringField
    {
        /// <summary>
        /// Null when the field holds no string (not in the image, or explicitly null).
        /// </summary>
        public string Value
        {
            get { return CPValue as string; }
        }
    }

    /// <summary>
    /// A reference to another ISH item; the value is whatever the reference resolves to
    /// (IshItemName, ReferenceValue ...), stored as it is.
    /// </summary>
    public class CPRefField : CPField<object>, ICPRefField
    {
    }

    public class CPUIntField : CPField<ulong>
    {
    }

    /// <summary>
    /// A byte array or IP address field.
    /// </summary>
    public class CPObjectField : CPField<object>
    {
        /// <summary>
        /// Set for IP address fields: their default is a zeroed array of the layout's size.
        /// </summary>
        public bool CreateDefaultByteArray { get; set; }

        public override void AssignToDefault()
        {
            if (CreateDefaultByteArray)
            {
                CPValue = new byte[Layout == null ? 0 : Layout.Size];
                return;
            }

            base.AssignToDefault();
        }
    }
}
