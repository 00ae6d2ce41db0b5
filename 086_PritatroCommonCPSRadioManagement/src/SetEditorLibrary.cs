/*
 * Builds and caches set editor controls by category name. It creates them by reflection from one
 * set library assembly, which is picked by RuntimeInfo.CPSLite and loaded once when the class is
 * first used. GetSetEditor keys the cache on category, teleport mode and the basic-fields flag,
 * and callers with the same key get the same shared instance. The exception is DMR3Systems in
 * teleport mode, which is rebuilt on every call. A newly built editor can get three basic string
 * field editors placed at the front of its item list.
 */
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Reflection;
    using System.Globalization;
    using System.Collections.Generic;
    using Global;
    using ResourceRepository;
    using System.Windows.Controls;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Centralized diction containing a set of infomation to reflect various flavors of RM type collections
    /// </summary>
    public static class SetEditorLibrary
    {
        private static readonly string SET_LIBRARY = RuntimeInfo.CPSLite ? "Pritatro.CommonCPS.RadioManagement.SetLibraryLite" : "Pritatro.CommonCPS.RadioManagement.SetLibrary";

        /// <summary>
        /// Loaded in the static initializer. If the load fails, every use of the class throws
        /// TypeInitializationException.
        /// </summary>
        private static readonly Assembly assembly = Assembly.Load(SET_LIBRARY);

        /// <summary>
        /// Strong-reference cache used by GetSetEditor; entries stay until they are replaced.
        /// </summary>
        private static readonly Dictionary<string, RMSetEditor> setEditorDictionary64 = new Dictionary<string, RMSetEditor>();
        private static readonly Dictionary<string, WeakReference<RMSetEditor>> setEditorDictionaryX86 = new Dictionary<string, WeakReference<RMSetEditor>>();

        public static RMSetEditor GetSetEditor(string setCategoryName, bool isTelePortMode, bool isInsertBasicFields = false)
        {
            RMSetEditor setEditor = GetSetEditorX64(setCategoryName, isTelePortMode, isInsertBasicFields);
            return setEditor;
        }

        private static RMSetEditor GetSetEditorX86(string setCategoryName, bool isTelePortMode, bool IsInsertBasicFields)
        {
            // Return setEditor if it's cached
            string key = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", setCategoryName, isTelePortMode, IsInsertBasicFields);

            WeakReference<RMSetEditor> weakReference = null;
            RMSetEditor setEditor = null;
            
            if (setEditorDictionaryX86.ContainsKey(key))
            {
                weakReference = setEditorDictionaryX86[key];
                if (weakReference.TryGetTarget(out setEditor))
                {
                    return setEditor;
                }
            }
            
            if (setEditor == null)
            {
                // Create setEditor
                setEditor = LoadSetEditor(setCategoryName, IsInsertBasicFields);
            }

            // Using weak reference to avoid memory explosion
            if (weakReference == null)
            {
                weakReference = new WeakReference<RMSetEditor>(setEditor);
                setEditorDictionaryX86.Add(key, weakReference);
            }
            else
            {
                weakReference.SetTarget(setEditor);
            }
            // Return
            return setEditor;
        }

        /// <summary>
        /// Builds the cache key from all three arguments, so each combination has its own editor;
        /// for example, category Root with teleport off and basic fields on gives
        /// "Root.False.True". isTelePortMode also forces a rebuild, but only for DMR3Systems.
        /// </summary>
        private static RMSetEditor GetSetEditorX64(string setCategoryName, bool isTelePortMode, bool IsInsertBasicFields)
        {
            // Return setEditor if it's cached, in 64 version, 2.5GB is enough
            string key = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", setCategoryName, isTelePortMode, IsInsertBasicFields);
            // In teleport mode, re-create a new setEditor for Capacity Plus and IP Site Connect
            if ((setCategoryName == "DMR3Systems") && (isTelePortMode))
            {
                // A fresh editor replaces any cached one for this key, so earlier callers keep the
                // old instance while the cache holds the new one.
                RMSetEditor tpSetEditor = LoadSetEditor(setCategoryName, IsInsertBasicFields);

                if (setEditorDictionary64.ContainsKey(key))
                {
                    setEditorDictionary64.Remove(key);
                }

                setEditorDictionary64.Add(key, tpSetEditor);
                // Return
                return tpSetEditor;
            }
            else if (setEditorDictionary64.ContainsKey(key))
            {
                return setEditorDictionary64[key];
            }
            else
            {
                // Create setEditor
                RMSetEditor setEditor = LoadSetEditor(setCategoryName, IsInsertBasicFields);
                // The first request for a key creates and caches the editor, and later requests
                // get this same instance back.
                setEditorDictionary64.Add(key, setEditor);

                // Return
                return setEditor;
            }
        }

        private static RMSetEditor LoadSetEditor(string setCategoryName, bool IsInsertBasicFields)
        {
            // The type name is the library namespace plus the category; for example, category Root
            // creates the Root type in the chosen set library. Assembly.CreateInstance uses the
            // parameterless constructor and returns null for a name it does not find.
            RMSetEditor setEditor = (RMSetEditor)assembly.CreateInstance(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", SET_LIBRARY, setCategoryName));

            // Basic fields are added only when asked for and outside Writer mode, and never for
            // the Root category.
            if ((setCategoryName != "Root") && (RuntimeInfo.OperationMode != Pritatro.CommonCPS.RadioManagement.Global.OperationMode.Writer) && IsInsertBasicFields)
            {
                InsertBasicFields(ref setEditor);
            }

            return setEditor;
        }

        private static void InsertBasicFields(ref RMSetEditor setEditor)
        {
            // Requires the editor's Content to be an ItemsControl. Inserting at 0, 1 and 2 puts
            // name, last-modified date and comments ahead of the existing field editors in that
            // order, each bound to the matching entry of the data context's Fields indexer.
            var fieldEditors = ((ItemsControl)setEditor.Content).Items;

            var fedName = new RMStringFieldEditor();
            fedName.Name = "SetName";
            fedName.Label = Resources.RMC_Title_Set_Name;
            fedName.SetBinding(RMFieldEditor.DataContextProperty, "Fields[SetName]");
            fieldEditors.Insert(0, fedName);

            var fedLastModifiedDate = new RMStringFieldEditor();
            fedLastModifiedDate.Name = "LastModifiedDate";
            fedLastModifiedDate.Label = Resources.RMC_Model_Set_LastModifiedDate;
            fedLastModifiedDate.SetBinding(RMFieldEditor.DataContextProperty, "Fields[LastModifiedDate]");
            fieldEditors.Insert(1, fedLastModifiedDate);

            var fedComments = new RMStringFieldEditor();
            fedComments.Name = "Comments";
            fedComments.Label = Resources.RMC_Model_Set_Comments;
            fedComments.SetBinding(RMFieldEditor.DataContextProperty, "Fields[Comments]");
            fieldEditors.Insert(2, fedComments);
        }
    }
}
