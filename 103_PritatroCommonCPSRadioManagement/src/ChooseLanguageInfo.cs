/*
 * Describes one language entry for a selection list; only the selection flag is a WPF dependency
 * property, so bound controls see its changes.
 */
using System;
using System.Windows;


namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ChooseLanguageInfo : DependencyObject
    {
        /// <summary>
        /// For UI, Slection for the chooselanguage need it
        /// </summary>
        public bool Selected
        {
            get { return (bool)GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        /// <summary>
        /// These plain properties raise no change notification, so bindings miss later edits.
        /// </summary>
        public Guid Uuid { get; set; }
        public string Name { get; set; }
        public int Size { get; set; }
        public string Locale { get; set; }
        public string Version { get; set; }
        public byte[] TimeStamp { get; set; }


        /// <summary>
        /// No default is given, so WPF uses false, and the getter's bool cast never meets null.
        /// </summary>
        public static readonly DependencyProperty SelectedProperty =
           DependencyProperty.Register("Selected", typeof(bool), typeof(ChooseLanguageInfo), new PropertyMetadata());
    }
}
