/*
 * Builds a lookup of LOV choices from this assembly on the first int or decimal request, using the
 * inherited GetLovDicFromAssembly, and keeps it in a static field. Later calls of the same type
 * return the cached dictionary.
 */
using BL.RFHooksInterfaces;
using System;
using System.Collections.Generic;
using BL.Constructor.Interface;

namespace Common.RadioFeatures.Consts
{
    public class CommonConstsManager : ConstManager
    {
        /// <summary>
        /// Comes from AssemblyHelper, so the scan covers the assembly that holds these constant
        /// classes.
        /// </summary>
        protected override System.Reflection.Assembly ConstAssembly { get; } = new AssemblyHelper().GetAssembly();

        /// <summary>
        /// Static, so every instance shares one cache; it stays null until the first int request
        /// fills it.
        /// </summary>
        private static Dictionary<string, List<KeyValuePair<int, ChoiceDesc>>> lovDic;
        private static Dictionary<string, List<KeyValuePair<decimal, ChoiceDesc>>> lovDecimalDic;
        

        public override Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>> LoadLovDic<T>()
        {
            // Types are matched by Name, and a cache is filled only while it is still null.
            if (typeof(T).Name == typeof(int).Name && lovDic == null)
            {
                lovDic = GetLovDicFromAssembly<int>(ConstAssembly);
            }
            else if (typeof(T).Name == typeof(decimal).Name && lovDecimalDic == null)
            {
                // יצירת מבנה DIC עבור ערכי LOV מסוג דצימלי
                lovDecimalDic = GetLovDicFromAssembly<decimal>(ConstAssembly);
            }
            if (typeof(T).Name == typeof(int).Name)
            {
                // The cast goes through object because a concrete int dictionary cannot convert
                // straight to the generic type; when T is int, the as-cast yields lovDic.
                return (object)lovDic as Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>>;
            }
            else if (typeof(T).Name == typeof(decimal).Name)
            {
                return (object)lovDecimalDic as Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>>;
            }
            // Reached for any T other than int or decimal, for example LoadLovDic<string>().
            throw new NotSupportedException();
        }
    }
}
