/*
 * Renders the editor's label text as inline content, with each <a>…</a> span shown as an
 * underlined hyperlink and the rest as plain text. Clicking any link raises the bubbling
 * RelocateHelpWindowRequested event for the FieldBase in DataContext, so an ancestor can move its
 * help window to that field.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMLabelFieldEditor.xaml
    /// </summary>
    public partial class RMLabelFieldEditor : RMFieldEditor
    {
        /// <summary>
        /// Bubbling lets one handler on an ancestor serve every label editor beneath it.
        /// </summary>
        public static readonly RoutedEvent RelocateHelpWindowRequestedEvent = EventManager.RegisterRoutedEvent("RelocateHelpWindowRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RMLabelFieldEditor));

        public event RoutedEventHandler RelocateHelpWindowRequested
        {
            add
            {
                AddHandler(RelocateHelpWindowRequestedEvent, value);
            }
            remove
            {
                RemoveHandler(RelocateHelpWindowRequestedEvent, value);
            }
        }

        /// <summary>
        /// Does nothing when DataContext is not a FieldBase. The field's Parent must be a Set,
        /// because its SetType is read straight through the cast.
        /// </summary>
        protected void RaiseClickFieldHyperlink()
        {
            FieldBase rmField = this.DataContext as FieldBase;

            if (null == rmField)
            {
                return;
            }

            string fieldName = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", (rmField.Parent as Set).SetType, rmField.Name);

            // The second argument becomes the event's Source, so handlers read the "SetType/Name"
            // text from e.Source, not the clicked link's text.
            this.RaiseEvent(new RoutedEventArgs(RelocateHelpWindowRequestedEvent, fieldName));
        }

        public RMLabelFieldEditor()
        {
            this.InitializeComponent();

            base.SetDefaultBindings();
        }
        public override void LabelChanged(RMFieldEditor labelFieldEditor)
        {
            #region <a>.....</a>

            TextBlock infoText = new TextBlock();
            string initText = labelFieldEditor.Label;

            string startTag = "<a>", endTag = "</a>";
            // offset is 3 and markupEndOffset is 4, the lengths of the two tags.
            int offset = startTag.Length, markupEndOffset = endTag.Length;

            // Each pass expects a later </a> after the <a>. Example: "ab<a>cd</a>e" adds "ab",
            // then a link "cd" (start 2+3=5, length 7-2-3=2), then keeps "e" from index 7+4=11,
            // which the line after the loop appends.
            while (initText.Contains(startTag))
            {
                String init = initText.Substring(0, initText.IndexOf(startTag, StringComparison.CurrentCulture));
                infoText.Inlines.Add(init);

                string hyper = initText.Substring(initText.IndexOf(startTag, StringComparison.CurrentCulture) + offset, initText.IndexOf(endTag, StringComparison.CurrentCulture) - initText.IndexOf(startTag, StringComparison.CurrentCulture) - offset);

                Hyperlink hyperLink = new Hyperlink(new Run(hyper));

                hyperLink.TextDecorations = new TextDecorationCollection();
                TextDecoration textDecoration = new TextDecoration();
                textDecoration.Location = TextDecorationLocation.Underline;
                hyperLink.TextDecorations.Add(textDecoration);

                infoText.Inlines.Add(hyperLink);
                initText = initText.Substring(initText.IndexOf(endTag, StringComparison.CurrentCulture) + markupEndOffset);

                hyperLink.Click += new RoutedEventHandler(hyperlink_Click);

            }
            infoText.Inlines.Add(initText);

            #endregion <a>.....</a>

            // Each call appends another TextBlock to LabelPanel.
            LabelPanel.Children.Add(infoText);
        }

        private void hyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.RaiseClickFieldHyperlink();
        }

    }
}
