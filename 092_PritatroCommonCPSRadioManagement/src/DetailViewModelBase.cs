namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    /// <summary>
    /// Base for detail screens showing one item of type T.
    /// </summary>
    public abstract class DetailViewModelBase<T> : ViewModelBase
    {
        private T item;

        public T Item
        {
            get
            {
                return this.item;
            }
            set
            {
                // Compared with Equals on the new value, so assigning null throws when T is a
                // reference type.
                if (!value.Equals(this.item))
                {
                    this.item = value;
                    RaisePropertyChanged("Item");
                }
            }
        }
    }
}
