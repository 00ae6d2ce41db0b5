namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    /// <summary>
    /// The text clipboard that sets are copied to and pasted from.
    /// </summary>
    internal interface IClipboard
    {
        void CopyText(string text);

        /// <summary>
        /// The clipboard's text, left on the clipboard; null when it holds no text.
        /// </summary>
        string PeekText();
    }
}
