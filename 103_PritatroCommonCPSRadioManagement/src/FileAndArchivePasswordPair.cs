namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The passwords entered for one archive file of a radio import: the codeplug password and the
    /// archive password, keyed by the file name without extension.
    /// </summary>
    public class FileAndArchivePasswordPair : FilePassword
    {
        private string archivePassword;

        public string ArchivePassword
        {
            get { return archivePassword; }
            set
            {
                if (value != archivePassword)
                {
                    archivePassword = value;
                    RaisePropertyChanged("ArchivePassword");
                }
            }
        }
    }
}
