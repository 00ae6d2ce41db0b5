using System;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Not inherited, so an override of a tagged property in a derived class must be tagged again.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class CreateBLFieldAttribute : Attribute
    {
        /// <summary>
        /// With this constructor CreateBLField stays false.
        /// </summary>
        public CreateBLFieldAttribute()
        {        
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="createBLField">Whether notice RecordCache to create a BL field in the class. </param>
        public CreateBLFieldAttribute(bool createBLField)
        {
            CreateBLField = createBLField;
        }
        
        /// <summary>
        /// Get whether notice RecordCache to create a BL field in the class.
        /// </summary>
        public bool CreateBLField {get;}
    }
}
