/*
 * Checks a document in edit mode after unpack and fails the unpack when invalid values sit in
 * non-editable radio fields. It takes the document's invalid nodes, skips those whose name is in
 * the product line's editable field list, and counts the rest whose full path lies under index 0
 * of one of three radio sets. If any are counted, it builds a message listing each such node, with
 * its value when it is a field, sends it to the fixup service log, writes it to the exception
 * logger, and throws a LegacyCommonException with the decoder error code.
 */
using BL.Compile.Core.Ish;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BL.Compile.Definitions.RFHandler;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Metadata.Service;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.ErrCodeMap;
using BL.Compile.Metadata;
using BL.Utility;

namespace BL.Compile.Service.Fixup
{
    /// <summary>
    /// This class should be instantiated and called only by UnpackService. Please do not 
    /// instantiate or invoke it outside, especially from ManualCB.
    /// </summary>
    internal class UnpackInternalFixup
    {
        /// <summary>
        /// Path fragments matched against node full names, one per radio set.
        /// </summary>
        static readonly string[] RadioSets;

        internal static UnpackInternalFixup Instance { get; }

        static UnpackInternalFixup()
        {
            RadioSets = new string[] {
                GetSetParrtern("Radios"),
                GetSetParrtern("VirtualRadioModel"),
                GetSetParrtern("VirtualRadioOptions"),
            };
            Instance = new UnpackInternalFixup();
        }

        private UnpackInternalFixup()
        {
        }

        internal void ExecuteInEditMode(IBLDocument doc, IFixupService msgSender)
        {
            ValidateRadioSpecificFields(doc, msgSender);
        }

        private void ValidateRadioSpecificFields(IBLDocument doc, IFixupService msgSender)
        {
            // A null document or an empty invalid node list ends the check with nothing logged or
            // thrown.
            var invalidNodeList = doc?.GetInvalidNodeList();
            if (invalidNodeList == null || !invalidNodeList.Any())
            {
                return;
            }

            List<string> editableFieldList = IRFHandlerServiceFactory.Instance.GetRFHandlerService(
                doc.ProductLine).GetCompileManager().GetEditableFieldList(doc.ProductLine);

            StringBuilder builder = new StringBuilder();
            int invalidFieldCount = 0;
            foreach (INode invalidNode in invalidNodeList)
            {
                // The exemption matches on the node's short Name, so an editable name exempts that
                // node under any set.
                if (!editableFieldList.Contains(invalidNode.Name))
                {
                    foreach (string setName in RadioSets)
                    {
                        // The match is a substring check, so "/Radios[0]/" matches nodes under the
                        // first Radios record but not "/Radios[1]/".
                        if (invalidNode.FullName.Contains(setName))
                        {
                            IField field = invalidNode as IField;
                            if (field == null)
                            {
                                builder.AppendLine(invalidNode.FullName);
                            }
                            else
                            {
                                builder.AppendLine(FormattableString.Invariant($"{invalidNode.FullName} (Value: {field.GetFieldValue().ToString()})"));
                            }
                            invalidFieldCount++;
                            // Stopping at the first matching set counts each node once even if
                            // several patterns match.
                            break;
                        }
                    }
                }
            }

            if (invalidFieldCount > 0)
            {
                // The header goes in front only now, once the final count is known, for example
                // "ValidateRadioSpecificFields: 2 non-editable fields are invalid:".
                builder.Insert(0, FormattableString.Invariant($"{nameof(ValidateRadioSpecificFields)}: {invalidFieldCount} non-editable fields are invalid:\r\n"));
                string message = builder.ToString();
                msgSender.Log(message);
                BlLogManager.GetLogger("Exception_Logger").Error(message);
                // Logging to both targets happens first, so the message is recorded even though
                // this throw stops the unpack.
                throw new LegacyCommonException(
                    CommonErrorCodeMap.CpsDecoderCode,
                    message);
            }
        }

        private static string GetSetParrtern(string setName)
        {
            // For example, "Radios" gives "/Radios[0]/".
            return $"/{setName}[0]/";
        }
    }
}
