/*
 * Event data about a text-to-speech phrase for a field: the phrase, any error, the field's
 * internal value and full path, and flags for package creation and for adding or deleting.
 */
using System;

namespace BL.Utility
{
    public class TtsVaAppEventArgs : EventArgs
    {
        public string TtsPhrase { get; set; }

        public string TtsError { get; set; }

        public string FieldInternalValue { get; set; }

        public string FieldFullPath { get; set; }

        public bool TtsPackageCreated { get; set; }

        public bool IsAddingPhrase { get; set; }

        public bool IsDeletingPhrase { get; set; }

        public TtsVaAppEventArgs()
        {
            // Sets the same value a bool gets by default.
            this.TtsPackageCreated = false;
        }
    }
}
