/*
 * Holds Wi-Fi settings for binding: region, language, time zone, network name, password and two
 * forms of encryption, each raising a change notification only when its value differs.
 */
using System.Diagnostics.CodeAnalysis;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class WiFi : UIModelBase
    {
        string _timeZone;
        string _countryCode;
        string _language;
        string _ssid;
        string _password;
        WiFiEncryptionMode _encryption;
        /// <summary>
        /// Starts as the description text of WiFiEncryptionMode.None, while the Encryption enum
        /// field starts at the enum's default value; this class does not keep the two in step.
        /// </summary>
        private string _mkzEncryption = WiFiEncryptionModeUtility.GetEnumDescription(WiFiEncryptionMode.None);

        public string CountryCode
        {
            get { return _countryCode; }
            // The != operator on strings compares ordinally, so a change in letter case alone
            // counts as a change.
            set { if (_countryCode != value) { _countryCode = value; RaisePropertyChanged("CountryCode"); } }
        }

        public string Language
        {
            get { return _language; }
            set { if (_language != value) { _language = value; RaisePropertyChanged("Language"); } }
        }

        public string TimeZone
        {
            get { return _timeZone; }
            set { if (_timeZone != value) { _timeZone = value; RaisePropertyChanged("TimeZone"); } }
        }

        public string SSID
        {
            get { return _ssid; }
            set
            {
                if (value != _ssid)
                {
                    _ssid = value;
                    RaisePropertyChanged("SSID");
                }
            }
        }

        public WiFiEncryptionMode Encryption
        {
            get { return _encryption; }
            set
            {
                if (_encryption != value)
                {
                    _encryption = value;
                    RaisePropertyChanged("Encryption");
                }
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if (value != _password)
                {
                    _password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        public string MkzEncryption
        {
            get
            {
                return _mkzEncryption;
            }
            set
            {
                if (value != _mkzEncryption)
                {
                    _mkzEncryption = value;

                    // Choosing an open mode clears the password through the Password property, so
                    // a Password notification fires, unless the password was already an empty
                    // string, before the MkzEncryption one.
                    if (WiFiEncryptionModeUtility.IsWiFiEncryptionModeDescriptionOpen(_mkzEncryption))
                    {
                        this.Password = string.Empty;
                    }

                    RaisePropertyChanged("MkzEncryption");
                }
            }
        }
    }
}
