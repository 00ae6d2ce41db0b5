namespace Pritatro.Common.CustomException
{
    using System;

    /// <summary>
    /// Attribute to classify errors
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ErrorCodeAttributes : Attribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ErrorCodeAttributes()
        {
            // A field marked with the bare attribute counts as not retriable.
            this.Retriable = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="retriable"></param>
        public ErrorCodeAttributes(bool retriable)
        {
            // Retriable is also publicly settable, so a named argument can override this value.
            this.Retriable = retriable;
        }

        /// <summary>
        /// Property for retrying error
        /// </summary>
        public bool Retriable { get; set; }
    }
}
