using System;

namespace BL.Compile.Core.Ish.Fields
{
    /// <summary>
    /// Abstract class that defines a Field
    /// </summary>
    public abstract class Field
    {
        /// <summary>
        /// Initializes a new instance of the Field class.
        /// </summary>
        /// <param name="layout">Layout containing field information</param>
        public Field(Layouts.FieldLayout layout)
        {
            // Every field needs a layout; Id and the type checks of subclasses read it.
            this.Layout = layout ?? throw new ArgumentNullException("layout");
        }

        /// <summary>
        /// Gets the field's type code.
        /// </summary>
        public abstract System.TypeCode TypeCode { get; }

        /// <summary>
        /// Gets the Layout information.
        /// </summary>
        public Layouts.FieldLayout Layout { get; private set; }

        /// <summary>
        /// Gets the layout ID
        /// </summary>
        public int Id
        {
            get { return this.Layout.Id; }
        }
    }
}
