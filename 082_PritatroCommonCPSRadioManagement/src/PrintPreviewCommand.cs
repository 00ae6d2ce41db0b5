/*
 * Opens a print preview of radio data by building a PrintViewContext and passing it to
 * Interaction.NotifyPrintViewPreview. The parameters are ignored and no selected items are set, so
 * the context carries only display rules.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Converters;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class PrintPreviewCommand : CommandBase
    {
        public PrintPreviewCommand() : base(null, null)
        {
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            Dictionary<string, KeyValuePair<IValueConverter, Type>> fieldNeedSpecialConverter = new Dictionary<string, KeyValuePair<IValueConverter, Type>>();
            fieldNeedSpecialConverter.Add("UIChangeIndicator", new KeyValuePair<IValueConverter, Type>(new ChangeIndivatorConverter(), typeof(string)));
            // RadioId and CAI share PrintPreviewIDToNAConverter, and every converter here declares
            // string as its target type.
            fieldNeedSpecialConverter.Add("RadioId", new KeyValuePair<IValueConverter, Type>(new PrintPreviewIDToNAConverter(), typeof(string)));
            fieldNeedSpecialConverter.Add("CAI", new KeyValuePair<IValueConverter, Type>(new PrintPreviewIDToNAConverter(), typeof(string)));

            List<string> fieldNeedCollapsed = new List<string>();
            // UserPIN is the only field listed for collapsing in the preview.
            fieldNeedCollapsed.Add("UserPIN");

            PrintViewContext context = new PrintViewContext();
            context.FieldNeedSpecialConverter = fieldNeedSpecialConverter;
            context.FieldNeedCollapsed = fieldNeedCollapsed;
            Interaction.NotifyPrintViewPreview(context);
            return null;
        }
    }
}
