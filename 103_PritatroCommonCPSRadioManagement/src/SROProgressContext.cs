/*
 * Extends the progress context with a description that raises a change notice when replaced;
 * SROWriteRadioContext clears it whenever its error description is read.
 */
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Context for Software Recover Operation UI
    /// </summary>
    public class SROProgressContext : ProgressContext
    {
        private string progressDescription;

        public string ProgressDescription
        {
            get => progressDescription;
            set
            {
                if (value != progressDescription)
                {
                    progressDescription = value;
                    RaisePropertyChanged(nameof(ProgressDescription));
                }
            }
        }
    }
}
