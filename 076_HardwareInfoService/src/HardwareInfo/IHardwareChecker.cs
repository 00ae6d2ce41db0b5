/*
 * Declares the hardware and SQL Server queries a caller can run, plus the result type the checks
 * return. Each check returns a ValidationResult with one of three Status levels and a MessageId
 * naming the text to show, while Message is optional. A new ValidationResult already has Status
 * Passed, the first enum member, until a check sets it. Only Message raises PropertyChanged, so
 * bindings to Status or MessageId do not refresh when those change.
 */
using HardwareInfoService;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace HardwareInfo
{
    public interface IHardwareChecker
    {
        string GetCpuName();
        string GetSystemName();
        string GetRamSize();
        string GetDiskSpace();
        string GetAvailableSpaceInPath(string path);
        string GetSqlServerVersion();
        bool IsSqlServerGoingToBeUpgraded();

        ValidationResult ValidateCpu();
        ValidationResult ValidateRam();
        ValidationResult ValidateDiskSpace(int spaceRequiredInGb);
        ValidationResult ValidateOsVersion();
        ValidationResult ValidateSqlServerVersion();
    }

    public class ValidationResult : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _message;

        public ValidationStatus Status { get; set; }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                OnPropertyChanged();
            }
        }

        public string MessageId { get; set; }
    }

    public enum ValidationStatus
    {
        Passed,
        PassedWithWarning,
        Failed
    }
}
