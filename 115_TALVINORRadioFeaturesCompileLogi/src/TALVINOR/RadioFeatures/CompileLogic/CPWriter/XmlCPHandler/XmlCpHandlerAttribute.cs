/*
 * Marks a handler class with the block name it writes and, optionally, the version it applies to.
 * A class may carry several of these marks, and without a version it is registered as DEFAULT.
 */
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal class XmlCpHandlerAttribute : Attribute
    {
        internal const string DEFAULT = "DEFAULT";

        public string BlockName { get; set; }

        public string Version { get; set; }

        public XmlCpHandlerAttribute(string name)
        {
            this.BlockName = name;
            this.Version = DEFAULT;
        }

        public XmlCpHandlerAttribute(string name, string version)
        {
            this.BlockName = name;
            this.Version = version;
        }
    }
}
