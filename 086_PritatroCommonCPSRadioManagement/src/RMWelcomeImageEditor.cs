/*
 * An editor that lets the user pick a bitmap file, or clear it, as the WelcomeImage property of
 * whatever object is the data context. That property is reached by reflection, so the context only
 * needs a property with that name. The folder of the last picked file is saved to user settings
 * and used as the next starting folder. When the data context changes, the editor subscribes to
 * the context's property changes and shows a message box whenever ErrorMsg becomes non-empty.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMWelcomeImageEditor.xaml
    /// </summary>
    public partial class RMWelcomeImageEditor : Pritatro.CommonCPS.RadioManagement.Controls.RMSealedFieldEditor
    {
        public RMWelcomeImageEditor()
        {
            InitializeComponent();
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(RMWelcomeImageEditor_DataContextChanged);
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Filter = "bmp|*.bmp";
            ofd.FilterIndex = 1;

            // If not exist, start with the installation folder.
            if (string.IsNullOrWhiteSpace(Pritatro.CommonCPS.RadioManagement.Global.UserConfig.Settings.SelectedPCRWelcomeBitmapLocation))
            {
                // With no saved folder, the dialog starts in the folder from the default settings,
                // taken relative to the entry assembly's folder.
                ofd.InitialDirectory = System.IO.Path.Combine(EntryPath, Global.Properties.Settings.Default.PCRWelcomeBitmapLocation);
            }
            else if (System.IO.Directory.Exists(Pritatro.CommonCPS.RadioManagement.Global.UserConfig.Settings.SelectedPCRWelcomeBitmapLocation))
            {
                ofd.InitialDirectory = Pritatro.CommonCPS.RadioManagement.Global.UserConfig.Settings.SelectedPCRWelcomeBitmapLocation;
            }
            else
            {
                // A saved folder that no longer exists falls back to the same default as an empty
                // one.
                ofd.InitialDirectory = System.IO.Path.Combine(EntryPath, Global.Properties.Settings.Default.PCRWelcomeBitmapLocation);
            }

            bool b = (bool)ofd.ShowDialog();
            if (b == true)
            {
                Uri uri = new Uri(ofd.FileName);
                BitmapImage bitmapImage = new BitmapImage(uri);

                // GetProperty returns null when the context type has no WelcomeImage property.
                PropertyInfo p = this.DataContext.GetType().GetProperty("WelcomeImage");
                p.SetValue(this.DataContext, bitmapImage);

                // Save the path to user config.
                string fileName = System.IO.Path.GetDirectoryName(ofd.FileName);
                if (!string.IsNullOrEmpty(fileName))
                {
                    Pritatro.CommonCPS.RadioManagement.Global.UserConfig.Settings.SelectedPCRWelcomeBitmapLocation = fileName;
                    Pritatro.CommonCPS.RadioManagement.Global.UserConfig.Settings.Save();
                }
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            PropertyInfo p = this.DataContext.GetType().GetProperty("WelcomeImage");
            // Clears the image by setting the WelcomeImage property to null through reflection.
            p.SetValue(this.DataContext, null);
        }

        public void RMWelcomeImageEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null)
                return;

            var fieldsBase = e.NewValue as FieldBase;
            // Removing the handler before adding it keeps a context that is assigned again from
            // getting two handlers, which would show each error twice.
            fieldsBase.PropertyChanged -= field_PropertyChanged;
            fieldsBase.PropertyChanged += new PropertyChangedEventHandler(field_PropertyChanged);
        }

        /// <summary>
        /// Static because it reads everything from the sender. Empty or null error text shows
        /// nothing.
        /// </summary>
        private static void field_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "ErrorMsg")
            {
                PropertyInfo p = sender.GetType().GetProperty("ErrorMsg");
                object value = p.GetValue(sender);
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    MessageBox.Show(value.ToString(),"Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private string EntryPath
        {
            get
            {
                // GetEntryAssembly can return null, for example in a process started from
                // unmanaged code. An empty path here makes Path.Combine return the default folder
                // setting unchanged.
                if (System.Reflection.Assembly.GetEntryAssembly() == null)
                    return string.Empty;
                else
                    return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            }
        }
    }
}
