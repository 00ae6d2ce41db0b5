using Pritatro.CommonCPS.Server.EntityModel;
namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// This class is to store the log upload setting
    /// </summary>
    public class LogSetting : UIModelBase
    {
        /// <summary>
        /// Each setter here notifies only on a real change and stays silent while IsLoading, so
        /// values restored during loading raise nothing.
        /// </summary>
        private bool uploadToServer;

        /// <summary>
        /// Holds the enum's default value until it is assigned.
        /// </summary>
        private RestartOptions restartOption;

        /// <summary>
        /// Whether will upload log to server.
        /// </summary>
        public bool UploadToServer
        {
            get
            {
                return this.uploadToServer;
            }
            set
            {
                if (value != this.uploadToServer)
                {
                    this.uploadToServer = value;
                    if (!this.IsLoading) this.RaisePropertyChanged("UploadToServer");
                }
            }
        }

        /// <summary>
        /// Restart Options when uploaded to server.
        /// </summary>
        public RestartOptions RestartOption
        {
            get
            {
                return this.restartOption;
            }

            set
            {
                if (value != this.restartOption)
                {
                    this.restartOption = value;
                    if (!this.IsLoading) this.RaisePropertyChanged("RestartOption");
                }
            }
        }

        /// <summary>
        /// False by default.
        /// </summary>
        private bool hideDialogChecked;
        /// <summary>
        /// Upload log option is configured and the dialog would not show any more
        /// </summary>
        public bool HideDialogChecked
        {
            get
            {
                return this.hideDialogChecked;
            }

            set
            {
                if (value != this.hideDialogChecked)
                {
                    this.hideDialogChecked = value;
                    if (!this.IsLoading) this.RaisePropertyChanged("HideDialogChecked");
                }
            }
        }
    }
}
