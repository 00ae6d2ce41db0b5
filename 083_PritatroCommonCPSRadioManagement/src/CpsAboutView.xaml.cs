using System;
using System.Globalization;
using System.Windows.Controls;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Common
{

    /// <summary>
    /// Interaction logic for CpsAboutView.xaml
    /// </summary>
    public partial class CpsAboutView : UserControl
    {
        private readonly string _productVersion = "";
        private readonly string _productLicensedToCompany = Pritatro.CommonCPS.ResourceRepository.Resources.Unregistered;
        private readonly string _productLicensedToPerson = Pritatro.CommonCPS.ResourceRepository.Resources.Unregistered;
        private const string CopyRightEndYear = "2025";


        public CpsAboutView()
        {
            InitializeComponent();

            try
            {
                // GetEntryAssembly can return null in some hosts; the resulting exception is
                // swallowed and the version stays empty.
                System.Reflection.Assembly assy = System.Reflection.Assembly.GetEntryAssembly();
               
                _productVersion = assy.GetName().Version.ToString();
            }
            catch
            {
                // do nothing
            }
            Version.Content = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Version + " " + _productVersion;
            CopyRight.Content = string.Format(CultureInfo.CurrentCulture,
                Pritatro.CommonCPS.ResourceRepository.Resources.Copyright_2008_XXXX_Pritatro_Solutions_Incorporated, CopyRightEndYear);
            
            try
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    // The 64-bit registry view is opened explicitly so that a 32-bit process reads
                    // the native CurrentVersion key rather than the redirected WOW6432Node copy.
                    using (var key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                    {
                        // Each ?. yields null when a key or value is missing, so a missing entry
                        // sets the field to null instead of keeping Unregistered.
                        _productLicensedToPerson = key.OpenSubKey(@"SOFTWARE")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows NT")?.OpenSubKey("CurrentVersion")?.GetValue("RegisteredOwner")?.ToString();
                        _productLicensedToCompany = key.OpenSubKey(@"SOFTWARE")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows NT")?.OpenSubKey("CurrentVersion")?.GetValue("RegisteredOrganization")?.ToString();
                    }
                }
                else
                {
                    _productLicensedToPerson = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows NT")?.OpenSubKey("CurrentVersion")?.GetValue("RegisteredOwner")?.ToString();
                    _productLicensedToCompany = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE")?.OpenSubKey("Microsoft")?.OpenSubKey("Windows NT")?.OpenSubKey("CurrentVersion")?.GetValue("RegisteredOrganization")?.ToString();
                }
            }
            catch(Exception ex)
            {
                // The error is only written to the console, and the fields keep whatever values
                // they held before the failure.
                Console.WriteLine("Get License InfoError" + ex?.ToString());
            }

            if (_productLicensedToPerson != null)
            {
                // A single underscore in WPF Label content marks an access key, so doubling it
                // displays a literal underscore. A null value leaves the label's markup content in
                // place.
                licensed_to_Per.Content = _productLicensedToPerson.Replace("_", "__");
            }

            if (_productLicensedToCompany != null)
            {
                licensed_to_Company.Content = _productLicensedToCompany.Replace("_", "__");
            }
        }

    }
}
