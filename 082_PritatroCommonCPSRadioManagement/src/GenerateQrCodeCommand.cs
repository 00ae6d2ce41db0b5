/*
 * Builds the text of a Wi-Fi setup QR code from a GenerateQRCodeContext and writes it back to that
 * context. CanExecute requires language, country code and time zone to be set. ExecuteCmd fills a
 * QrConfig from the context, with SelectedWiFi overriding the typed network fields, and then
 * serializes it. NullPropertiesConverter drops unset fields, and ComposeJSONData reshapes the
 * output into a "qr" array with one object per top-level setting.
 */
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Reflection;
using System.Web.Script.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class GenerateQrCodeCommand : CommandBase
    {
        private const string SecurityWPA_WPA2 = "WPA/WPA2 PSK";

        public override bool CanExecute(params object[] paras)
        {
            GenerateQRCodeContext context = paras[0] as GenerateQRCodeContext;
            return IsRadioSettingsSet(context);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            GenerateQRCodeContext context = paras[0] as GenerateQRCodeContext;
            context.QRCodeData = ComposeQRCodeData(context);
            context.QRCodeEnable = true;
            context.QRCodeForeground = Brushes.Black;
            return null;
        }

        /// <summary>
        /// SSID, password and encryption may be blank. The inserts in ComposeJSONData need the
        /// locale and timezone keys, and this check guarantees them when execution follows
        /// CanExecute.
        /// </summary>
        private bool IsRadioSettingsSet(GenerateQRCodeContext context)
        {
            return !string.IsNullOrEmpty(context.WiFi.Language) &&
                   !string.IsNullOrEmpty(context.WiFi.CountryCode) &&
                   !string.IsNullOrEmpty(context.WiFi.TimeZone);
        }

        /// <summary>
        /// Later steps overwrite earlier ones. The SelectedWiFi block runs last, so a selected
        /// network replaces the k, p and ssid taken from the typed fields, and any field left null
        /// is dropped from the JSON.
        /// </summary>
        private string ComposeQRCodeData(GenerateQRCodeContext context)
        {
            var qrConfig = new QrConfig
            {
                wifi = new QrWifiInformation()
            };

            if (!string.IsNullOrEmpty(context.WiFi.CountryCode))
            {
                // Keeps the last space-separated token, e.g. "United States US" gives "US"; a
                // value without spaces is kept whole.
                string[] result = context.WiFi.CountryCode.Split(' ');
                qrConfig.wifi.co = result.Last();
            }

            if (!string.IsNullOrEmpty(context.WiFi.Language))
            {
                // Keeps the text before the first comma, e.g. "en-US, English" gives "en-US".
                string[] result = context.WiFi.Language.Split(',');
                qrConfig.locale = result.First();
            }

            if (!string.IsNullOrEmpty(context.WiFi.TimeZone))
            {
                var timezone = context.WiFi.TimeZone;
                qrConfig.timezone = timezone;
            }

            // The typed SSID and password are read only when an encryption mode is set.
            if (!string.IsNullOrEmpty(context.WiFi.MkzEncryption))
            {
                var mkzEncryption = context.WiFi.MkzEncryption;
                qrConfig.wifi.k = mkzEncryption;
                if (!string.IsNullOrEmpty(context.WiFi.SSID))
                {
                    var ssid = context.WiFi.SSID;
                    qrConfig.wifi.ssid = ssid;
                }
                if (!string.IsNullOrEmpty(context.WiFi.Password))
                {
                    var password = context.WiFi.Password;
                    qrConfig.wifi.p = password;
                }
                else
                {
                    // An empty password becomes "" rather than null so that the p key is still
                    // written.
                    qrConfig.wifi.p = string.Empty;
                }
            }

            if (context.SelectedWiFi != null)
            {
                if (context.SelectedWiFi.Encryption == WiFiEncryptionMode.Wpa_Wpa2Psk)
                {
                    qrConfig.wifi.k = SecurityWPA_WPA2;
                }
                else
                {
                    qrConfig.wifi.k = context.SelectedWiFi.Encryption.ToString();
                }
                // Copied as-is; a null here overwrites the typed value, and the key is then
                // dropped.
                qrConfig.wifi.p = context.SelectedWiFi.Password;
                qrConfig.wifi.ssid = context.SelectedWiFi.SSID;
            }

            return ComposeJSONData(qrConfig);
        }

        /// <summary>
        /// Traced with properties serialized as wifi, locale, timezone:
        /// {"wifi":{...},"locale":"en-US","timezone":"UTC"} is first wrapped as
        /// {"qr":[{"wifi":{...},"locale":"en-US","timezone":"UTC"}]}. Both inserts at the first
        /// "}," split after the wifi object, giving {"wifi":{...}},{"locale":.... The last two
        /// inserts split before timezone. The result is
        /// {"qr":[{"wifi":{...}},{"locale":"en-US"},{"timezone":"UTC"}]}.
        /// </summary>
        private string ComposeJSONData(QrConfig data)
        {
            var serializer = new JavaScriptSerializer();
            serializer.RegisterConverters(new[] {new NullPropertiesConverter()});
            var json = "{\"qr\":["+ serializer.Serialize(data) +"]}";
            var json2 = json.Insert(json.IndexOf("},", System.StringComparison.Ordinal) + 2, "{");
            var json3 = json2.Insert(json2.IndexOf("},", System.StringComparison.Ordinal), "}");
            var json4 = json3.Insert(json3.IndexOf(",\"timezone\":", System.StringComparison.Ordinal)+1, "{");
            // These index-based inserts assume wifi is serialized first and that locale and
            // timezone are both present; a missing key or a "}," inside a wifi value shifts the
            // positions and breaks the JSON.
            return json4.Insert(json4.IndexOf(",{\"timezone\":", System.StringComparison.Ordinal), "}");
        }

        public class QrConfig
        {
            public QrWifiInformation wifi { get; set; }
            public string locale {get; set;}
            public string timezone { get; set; }
        }
        
        public class QrWifiInformation
        {
            public string ssid { get; set; }
            public string p { get; set; }
            public string k { get; set; }
            public string co { get; set; }
        }

        public class NullPropertiesConverter : JavaScriptConverter
        {
            public override object Deserialize(IDictionary<string, object> dictionary, System.Type type,
                JavaScriptSerializer serializer)
            {
                throw new System.NotSupportedException();
            }

            public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
            {
                var result = new Dictionary<string, object>();
                foreach (PropertyInfo prop in obj.GetType().GetProperties())
                {
                    var isScriptPropertY = prop.IsDefined(typeof(ScriptIgnoreAttribute), true);
                    object value = prop.GetValue(obj, BindingFlags.Public, null, null, null);
                    if (value != null && !isScriptPropertY)
                    {
                        result.Add(prop.Name, value);
                    }
                }
                return result;
            }
            public override IEnumerable<System.Type> SupportedTypes
            {
                get
                {
                    // Covers every type in this assembly, so QrConfig and its nested
                    // QrWifiInformation are both written through Serialize and lose their null
                    // properties.
                    return GetType().Assembly.GetTypes();
                }
            }
        }
    }
}
