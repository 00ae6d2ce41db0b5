/*
 * Holds the inputs for a print view: the data items to print, a per-field table of value
 * converters each paired with a target type, and a list of field names to collapse. The setters
 * only store references and raise no change notifications, so replacing a list after a view has
 * read it goes unannounced.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Data;

    public class PrintViewContext : ContextBase
    {
        private List<UIModelBase> selectedDataItems;

        /// <summary>
        /// Each string key maps to a pair that keeps an IValueConverter together with a Type.
        /// </summary>
        private Dictionary<string, KeyValuePair<IValueConverter, Type>> fieldNeedSpecialConverter;

        /// <summary>
        /// Only the reference is held; adding or removing names later changes what readers of this
        /// list see without any notification.
        /// </summary>
        private List<string> fieldNeedCollapsed;

        #region Properties

        public List<UIModelBase> SelectedDataItems
        {
            get
            {
                return selectedDataItems;
            }
            set
            {
                if (value != selectedDataItems)
                {
                    selectedDataItems = value;
                }
            }
        }

        public Dictionary<string, KeyValuePair<IValueConverter, Type>> FieldNeedSpecialConverter
        {
            get
            {
                return fieldNeedSpecialConverter;
            }
            set
            {
                if (value != fieldNeedSpecialConverter)
                {
                    fieldNeedSpecialConverter = value;
                }
            }
        }

        public List<string> FieldNeedCollapsed
        {
            get
            {
                return fieldNeedCollapsed;
            }
            set
            {
                if (value != fieldNeedCollapsed)
                {
                    fieldNeedCollapsed = value;
                }
            }
        } 
        #endregion
    }
}
