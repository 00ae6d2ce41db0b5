/*
 * Collection of PushBinding items that sets up each newly added item against one target object.
 * Only the constructor that takes a target subscribes to its own change notifications. With the
 * parameterless constructor, TargetObject stays null and added items are left untouched.
 */
using System.Collections.Specialized;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public class PushBindingCollection : FreezableCollection<PushBinding>
    {
        public PushBindingCollection() { }

        public PushBindingCollection(DependencyObject targetObject)
        {
            TargetObject = targetObject;
            ((INotifyCollectionChanged)this).CollectionChanged += this.CollectionChanged;
        }

        private void CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add is handled, so replaced or reset items are never set up.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (PushBinding p in e.NewItems)
                {
                    p.SetupTargetBinding(TargetObject);
                }
            }
        }

        public DependencyObject TargetObject
        {
            get; private set;
        }
    }
}
