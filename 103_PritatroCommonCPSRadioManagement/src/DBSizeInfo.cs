/*
 * Holds three numbers for display: the database size, the size of a set and the number of sets.
 * Each setter stores only real changes and raises its notification only when the model is not
 * loading.
 */
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class DBSizeInfo : UIModelBase
    {
        private long dbSize;

        public long DBSize
        {
            get { return dbSize; }
            set
            {
                if (value != dbSize)
                {
                    dbSize = value;
                    // While IsLoading is true the value is still stored; only the notification is
                    // held back, so bindings are not told of values assigned during loading.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("DBSize");
                    }
                }
            }
        }

        private long setSize;

        public long SetSize
        {
            get { return setSize; }
            set
            {
                if (value != setSize)
                {
                    setSize = value;
                    // Same rule as DBSize: values assigned during loading are kept but not
                    // announced.
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("SetSize");
                    }
                }
            }
        }

        private long numberOfSets;

        public long NumberOfSets
        {
            get { return numberOfSets; }
            set
            {
                if (value != numberOfSets)
                {
                    numberOfSets = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("NumberOfSets");
                    }
                }
            }
        }
    }
}
