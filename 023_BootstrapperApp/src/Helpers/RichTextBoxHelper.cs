/*
 * Attached property that feeds a bound RTF string into a RichTextBox, so each change to the string
 * rebuilds the box's content from it.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Documents;
using System.Text;

namespace BootstrapperApp.Helpers
{
    public class RichTextBoxHelper : DependencyObject
    {
        /// <summary>
        /// Only the string-to-document direction is handled here.
        /// </summary>
        public static readonly DependencyProperty DocumentContentProperty =
            DependencyProperty.RegisterAttached("DocumentContent", typeof(string), typeof(RichTextBoxHelper),
                new FrameworkPropertyMetadata
                {
                    BindsTwoWayByDefault = true,
                    PropertyChangedCallback = (obj, e) =>
                    {
                        // The cast throws for any other element type, so attach this only to a
                        // RichTextBox.
                        var richTextBox = (RichTextBox)obj;
                        if (richTextBox == null) return;

                        var rtfContent = GetDocumentContent(richTextBox);

                        var document = new FlowDocument();
                        var range = new TextRange(document.ContentStart, document.ContentEnd);

                        // Null or empty text clears the box by giving it a fresh empty document.
                        if (string.IsNullOrEmpty(rtfContent))
                        {
                            richTextBox.Document = document;
                            return;
                        }

                        // TextRange.Load reads a stream, so the string is wrapped in UTF-8 bytes.
                        using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(rtfContent)))
                        {
                            stream.Position = 0;
                            // Selecting everything first makes the load replace the whole existing
                            // content rather than insert at the caret.
                            richTextBox.SelectAll();
                            range = ((TextRange)richTextBox.Selection);
                            range.Load(stream, DataFormats.Rtf);
                        }
                    }
                });

        public static string GetDocumentContent(DependencyObject obj)
        {
            return (string)obj.GetValue(DocumentContentProperty);
        }

        public static void SetDocumentContent(DependencyObject obj, string value)
        {
            obj.SetValue(DocumentContentProperty, value);
        }
    }
}
