/*
 * Stores the RX-to-TX frequency offset in the application's user settings rather than in a record.
 * For that reason every OffSetField instance reads and writes the same value. The setter raises a
 * change only when the value differs. Copy writes the value into a "field" element, and paste
 * reads it back, reporting whether the value changed.
 */
using System.Xml.Linq;
using Pritatro.CommonCPS.RadioManagement.Global.Properties;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Settings = Pritatro.CommonCPS.RadioManagement.Global.Properties.Settings;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class OffSetField : FieldBase
    {
        public OffSetField() : base(null)
        {
        }

        public string Text
        {
            get
            {
                return Settings.Default.PCRConventionalPersonalityOffset;
            }

            set
            {
                // An identical value is ignored, so no property change fires for no-op writes.
                if (value != Settings.Default.PCRConventionalPersonalityOffset)
                {
                    Settings.Default.PCRConventionalPersonalityOffset = value;
                    this.RaisePropertyChanged("Text");
                }
            }
        }

        public override string ToString()
        {
            // Reading settings can throw; ToString then returns an empty string instead of passing
            // the exception on.
            try
            {
                return this.Text;
            }
            catch
            {
                return string.Empty;
            }
        }

        protected override XElement ToCopyOverride()
        {
            return new XElement("field",
                new XAttribute("name", this.Name),
                this.Text);
        }

        public override string ValueForCompare
        {
            get
            {
                return this.Text;
            }
        }

        /// <summary>
        /// NotEqualPasted signals that the pasted value changed the setting; Pasted means it
        /// already matched.
        /// </summary>
        protected override PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext)
        {
            string newValue = xmlElement.Value;
            if (this.Text != newValue)
            {
                this.Text = newValue;
                return PasteResult.NotEqualPasted;
            }
            else 
                return PasteResult.Pasted;
        }
    }
}
