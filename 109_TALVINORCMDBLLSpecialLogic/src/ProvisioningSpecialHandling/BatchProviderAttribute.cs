/*
 * Tags a concrete batch provider class with the table it fills and its CPVersion, or DEFAULT,
 * which BatchProviderRepository reads through reflection.
 */
using System;

namespace TALVINOR.CMDBLL.SpecialLogic.ProvisioningSpecialHandling
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class BatchProviderAttribute : Attribute
    {
        public const string DEFAULT = nameof(DEFAULT);

        public string CPVersion { get; set; }

        public string TableName { get; set; }
    }
}
