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
                // Compared with the static object.Equals, so null values on either side are
                // handled.
                if (!object.Equals(value, this.item))
                {
                    this.item = value;
                    RaisePropertyChanged("Item");
                }
            }
        }
    }
}
