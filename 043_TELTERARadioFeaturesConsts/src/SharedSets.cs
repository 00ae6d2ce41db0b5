/*
 * Builds and caches the value-list dictionaries for int and decimal settings. It also declares the
 * key strings for the APN, SimpleTouch, white-list, Wi-Fi list and shared-set groups.
 * TELTERAConstsManager builds each dictionary once from the assembly given by AssemblyHelper and
 * keeps it in a static field, which later calls and other instances reuse. The *Set classes hold
 * only string constants whose values equal their names; the one exception is
 * TELTERAWhiteListSet.Position.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using TELTERA.RadioFeatures.Consts;
using BL.RFHooksInterfaces;
using BL.Constructor.Interface;



namespace TELTERA.RadioFeatures.Consts
{
    public class TELTERAConstsManager : ConstManager
    {
        #region user const
        /// <summary>
        /// Picks a cache by comparing type names. If T has the same name as int ("Int32" in both
        /// cases), it uses lovDic; if T matches decimal, it uses lovDecimalDic; any other T throws
        /// NotSupportedException. A null cache is first filled by GetLovDicFromAssembly on
        /// ConstAssembly, and this class never rebuilds it afterwards. Because T then equals the
        /// cache's element type, the as conversion returns the cached dictionary itself, so changes
        /// a caller makes to it are seen by every later caller.
        /// </summary>
        public override Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>> LoadLovDic<T>()
        {
            Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>> outDic;
            if (typeof(T).Name == typeof(int).Name)
            {
                if (lovDic == null)
                {
                    lovDic = GetLovDicFromAssembly<int>(ConstAssembly);
                }
                outDic = lovDic as Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>>;
            }
            else if (typeof(T).Name == typeof(decimal).Name)
            {
                if (lovDecimalDic == null)
                {
                    lovDecimalDic = GetLovDicFromAssembly<decimal>(ConstAssembly);
                }
                outDic = lovDecimalDic as Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>>;
            }
            else
                throw new NotSupportedException();
            return outDic;
        }

        /// <summary>
        /// Set once per instance at construction. AssemblyHelper returns the assembly compiled with
        /// these classes, which is the assembly that holds the _Lov classes.
        /// </summary>
        protected override Assembly ConstAssembly { get; } = new AssemblyHelper().GetAssembly();

        /// <summary>
        /// Static, so the cache is shared by every TELTERAConstsManager instance. The null check and
        /// assignment have no locking, so concurrent first calls may each scan the assembly, and
        /// the last assignment wins.
        /// </summary>
        static Dictionary<string, List<KeyValuePair<int, ChoiceDesc>>> lovDic;

        /// <summary>
        /// The decimal counterpart of lovDic. It is filled on the first LoadLovDic call with a
        /// decimal T and shared the same way, also without locking.
        /// </summary>
        static Dictionary<string, List<KeyValuePair<decimal, ChoiceDesc>>> lovDecimalDic;
        #endregion
    }

    /// <summary>
    /// Field keys for the APN list. TELTERAProtocol and TELTERARoamingProtocol share their text
    /// with Definitions arrays, whose positions line up with PBBAPNProtocol_Lov and
    /// TELTERARoamingProtocol_Lov.
    /// </summary>
    [Serializable]
    public sealed class PBBAPNListSet
    {
        public const string TELTERACarrier = "TELTERACarrier";
        public const string PBBMCC = "PBBMCC";
        public const string PBBMNC = "PBBMNC";
        public const string PBBAPN = "PBBAPN";
        public const string TELTERAType = "TELTERAType";
        public const string TELTERAProtocol = "TELTERAProtocol";
        public const string TELTERARoamingProtocol = "TELTERARoamingProtocol";
        public const string TELTERAProfileID = "TELTERAProfileID";
        public const string TELTERAAuthtype = "TELTERAAuthtype";
        public const string TELTERAProxy = "TELTERAProxy";
        public const string TELTERAPort = "TELTERAPort";
        public const string TELTERAUser = "TELTERAUser";
        public const string TELTERAPassword = "TELTERAPassword";
        public const string PBBMMSC = "PBBMMSC";
        public const string PBBMMSProxy = "PBBMMSProxy";
        public const string PBBMMSPort = "PBBMMSPort";
        public const string PBBMVNOType = "PBBMVNOType";
        public const string PBBMVNOMatchData = "PBBMVNOMatchData";
        public const string TELTERABearer = "TELTERABearer";
        public const string TELTERAServer = "TELTERAServer";
        public const string PBBMTU = "PBBMTU";
        public const string TELTERAAdvanced = "TELTERAAdvanced";
    }

    /// <summary>
    /// Key strings for SimpleTouch. Size holds the same text, "Size", as SiSeriesSet.Size.
    /// </summary>
    [Serializable]
    public class SimpleTouchSet
    {
        public const string HomeLayout = "HomeLayout";
        public const string Size = "Size";
        public const string SimpleTouchField = "SimpleTouchField";
        public const string IsSetModified = "IsSetModified";
        public const string X = "X";
        public const string Y = "Y";
        public const string PackageName = "PackageName";
        public const string ClassName = "ClassName";
        public const string ShortcutList = "ShortcutList";
    }

    [Serializable]
    public sealed class TELTERAWhiteListSet
    {
        public const string TELTERAWhiteListLabel = "TELTERAWhiteListLabel";
        public const string TELTERAWhiteListID = "TELTERAWhiteListID";
        public const string TELTERAWhiteListVersion = "TELTERAWhiteListVersion";
        /// <summary>
        /// Shares its text with a Definitions array, whose positions line up with
        /// TELTERAWhiteListNetworkMode_Lov, including INHIBIT for "none".
        /// </summary>
        public const string TELTERAWhiteListNetworkMode = "TELTERAWhiteListNetworkMode";
        public const string TELTERAWhiteListHash = "TELTERAWhiteListHash";
        /// <summary>
        /// The field name differs from the key: the stored key is "TELTERAWhiteListNum".
        /// </summary>
        public const string Position = "TELTERAWhiteListNum";
    }

    [Serializable]
    public sealed class TELTERAWifiListSet
    {
        public const string TELTERAWiFiSSID = "TELTERAWiFiSSID";
        /// <summary>
        /// The only key in this class that shares its text with a Definitions array; that array
        /// lines up with TELTERAWiFiEncryption_Lov.
        /// </summary>
        public const string TELTERAWiFiEncryption = "TELTERAWiFiEncryption";
        public const string TELTERAWiFiPassword = "TELTERAWiFiPassword";
        public const string TELTERAWiFiComments = "TELTERAWiFiComments";
    }

    /// <summary>
    /// Group-level names. "Wifi" and "WiFiList" differ in the case of the F, and each value is kept
    /// exactly as written.
    /// </summary>
    [Serializable]
    public sealed class SharedSets
    {
        public const string SiSeries = "SiSeries";
        public const string Wifi = "Wifi";
        public const string WiFiList = "WiFiList";
        public const string WhiteApp = "WhiteApp";
        public const string WhiteList = "WhiteList";
        public const string SimpleTouch = "SimpleTouch";
        public const string APN = "APN";
        public const string APNList = "APNList";
    }
}
