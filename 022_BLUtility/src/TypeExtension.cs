using System;
using System.Reflection;

namespace BL.Utility
{
    public static class TypeExtension
    {
        /// <summary>
        /// The same type as loaded in the application domain, where the given one was loaded in
        /// another load context (an assembly loaded from a file beside the metadata); the type
        /// itself when the domain holds no other copy.
        /// </summary>
        public static Type GetTypeFromAppDomain(this Type type)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.FullName != type.Assembly.FullName)
                {
                    continue;
                }

                Type found = assembly.GetType(type.FullName);
                if (found != null && found != type)
                {
                    return found;
                }
            }

            return type;
        }
    }
}
