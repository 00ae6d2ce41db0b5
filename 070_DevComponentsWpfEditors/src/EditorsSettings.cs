using System.Timers;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfEditors
{
	/// <summary>
	/// Editors Settings
	/// </summary>
	public static class EditorsSettings
	{
        private static string _LicenseKey = null;
        private static CultureInfo _CurrentCulture = null;

        /// <summary>
        /// Gets and sets the license key. Note that you need to set this value before first DateInput control is created in order for trial license message to not show up.
        /// </summary>
        public static string LicenseKey
        {
            get { return _LicenseKey; }
            // The key is stored before validation runs, so the getter returns the new value even
            // when validation rejects it.
            set { _LicenseKey = value; DateTimeInput.ValidateLicenseKey(value); }
        }

        /// <summary>
        /// Gets or sets the current culture used by Editors. Use this property if you want to set
        /// the culture for the entire application. If CurrentCulture is set to null editors will use
        /// culture set by CultureInfo.CurrentCulture.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get { return _CurrentCulture; }
            set 
            {
                // Null is accepted here and means "use the system culture" rather than clearing to
                // a fixed default.
                _CurrentCulture = value;
            }
        }

        /// <summary>
        /// Returns culture settings that are currently used by the editors. Editors are using CurrentCulture to obtain
        /// culture settings allowing editors to have different culture settings than entire application if needed.
        /// Do not update the culture settings that are returned as this can cause unexpected results.
        /// </summary>
        /// <returns>CurrentCulture if it is provided or CultureInfo.CurrentCulture if CurrentCulture is not set.</returns>
        public static CultureInfo GetActiveCulture()
        {
            // A null culture falls back to the thread's current culture on every call, so changes
            // to that culture are picked up without resetting this property.
            if (_CurrentCulture == null)
                return CultureInfo.CurrentCulture;
            return _CurrentCulture;
        }
	}
}
