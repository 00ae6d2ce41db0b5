using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Represents the Import Templates Context.
    /// </summary>
    public class ImportTemplatesContext : ContextBase
    {
        #region Fields..
        private string [] fileNames;
        private ObservableCollection<FilePassword> filePasswords;
        private string password;
        #endregion Fields..
        #region Properties..
        /// <summary>
        /// Provides access to the file names.
        /// </summary>
        public string[] FileNames
        {
            get
            {
                return fileNames;
            }
            set
            {
                // Array comparison is by reference; editing elements of the current array raises
                // nothing.
                if (value != fileNames)
                {
                    fileNames = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("FileNames");
                    }
                }
            }
        }

        /// <summary>
        /// Provides access to the file passwords.
        /// </summary>
        public ObservableCollection<FilePassword> FilePasswords
        {
            get
            {
                return filePasswords;
            }
            set
            {
                if (value != filePasswords)
                {
                    filePasswords = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("FilePasswords");
                    }
                }
            }
        }

        /// <summary>
        /// Provides access to the password.
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                // Unlike the other properties, this notifies even while IsLoading is true.
                if (value != password)
                {
                    password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Provides access to the count of the files needing to be imported.
        /// </summary>
        public int FilesCount
        {
            get
            {
                // FilePasswords must be assigned before this is read, since a null collection
                // throws here; changes to the collection raise no FilesCount notification from
                // this class.
                return filePasswords.Count;
            }
        }
        #endregion Properties..
    }
}
