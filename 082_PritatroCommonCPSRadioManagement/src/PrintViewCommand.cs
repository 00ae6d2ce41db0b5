/*
 * Prints radio-management items. It takes the selection passed in, or every item of the active
 * view when that selection is empty, and sends it with display rules to
 * Interaction.NotifyPrintView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Converters;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrintViewCommand : CommandBase
    {
        public PrintViewCommand() : base(null, null)
        {
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            // paras[0] must be a collection of UIModelBase items. An empty selection falls back to
            // the source collection of RuntimeInfo.ActiveDataContext, which is then expected to be
            // an ICollectionView.
            List<UIModelBase> selectedItems = ((paras[0] as ICollection).Cast<UIModelBase>()).ToList();
            if (selectedItems != null && !selectedItems.Any())
            {
                selectedItems = ((RuntimeInfo.ActiveDataContext as ICollectionView).SourceCollection.Cast<UIModelBase>()).ToList();
            }
            // Only UIChangeIndicator gets a converter here, unlike the preview command, which also
            // converts RadioId and CAI.
            Dictionary<string, KeyValuePair<IValueConverter, Type>> fieldNeedSpecialConverter 
                = new Dictionary<string, KeyValuePair<IValueConverter, Type>>()
                {
                    { "UIChangeIndicator", new KeyValuePair<IValueConverter, Type>(new ChangeIndivatorConverter(), typeof(string))}
                };
            // UserPIN is collapsed in the printed output, as in the preview.
            List<string> fieldNeedCollapsed = new List<string>()
            {
                "UserPIN"
            };
            PrintViewContext context = new PrintViewContext() { SelectedDataItems = selectedItems, FieldNeedSpecialConverter = fieldNeedSpecialConverter, FieldNeedCollapsed = fieldNeedCollapsed};
            Interaction.NotifyPrintView(context);
            return null;
        }
    }
}
