using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Data transfer class used to invoke re-evaluation of visibility in PCRC
    /// of all items in this field.
    /// </summary>
    public class FieldVisibilityChangedEventArgs : EventArgs
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the visible items in field.
        /// </summary>
        /// <value>
        /// The visible items.
        /// </value>
        public IEnumerable<string> VisibleItems { get; set; }

        #endregion
    }
}
