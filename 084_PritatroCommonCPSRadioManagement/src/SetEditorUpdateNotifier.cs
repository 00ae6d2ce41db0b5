using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Tells the nodes of the configuration tree that an edit (a field value, an added, removed,
    /// moved, copied, pasted, reset or saved set, a loaded configuration) may have changed their
    /// status, so the editor shows them again: each node from the changed one up to the
    /// configuration raises its change notifications.
    /// </summary>
    public static class SetEditorUpdateNotifier
    {
        /// <summary>
        /// A field's value changed. With forceRefreshing the set's other fields the change can
        /// affect are refreshed too (LimitedRefreshUtility), then the tree above the set.
        /// </summary>
        public static void OnChangedOfField(FieldBase field, bool forceRefreshing = false)
        {
            if (field == null)
            {
                return;
            }

            if (forceRefreshing && field.Parent is Set set)
            {
                set.NotifySetRefresh(callerField: field);
            }

            RefreshUpward(field.Parent);
        }

        public static void OnLoadedConfiguration(Configuration configuration)
        {
            configuration?.RefreshConfiguration();
        }

        public static void OnLoadedSetTelePort(Set set) => RefreshUpward(set);

        public static void OnSavedSet(ITreeNode node) => RefreshUpward(node);

        public static void OnAddedSet(ITreeNode node) => RefreshUpward(node);

        public static void OnAssignedSet(ITreeNode node) => RefreshUpward(node);

        public static void OnCopiedSet(ITreeNode node) => RefreshUpward(node);

        public static void OnCopiedSetForm(ITreeNode node) => RefreshUpward(node);

        public static void OnMovedSet(ITreeNode node) => RefreshUpward(node);

        public static void OnPastedSet(ITreeNode node) => RefreshUpward(node);

        public static void OnRemovedSet(ITreeNode node) => RefreshUpward(node);

        public static void AfterPaste(ITreeNode node) => RefreshUpward(node);

        /// <summary>
        /// Fields of a set were reset: with refreshFields the set's fields are shown again, and
        /// with refreshParents the tree above it too.
        /// </summary>
        public static void OnResetSet(ITreeNode node, bool refreshFields, bool refreshParents = true)
        {
            if (refreshFields && node is Set set)
            {
                set.RefreshAllFields();
            }

            if (refreshParents)
            {
                RefreshUpward(node);
            }
            else if (node is Configuration configuration)
            {
                configuration.RefreshConfiguration();
            }
        }

        private static void RefreshUpward(ITreeNode node)
        {
            for (; node != null; node = node.Parent)
            {
                if (node is Set set)
                {
                    set.RaisePropertyChanged();
                }
                else if (node is SetCategory setCategory)
                {
                    setCategory.RaisePropertyChanged();
                }
                else if (node is Configuration configuration)
                {
                    configuration.RefreshConfiguration();
                }
            }
        }
    }
}
