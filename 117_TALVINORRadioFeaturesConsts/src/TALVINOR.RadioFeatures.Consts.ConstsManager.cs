/*
 * Holds named int pairs and string keys as constants, plus a manager that builds lookup tables of
 * named values from the assembly returned by AssemblyHelper. It caches one table for int-valued
 * lists and one for decimal-valued lists. LoadLovDic<T> chooses the table by the name of T, fills
 * that table on first request through the base class's GetLovDicFromAssembly, and returns it cast
 * to the requested type.
 */
using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region  WIFILISTDLL_TXPOWERBOOSTER_Lov
    [Serializable]
    public sealed class WIFILISTDLL_TXPOWERBOOSTER_Lov
    {
        /// <summary>
        /// Each pair holds a name string and a nullable int value, for example DISABLE paired with
        /// 0.
        /// </summary>
        public static KeyValuePair<string, int?> DISABLE = new KeyValuePair<string, int?>("DISABLE", 0);
        public static KeyValuePair<string, int?> ENABLE = new KeyValuePair<string, int?>("ENABLE", 1);
    }
    #endregion
    public class TALVINORConstsManager : BL.RFHooksInterfaces.ConstManager
    {
        /// <summary>
        /// Static fields, so all manager instances share one cache; each stays null until its first
        /// load.
        /// </summary>
        private static Dictionary<string, List<KeyValuePair<int, BL.Constructor.Interface.ChoiceDesc>>> lovDic = null;
        private static Dictionary<string, List<KeyValuePair<decimal, BL.Constructor.Interface.ChoiceDesc>>> lovDecimalDic = null;
        protected override System.Reflection.Assembly ConstAssembly { get; } = new AssemblyHelper().GetAssembly();
        public override Dictionary<string, List<KeyValuePair<T, BL.Constructor.Interface.ChoiceDesc>>> LoadLovDic<T>()
        {

            // Types are compared by short name, for example "Int32", without the namespace.
            if (typeof(T).Name == typeof(int).Name && lovDic == null)
            {
                lovDic = this.GetLovDicFromAssembly<int>(this.ConstAssembly);
            }
            else if (typeof(T).Name == typeof(decimal).Name && lovDecimalDic == null)
            {
                lovDecimalDic = this.GetLovDicFromAssembly<decimal>(this.ConstAssembly);
            }
            if (typeof(T).Name == typeof(int).Name)
            {
                // The cast matches here because T is int; for any other T it would give null.
                return lovDic as Dictionary<string, List<KeyValuePair<T, BL.Constructor.Interface.ChoiceDesc>>>;
            }
            else if (typeof(T).Name == typeof(decimal).Name)
            {
                return lovDecimalDic as Dictionary<string, List<KeyValuePair<T, BL.Constructor.Interface.ChoiceDesc>>>;
            }
            // Reached for any other T, for example long or string.
            throw new NotSupportedException();
        }
    }

    #region OTAPAuthenticationKey
    [Serializable]
    public sealed class OTAPAuthenticationKey
    {
        /// <summary>
        /// Setting keys are kept as plain string constants.
        /// </summary>
        public const string AuthenticationKeyID = "OC_OTAPAUTHKEYID";
        public const string AuthenticationKeyID_CPS = "OC_OTAPAUTHKEYID_CPS";
        public const string AuthenticationKeyValue = "OC_OTAPCTMKEY";
        public const string AuthenticationKeyAlias = "OC_OTAPCTMKYALS";
    }
    #endregion
}
