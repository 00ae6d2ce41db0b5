/*
 * Implements IClipboard on WPF's static Clipboard class, checking ContainsText before any read.
 */
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    /// <summary>
    /// The system clipboard.
    /// </summary>
    internal class DefaultClipboard : IClipboard
    {
        public void CopyText(string text)
        {
            Clipboard.SetText(text);
        }

        public string PeekText()
        {
            return Clipboard.ContainsText() ? Clipboard.GetText() : null;
        }
    }
}
