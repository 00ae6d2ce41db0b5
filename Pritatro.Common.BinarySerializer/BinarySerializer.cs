using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pritatro.Common.BinarySerializer
{
    /// <summary>
    /// Reads data written by the .NET binary formatter (the legacy storage format) and builds an
    /// object from it only when every type the data names, generic arguments included, is in the
    /// allowed list; any other type stops the read with a SerializationException before it is
    /// created. A caller's binder may map old type names to current types.
    /// </summary>
    public class BinarySerializer
    {
        private byte[] data;

        public BinarySerializer Parse(byte[] bytes)
        {
            data = bytes;
            return this;
        }

        public BinarySerializer Parse(BinaryReader reader)
        {
            using (var copy = new MemoryStream())
            {
                reader.BaseStream.CopyTo(copy);
                data = copy.ToArray();
            }
            return this;
        }

        public object Deserialize(IEnumerable<BinarySerializerTypeInfo> allowedTypes, SerializationBinder binder)
        {
            var formatter = new BinaryFormatter { Binder = new AllowListBinder(allowedTypes.ToList(), binder) };
            using (var stream = new MemoryStream(data, false))
            {
                return formatter.Deserialize(stream);
            }
        }

        private sealed class AllowListBinder : SerializationBinder
        {
            private readonly List<BinarySerializerTypeInfo> allowed;
            private readonly SerializationBinder mapping;

            public AllowListBinder(List<BinarySerializerTypeInfo> allowed, SerializationBinder mapping)
            {
                this.allowed = allowed;
                this.mapping = mapping;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Resolve(typeName, assemblyName);
                Type mapped = mapping?.BindToType(assemblyName, typeName);
                if ((mapped ?? type) == null)
                {
                    throw new SerializationException("Type not found: " + typeName + ", " + assemblyName);
                }
                return mapped ?? type;
            }

            /// <summary>
            /// Checks the name against the allowed list and finds its type; for a generic type
            /// such as List`1[[T, asm]] each type argument is checked and found the same way.
            /// A type the caller's binder maps elsewhere may be missing here.
            /// </summary>
            private Type Resolve(string typeName, string assemblyName)
            {
                string arrayMarks = string.Empty;
                int open = typeName.IndexOf("[[", StringComparison.Ordinal);
                int close = open < 0 ? -1 : MatchingBracket(typeName, open);
                string rest = close < 0 ? typeName : typeName.Substring(close + 1);
                int array = rest.IndexOf('[');
                if (array >= 0)
                {
                    arrayMarks = rest.Substring(array);
                }
                string name = open >= 0 ? typeName.Substring(0, open)
                    : (array >= 0 ? typeName.Substring(0, typeName.Length - arrayMarks.Length) : typeName);

                string simpleAssembly = new AssemblyName(assemblyName).Name;
                if (!allowed.Any(info => info.Matches(name, simpleAssembly)))
                {
                    throw new SerializationException("Type not allowed in this data: " + name + ", " + simpleAssembly);
                }

                var arguments = new List<Type>();
                if (open >= 0)
                {
                    foreach (string argument in Arguments(typeName.Substring(open + 1, close - open - 1)))
                    {
                        int comma = TopLevelComma(argument);
                        arguments.Add(Resolve(argument.Substring(0, comma).Trim(), argument.Substring(comma + 1).Trim()));
                    }
                }

                Type type = FindType(name, assemblyName);
                if (type == null)
                {
                    return null;
                }
                if (arguments.Count > 0)
                {
                    if (arguments.Contains(null))
                    {
                        return null;
                    }
                    type = type.MakeGenericType(arguments.ToArray());
                }
                for (int i = 0; i < arrayMarks.Length; i++)
                {
                    if (arrayMarks[i] == '[')
                    {
                        int end = arrayMarks.IndexOf(']', i);
                        int rank = end - i;
                        type = rank == 1 ? type.MakeArrayType() : type.MakeArrayType(rank);
                        i = end;
                    }
                }
                return type;
            }

            private static int MatchingBracket(string text, int open)
            {
                int depth = 0;
                for (int i = open; i < text.Length; i++)
                {
                    if (text[i] == '[') depth++;
                    else if (text[i] == ']' && --depth == 0) return i;
                }
                throw new SerializationException("Unbalanced type name: " + text);
            }

            /// <summary>
            /// Splits "[a, asm],[b, asm]" into "a, asm" and "b, asm".
            /// </summary>
            private static IEnumerable<string> Arguments(string list)
            {
                int i = 0;
                while (i < list.Length)
                {
                    if (list[i] == '[')
                    {
                        int close = MatchingBracket(list, i);
                        yield return list.Substring(i + 1, close - i - 1);
                        i = close + 1;
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            private static int TopLevelComma(string argument)
            {
                int depth = 0;
                for (int i = 0; i < argument.Length; i++)
                {
                    if (argument[i] == '[') depth++;
                    else if (argument[i] == ']') depth--;
                    else if (argument[i] == ',' && depth == 0) return i;
                }
                throw new SerializationException("Type argument without assembly: " + argument);
            }

            /// <summary>
            /// The data may name an assembly by an older name; then the type is looked up among
            /// the loaded assemblies by its full name.
            /// </summary>
            private static Type FindType(string typeName, string assemblyName)
            {
                Type type = null;
                try
                {
                    type = Assembly.Load(new AssemblyName(assemblyName)).GetType(typeName, false);
                }
                catch (IOException)
                {
                }
                return type ?? AppDomain.CurrentDomain.GetAssemblies()
                    .Select(a => a.GetType(typeName, false))
                    .FirstOrDefault(t => t != null);
            }
        }
    }
}
