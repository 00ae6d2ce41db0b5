/*
 * Holds a parent Set and a child Set side by side for binding, and raises a change notice only
 * when a different instance is assigned. IsVisible requires both sets to be shown: the parent
 * through its own flag and its category, the child through its enclosing collection field when it
 * has one. Both sets must be assigned before IsVisible is read, because the helpers dereference
 * them.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class FlatParentChildSet : UIModelBase
    {
        private Set childSet;
        private Set parentSet;

        public Set ParentSet
        {
            get
            {
                return this.parentSet;
            }

            set
            {
                if (!object.ReferenceEquals(this.parentSet, value))
                {
                    this.parentSet = value;
                    this.RaisePropertyChanged("ParentSet");
                }
            }
        }

        public Set ChildSet
        {
            get
            {
                return this.childSet;
            }

            set
            {
                if (!object.ReferenceEquals(this.childSet, value))
                {
                    this.childSet = value;
                    this.RaisePropertyChanged("ChildSet");
                }
            }
        }

        public bool IsVisible
        {
            get
            {
                return IsSetVisible(this.ParentSet) && IsEmbeddedSetVisible(this.ChildSet);
            }
        }

        public void ResetParentSetPosition()
        {
            if (this.ParentSet == null || this.ParentSet == null)
            {
                return;
            }

            // Resets only when the set's position differs from its record number, so a set already
            // in line is left alone.
            if (this.ParentSet.Position != this.ParentSet.BLRecord?.RecNum)
            {
                ((ISetEdit)this.ParentSet).ResetSetPosition();
            }
        }

        private static bool IsSetVisible(Set parentSet)
        {
            return parentSet.IsVisible && (parentSet.Parent == null || (parentSet.Parent as SetCategory).Visible);
        }

        private static bool IsEmbeddedSetVisible(Set embeddedSet)
        {
            // A child under a SetCategory inside a CollectionField takes that field's visibility,
            // and its own IsVisible is not consulted.
            if (embeddedSet.Parent is SetCategory)
            {
                var setCategory = embeddedSet.Parent as SetCategory;
                if (setCategory.Parent is CollectionField)
                {
                    return (setCategory.Parent as CollectionField).IsVisible;
                }
            }

            return embeddedSet.IsVisible;
        }
    }
}
