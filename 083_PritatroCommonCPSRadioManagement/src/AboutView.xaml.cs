using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Diagnostics;
using System.Windows.Resources;
using Microsoft.Win32;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Reflection;
using System.Net.NetworkInformation;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : UserControl
    {
        public AboutView()
        {
            InitializeComponent();
            try
            {
                // GetEntryAssembly can return null when the process was started from unmanaged
                // code, and ProductVersion can be null; either case throws into the empty catch
                // and leaves productVersion as it was (initially empty), so the labels show the
                // prefix followed by a space.
                productVersion = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location).ProductVersion.ToString();
            }
            catch
            {
                //do nothig
            }
            
            Version.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Version + " " + productVersion;
            Version_1_RCPS.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Version + " " + productVersion;
            Version_1_RCCC.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Version + " " + productVersion;
            CopyRight.Content = string.Format(CultureInfo.CurrentCulture,
                                              Pritatro.CommonCPS.ResourceRepository.Resources.Copyright_2008_XXXX_Pritatro_Solutions_Incorporated,
                                              AboutView.CopyRightEndYear);
            CopyRight_1.Content = string.Format(CultureInfo.CurrentCulture,
                                              Pritatro.CommonCPS.ResourceRepository.Resources.Copyright_RadioCentral,
                                              AboutView.CopyRightEndYear);
            try
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    // On a 64-bit OS the 64-bit view is opened explicitly, so a 32-bit process
                    // reads the native CurrentVersion key instead of the redirected WOW6432Node
                    // copy; the using block releases the base key.
                    using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                    {
                        // Each null-conditional step yields null when a subkey or value is
                        // missing, which overwrites the Unregistered default with null.
                        productLicensedToPerson = baseKey.OpenSubKey("SOFTWARE")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows NT")?.OpenSubKey("CurrentVersion")?.GetValue("RegisteredOwner")?.ToString();
                        productLicensedToCompany = baseKey.OpenSubKey("SOFTWARE")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows NT")?.OpenSubKey("CurrentVersion")?.GetValue("RegisteredOrganization")?.ToString();
                    }
                }
                else
                {
                    productLicensedToPerson = Registry.LocalMachine.OpenSubKey("SOFTWARE")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows NT")?.OpenSubKey("CurrentVersion")?.GetValue("RegisteredOwner")?.ToString();
                    productLicensedToCompany = Registry.LocalMachine.OpenSubKey("SOFTWARE")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows NT")?.OpenSubKey("CurrentVersion")?.GetValue("RegisteredOrganization")?.ToString();
                }
            }
            catch (Exception ex)
            {
                // Handle the exception (e.g., log it, display a message, etc.).
                Console.WriteLine($"Get License InfoError{ex}");
            }
            // A null value leaves both labels with whatever content the markup gives them.
            if (productLicensedToPerson !=null)
            {
                // WPF labels treat an underscore as an access-key marker, so doubling it shows it
                // literally: "A_B" becomes "A__B" and displays as A_B.
                licensed_to_Per.Content = productLicensedToPerson.Replace("_","__");
                licensed_to_Per_1.Content = productLicensedToPerson.Replace("_","__");
            }
            if (productLicensedToCompany != null)
            {
                licensed_to_Company.Content = productLicensedToCompany.Replace("_", "__");
                licensed_to_Company_1.Content = productLicensedToCompany.Replace("_", "__");
            }


        }

        const string CopyRightEndYear = "2025";
        private static string productVersion = "";
        private static string productLicensedToCompany = Pritatro.CommonCPS.ResourceRepository.Resources.Unregistered;
        private static string productLicensedToPerson = Pritatro.CommonCPS.ResourceRepository.Resources.Unregistered;
    }

    [Export]
    public class AboutViewModel : PopoupViewModelBase
    {
        [ImportingConstructor]
        public AboutViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler)
            : base(eventAggregator, commandHandler)
        {

        }
    }

}
