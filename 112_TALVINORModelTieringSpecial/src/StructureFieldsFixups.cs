/*
 * Adjusts a field after it is built. For the field named WelcomeBitmapContent, it replaces the
 * default with the converted contents of the resource named by the field's original default; every
 * other field is left as it is.
 */
using System.IO;
using BL.Core.Interface;
using BL.Constructor.Attribute;
using BL.Constructor.Interface;
using BL.Utility;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.RFHooksInterfaces;

namespace TALVINOR.ModelTiering.Special
{
    internal static class StructureFieldsFixups
    {
        internal static void Fixup(IField blField)
        {
            if (blField.Name.Equals("WelcomeBitmapContent"))
            {
                var strField = blField as IStrField;
                // The resource name is the data-model settings prefix followed by DefaultOriginal,
                // and the resource is read from the CCS repository starting at its beginning.
                string resourceName = new BL.Constructor.Attribute.Utility(PACType.CCS, RfHandlerFactory).DataModelSettingsResPrefix + strField.DefaultOriginal;

                using (StreamReader sr = RfHandlerFactory.GetRepositoryManager(PACType.CCS).GetResourceStream(resourceName))
                {
                    Stream mStream = sr.BaseStream;
                    byte[] bytes = new byte[mStream.Length];
                    mStream.Seek(0, System.IO.SeekOrigin.Begin);
                    mStream.Read(bytes, 0, (int)mStream.Length);
                    strField.Default = WelcomeBitmapUtility.ConvertByteToString(bytes);
                }  
            }
        }

        /// <summary>
        /// Resolved once from the dependency container when the class is first initialized, and
        /// shared by all calls.
        /// </summary>
        private static IRFHandlerFactory RfHandlerFactory { get; } = MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>();
    }
}
