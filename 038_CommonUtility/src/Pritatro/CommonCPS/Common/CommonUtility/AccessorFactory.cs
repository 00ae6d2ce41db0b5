using System;
using System.Collections.Concurrent;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    public sealed class AccessorFactory
    {
        /// <summary>
        /// One shared cache per type for the whole process.
        /// </summary>
        private static ConcurrentDictionary<Type, IAccessor> classAccessors = new ConcurrentDictionary<Type, IAccessor>();

        /// <summary>
        /// Build an accessor for the provided type.
        /// </summary>
        public static IAccessor BuildAccessor<T>()
        {
            var type = typeof(T);
            // The accessor instance is created even when the type is already cached. The
            // dictionary keeps and returns only the first stored instance.
            return classAccessors.GetOrAdd(type, Activator.CreateInstance(typeof(DynamicAccessor<>).MakeGenericType(type)) as IAccessor);
        }
        /// <summary>
        /// Same as BuildAccessor(), just lets you provide the type at run-time.
        /// </summary>
        public static IAccessor BuildAccessor(Type type)
        {
            return classAccessors.GetOrAdd(type, Activator.CreateInstance(typeof(DynamicAccessor<>).MakeGenericType(type)) as IAccessor);
        }
    }
}
