using Microsoft.Practices.Prism.ViewModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The password entered for one file of an import, keyed by the file name without extension.
    /// </summary>
    public class FilePassword : NotificationObject
    {
        private string fileName;
        private string password;

        public string FileName
        {
            get { return fileName; }
            set
            {
                if (value != fileName)
                {
                    fileName = value;
                    RaisePropertyChanged("FileName");
                }
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if (value != password)
                {
                    password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }
    }
}
