using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The data contract serializers of the entity model: graphs of any size, with the known types
    /// given. A serializer with no extra known types is made once per type and kept.
    /// </summary>
    public static class DtoSerializers
    {
        private static readonly ConcurrentDictionary<Type, DataContractSerializer> cache = new ConcurrentDictionary<Type, DataContractSerializer>();

        public static DataContractSerializer DataContractSerializer(Type type, IEnumerable<Type> knownTypes)
        {
            if (knownTypes == null)
            {
                return cache.GetOrAdd(type, t => Create(t, null));
            }
            return Create(type, knownTypes);
        }

        private static DataContractSerializer Create(Type type, IEnumerable<Type> knownTypes)
        {
            return new DataContractSerializer(type, new DataContractSerializerSettings
            {
                KnownTypes = knownTypes,
                MaxItemsInObjectGraph = int.MaxValue,
            });
        }
    }
}
