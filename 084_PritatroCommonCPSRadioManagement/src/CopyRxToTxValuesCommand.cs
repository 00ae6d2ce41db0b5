/*
 * Copies a channel's receive settings onto its transmit side. Execute marks the document as
 * modified. It then computes TX frequency as RX frequency plus the offset held by the OffSetField,
 * with the offset capped so TX stays within its range maximum. Next it copies eight signalling and
 * squelch values from each RX field's node to the matching TX node. Finally it raises a single
 * field-value change.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System.Globalization;
    using System.Resources;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;

    internal class CopyRxToTxValuesCommand : CommandField
    {
        public override void Execute(object parameter)
        {
            Set itemSet = this.Parent as Set;
            if (itemSet != null)
            {
                itemSet.BLRecord.Document.SetModifyFlag();

                // An empty offset leaves this at 0, so TX is set equal to RX.
                decimal offSet = 0;
                if (!string.IsNullOrEmpty((itemSet.Fields["OffSet"] as OffSetField).Text))
                {
                    // The text is parsed with the current culture, the same culture used when a
                    // clamped offset is written back below, so the round trip stays consistent;
                    // text that is not a number in that culture makes Parse throw.
                    offSet = decimal.Parse((itemSet.Fields["OffSet"] as OffSetField).Text, CultureInfo.CurrentCulture);
                    // The cap is the headroom between RX and TX's maximum. For example, with a TX
                    // max of 470, RX of 460 and offset 15, max is 10, so the offset becomes 10 and
                    // the offset text is rewritten to "10".
                    decimal max = (itemSet.Fields["CP_TXFREQ"] as RangeField).Max - (itemSet.Fields["CP_RXFREQ"] as RangeField).Value;
                    if (offSet > max)
                    {
                        offSet = max;
                        (itemSet.Fields["OffSet"] as OffSetField).Text = offSet.ToString(CultureInfo.CurrentCulture);
                    }
                }

                (itemSet.Fields["CP_TXFREQ"] as RangeField).Value = (itemSet.Fields["CP_RXFREQ"] as RangeField).Value + offSet;

                // Each call copies from the second (RX) field into the first (TX) field.
                CopyListField(itemSet.Fields["CP_TXSQCHTY"], itemSet.Fields["CP_XSQCHTY"]);
                CopyListField(itemSet.Fields["CP_TXDPLCDINDEX"], itemSet.Fields["CP_RXDPLCDINDEX"]);
                CopyListField(itemSet.Fields["CP_TXTDPLCD"], itemSet.Fields["CP_RXDPLCD"]);
                CopyListField(itemSet.Fields["CP_TXDPLINV"], itemSet.Fields["CP_RXDPLINV"]);
                CopyListField(itemSet.Fields["CP_TXTTPLFREQ"], itemSet.Fields["CP_RXTPLFREQ"]);
                CopyListField(itemSet.Fields["CP_TXTPLCODE"], itemSet.Fields["CP_RXTPLCODE"]);

                CopyListField(itemSet.Fields["CP_TXSIGSYSIT"], itemSet.Fields["CP_RXSIGSYSIT"]);
                CopyListField(itemSet.Fields["CP_TXTPLFREQINDEX"], itemSet.Fields["CP_RXTPLFREQINDEX"]);

                // One notification is raised after all the copies, not one per field.
                this.OnFieldValueChanged(true);
            }
        }

        /// <summary>
        /// The value is copied at node level through IField, so any list field type works whatever
        /// its display form. Both fields must be backed by an IField node.
        /// </summary>
        private static void CopyListField(FieldBase target, FieldBase source)
        {
            IField targetNode = target.Node as IField;
            IField sourceNode = source.Node as IField;
            targetNode.SetFieldValue(sourceNode.GetFieldValue());
        }
    }
}
