using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste
{
    /// <summary>
    /// Paste of one clipboard set element (Clipboard) into a set (Set) of a category. Pasting
    /// does not add or remove sets itself: it queues the embedded sets to paste, the sets to add
    /// and the sets to remove, which the paste command carries out afterwards, and records the
    /// values of fields a new set will get.
    /// </summary>
    public class PasteSetContext
    {
        private readonly List<FieldInNewSetContext> fieldsInNewSet = new List<FieldInNewSetContext>();

        public SetCategory SetCategory { get; set; }

        public Set Set { get; set; }

        public XElement Clipboard { get; set; }

        public PasteContext PasteContext { get; set; }

        public List<PasteSetContext> EmbeddedSetsToPaste { get; } = new List<PasteSetContext>();

        public List<(SetCategory, XElement)> SetsToAdd { get; } = new List<(SetCategory, XElement)>();

        public List<(SetCategory, List<Set>)> SetsToRemove { get; } = new List<(SetCategory, List<Set>)>();

        public FieldInNewSetContext GetFieldInNewSetContext(string fieldName)
        {
            return fieldsInNewSet.FirstOrDefault(field => string.Equals(field.FieldName, fieldName, StringComparison.Ordinal));
        }

        public void AddFieldInNewSetContext(FieldInNewSetContext field)
        {
            fieldsInNewSet.Add(field);
        }
    }
}
