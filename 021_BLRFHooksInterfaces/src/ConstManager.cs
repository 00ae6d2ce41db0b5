using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BL.Constructor.Interface;
using BL.Core.Interface;

namespace BL.RFHooksInterfaces
{
    /// <summary>
    /// A product family's constants: its lists of values (LOV classes). A LOV class holds public
    /// static KeyValuePair&lt;string, T?&gt; fields, the choice's name and value; an
    /// [OriginalReleaseVer] on a field gives the release that added the choice.
    /// </summary>
    public abstract class ConstManager
    {
        /// <summary>
        /// The assembly that holds the LOV classes; by default that of the concrete manager.
        /// </summary>
        protected virtual Assembly ConstAssembly
        {
            get { return GetType().Assembly; }
        }

        public List<Assembly> GetAssemblies()
        {
            return new List<Assembly> { ConstAssembly };
        }

        /// <summary>
        /// The LOV lists of element type T, keyed by LOV class name.
        /// </summary>
        public abstract Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>> LoadLovDic<T>() where T : struct;

        /// <summary>
        /// Reads every class of the assembly that has KeyValuePair&lt;string, T?&gt; fields into a
        /// list of choices in field order, keyed by the class name; a field without a value is left
        /// out.
        /// </summary>
        protected Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>> GetLovDicFromAssembly<T>(Assembly assembly) where T : struct
        {
            var lovDic = new Dictionary<string, List<KeyValuePair<T, ChoiceDesc>>>();
            foreach (Type type in assembly.GetTypes())
            {
                List<FieldInfo> fields = type.GetFields(BindingFlags.Static | BindingFlags.Public)
                    .Where(f => f.FieldType == typeof(KeyValuePair<string, T?>))
                    .OrderBy(f => f.MetadataToken)
                    .ToList();
                if (!fields.Any() || lovDic.ContainsKey(type.Name))
                {
                    continue;
                }

                var choices = new List<KeyValuePair<T, ChoiceDesc>>();
                foreach (FieldInfo field in fields)
                {
                    var pair = (KeyValuePair<string, T?>)field.GetValue(null);
                    if (!pair.Value.HasValue)
                    {
                        continue;
                    }

                    var releaseVer = field.GetCustomAttributes(typeof(OriginalReleaseVer), true).Cast<OriginalReleaseVer>().FirstOrDefault();
                    choices.Add(new KeyValuePair<T, ChoiceDesc>(pair.Value.Value, new ChoiceDesc
                    {
                        ValueChoiceInfo = new ValueChoiceInfo { Name = pair.Key, Visibility = true },
                        OriginalReleaseVer = releaseVer?.Version
                    }));
                }

                lovDic.Add(type.Name, choices);
            }

            return lovDic;
        }
    }
}
