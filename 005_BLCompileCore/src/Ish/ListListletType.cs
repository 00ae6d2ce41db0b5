/**
**  FILENAME        :   ListListletType.cs
**
**   Description:
**    Provides the generic listlet type
**/

namespace BL.Compile.Core.Ish
{
    using System;

    /// <summary>
    /// This type is used to declare the IshTypes listlets.
    /// </summary>
    public class ListListletType : IshType
    {
        private ListHeaderType headerType;

        /// <summary>
        /// Initializes a new instance of the ListListletType class.
        /// </summary>
        /// <param name="name">The name of the ListletType.</param>
        /// <param name="value">The Value of the ListletType.</param>
        public ListListletType(string name, int value)
           : base(name, value, false)
        {
            // The header type stays null until assigned through the internal setter.
            this.headerType = null;
        }

        /// <summary>
        /// Gets or sets the IshType of the header.
        /// </summary>
        /// <exception cref="ArgumentNullException">If attempting to set to null.</exception>
        /// <exception cref="ArgumentException">If attempting to set to the value of the listlet.</exception>
        public ListHeaderType HeaderType
        {
            get { return this.headerType; }
            internal set
            {
                // A header type is required once assigned, and it must carry a different Value
                // from the listlet itself, so the two never share a type value.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                if (value.Value == this.Value)
                {
                    throw new ArgumentException("value");
                }

                this.headerType = value;
            }
        }
    }
}
