using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Bootstrapper.Shared.Models
{
    /// <summary>
    /// Represents a base model that implements the INotifyPropertyChanged interface to provide property change notifications.
    /// </summary>
    public class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when a property on this model has been changed.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has been changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // Derived setters call this after assigning the backing field so bindings read the new
            // value.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
