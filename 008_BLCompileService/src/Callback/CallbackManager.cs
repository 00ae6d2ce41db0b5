/*
 * Owns every callback kind for one product family. The constructor gathers assemblies in a fixed
 * order: the compile interface DLL next to this assembly, the executing assembly, then the
 * family's assemblies. It then registers ten callback objects. Init first builds every callback
 * map from those assemblies and only then loads each callback's configuration. Lookups return the
 * first registered callback whose CallbackType equals the requested type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BL.Compile.Definitions;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Service.Interface.Callback;
using BL.Utility;

namespace BL.Compile.Service.Callback
{
    class CallbackManager
    {
        readonly string BaseFolder;
        const string CompileInterface = "BL.Compile.Interface.dll";

        private readonly List<Assembly> _pacAssemblies;

        public ICallback<T> GetCallbackWithType<T>() where T : class
        {
            // Returns null when no callback has this type, or when the one found is not an
            // ICallback<T>.
            return CallbackList.Find(s => s.CallbackType == typeof(T)) as ICallback<T>;
        }

        public ICallback GetCallback<T>() where T : class
        {
            return CallbackList.Find(s => s.CallbackType == typeof(T));
        }

        private readonly List<Assembly> cbAssemblies = new List<Assembly>();

        private readonly List<ICallback> CallbackList = new List<ICallback>();

        private readonly PACType _currentPACType;
        private readonly ProductFamily _productFamily;

        /// <summary>
        /// FirstInit is true only while the constructor runs. During that time Init does the
        /// scanning. After construction, AddCallbackAssemblies scans each new assembly on the spot.
        /// </summary>
        readonly bool FirstInit;
        internal CallbackManager(ProductFamily productFamily, List<Assembly> pacAssemblies)
        {
            FirstInit = true;
            _productFamily = productFamily;
            _currentPACType = _productFamily.Convert();
            _pacAssemblies = pacAssemblies;
            // The directory comes from the assembly that defines this object's runtime type.
            BaseFolder = Path.GetDirectoryName(Assembly.GetAssembly(GetType()).Location);
            LoadCommonCallbackAssemblies();
            LoadPACCallbackAssemblies();
            CallbackList.Add(new BLOperationLogicCallback());
            CallbackList.Add(new OperationLogicCallback<ICPDocument>());
            CallbackList.Add(new ConverterCallback(productFamily));
            CallbackList.Add(new BLRecordResolverCallback());
            CallbackList.Add(new BLValueResolverCallback());
            CallbackList.Add(new CPListEntryResolverCallback());
            CallbackList.Add(new CPListEntryValueResolverCallback());
            CallbackList.Add(new CPRecordResolverCallback());
            CallbackList.Add(new CPRecordValueResolverCallback());
            CallbackList.Add(new CPLayoutSettingModifierCallback());
            Init();
            FirstInit = false;
        }

        private void Init()
        {
            // Maps are built for all callbacks before any config is loaded.
            // ConverterCallback.LoadCallbackConfig resolves type names through the assembly list
            // it keeps during GenerateCallbackMap.
            CallbackList.ForEach(s =>
            {
                s.GenerateCallbackMap(cbAssemblies);
            });

            CallbackList.ForEach(s =>
            {
                s.LoadCallbackConfig(_productFamily);
            });
        }

        private void LoadCommonCallbackAssemblies()
        {
            // Assembly.LoadFrom throws if the DLL is missing from BaseFolder.
            cbAssemblies.Add(Assembly.LoadFrom(Path.Combine(BaseFolder, CompileInterface)));
            cbAssemblies.Add(Assembly.GetExecutingAssembly());
        }

        private void LoadPACCallbackAssemblies()
        {
            if (_pacAssemblies != null)
            {
                AddCallbackAssemblies(_pacAssemblies);
            }
        }

        private void AddCallbackAssemblies(List<Assembly> assemList)
        {
            assemList.ForEach(s =>
            {
                // An assembly already in the list is skipped. Scanning it again would register the
                // same identifiers twice, and AddCallback throws on that.
                if (!cbAssemblies.Contains(s))
                {
                    cbAssemblies.Add(s);
                    if (!FirstInit)
                    {
                        var tempAss = new List<Assembly>();
                        tempAss.Add(s);
                        CallbackList.ForEach(m =>
                        {
                            m.GenerateCallbackMap(tempAss);
                        });
                    }
                }
            });
        }
    }
}
