/*
 * Records an XML child node whose name was not expected while pasting into a set. Model is the
 * containing set, and ToString formats the node name into the RMC_Cannot_paste_invlid_xml resource
 * text.
 */
using MR = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing.FailTypes
{
    public class InvalidXmlNodeName : IFailType
    {
        private readonly Set _containingSet;

        public InvalidXmlNodeName(Set containingSet, string unexpectedXmlNodeName)
        {
            _containingSet = containingSet;
            // The node name also takes part in PasteStatusCollection's duplicate check.
            InvalidValue = unexpectedXmlNodeName;
        }

        public UIModelBase Model
        {
            get { return _containingSet; }
        }

        public string InvalidValue { get; set; }

        public override string ToString()
        {
            var message = string.Format(MR.RMC_Cannot_paste_invlid_xml, InvalidValue);
            return message;
        }
    }
}
