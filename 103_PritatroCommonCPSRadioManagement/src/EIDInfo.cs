/*
 * Holds one entitlement entry as a bindable model: entitlement, activation, product, feature and
 * quantity values kept as text, plus a focus flag and an integer count of radio updates. Each
 * string setter ignores null and unchanged values, stores the rest, and raises a change
 * notification under the property's own name unless the base class reports IsLoading.
 * RadioCountUpdates also caps its value at 1 when IsSingleRegister is set. The cap is applied only
 * at the moment the count is set, so the flag must be set first for the cap to take effect.
 */
#region Using Directives

using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

#endregion

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
	public class EIDInfo : UIModelBase
	{
		/// <summary>
		/// Region, IsRadioCountUpdatesEditable and IsSingleRegister are plain auto-properties and
		/// raise no change notification when set.
		/// </summary>
		public System.Nullable<RegionName> Region { get; set; }

		public bool IsRadioCountUpdatesEditable { get; set; }

		public bool IsSingleRegister { get; set; }

		/// <summary>
		/// Starts every string field as empty rather than null; IsRadioCountUpdatesEditable keeps
		/// its default of false here.
		/// </summary>
		public EIDInfo()
		{
			this.entitlement = string.Empty;
			this.activationID = string.Empty;
			this.productName = string.Empty;
			this.featureName = string.Empty;
			this.qtyPurchased = string.Empty;
			this.available = string.Empty;
			this.radioCount = string.Empty;
			this.enterQtyFocus = false;
			this.radioCountUpdates = 0;
		}

		/// <summary>
		/// Writes the fields directly and bypasses the setters, so no notification is raised and a
		/// null argument is kept as null, even though the setters would reject it.
		/// </summary>
		public EIDInfo(string newEntitlement, string newActivationID, string newProductName,
			string newFeatureName, string newQtyPurchased, string newAvailable, string newRadioCount)
		{
			this.entitlement = newEntitlement;
			this.activationID = newActivationID;
			this.productName = newProductName;
			this.featureName = newFeatureName;
			this.qtyPurchased = newQtyPurchased;
			this.available = newAvailable;
			this.radioCount = newRadioCount;
			// Only this constructor marks the update count as editable.
			IsRadioCountUpdatesEditable = true;
		}

		#region Attributes

		/// <summary>
		/// entitlement 
		/// </summary>
		private string entitlement;

		/// <summary>
		/// activation id
		/// </summary>
		private string activationID;

		/// <summary>
		/// product name
		/// </summary>
		private string productName;

		/// <summary>
		///  feature name
		/// </summary>
		private string featureName;

		/// <summary>
		/// QtyPurchased
		/// </summary>
		private string qtyPurchased;

		/// <summary>
		/// Available
		/// </summary>
		private string available;

		/// <summary>
		/// RadioCount
		/// </summary>
		private string radioCount;

		/// <summary>
		/// EnterQtyFocus
		/// </summary>
		private bool enterQtyFocus;

		/// <summary>
		/// RadioCountUpdates
		/// </summary>
		private int radioCountUpdates;

		#endregion

		#region Properties

		/// <summary>
		/// Entitlement
		/// </summary>
		public string Entitlement
		{
			get
			{
				return this.entitlement;
			}
			set
			{
				// The same guard appears in every string setter: null is silently ignored, and
				// assigning the current value does nothing.
				if (value != null && value != this.entitlement)
				{
					this.entitlement = value;
					// While IsLoading is true the new value is still stored; only the notification
					// is skipped.
					if (!this.IsLoading)
					{
						RaisePropertyChanged("Entitlement");
					}
				}
			}
		}

		/// <summary>
		/// ActivationID
		/// </summary>
		public string ActivationID
		{
			get
			{
				return this.activationID;
			}
			set
			{
				if (value != null && value != this.activationID)
				{
					this.activationID = value;
					if (!this.IsLoading)
					{
						RaisePropertyChanged("ActivationID");
					}
				}
			}
		}

		/// <summary>
		/// ProductName
		/// </summary>
		public string ProductName
		{

			get
			{
				return this.productName;
			}
			set
			{
				if (value != null && value != this.productName)
				{
					this.productName = value;
					if (!this.IsLoading)
					{
						RaisePropertyChanged("ProductName");
					}
				}
			}
		}

		/// <summary>
		/// FeatureName
		/// </summary>
		public string FeatureName
		{
			get
			{
				return this.featureName;
			}
			set
			{
				if (value != null && value != this.featureName)
				{
					this.featureName = value;
					if (!this.IsLoading)
					{
						RaisePropertyChanged("FeatureName");
					}
				}
			}
		}

		/// <summary>
		/// QtyPurchased
		/// </summary>
		public string QtyPurchased
		{
			get
			{
				return this.qtyPurchased;
			}
			set
			{
				if (value != null && value != this.qtyPurchased)
				{
					this.qtyPurchased = value;
					if (!this.IsLoading)
					{
						RaisePropertyChanged("QtyPurchased");
					}
				}
			}
		}

		/// <summary>
		/// Available
		/// </summary>
		public string Available
		{
			get
			{
				return this.available;
			}
			set
			{
				if (value != null && value != this.available)
				{
					this.available = value;
					if (!this.IsLoading)
					{
						RaisePropertyChanged("Available");
					}
				}
			}
		}

		/// <summary>
		/// RadioCount
		/// </summary>
		public string RadioCount
		{
			get
			{
				return this.radioCount;
			}
			set
			{
				if (value != null && value != this.radioCount)
				{
					this.radioCount = value;
					if (!this.IsLoading)
					{
						RaisePropertyChanged("RadioCount");
					}
				}
			}
		}

		/// <summary>
		/// EnterQtyFocus
		/// </summary>
		public bool EnterQtyFocus
		{
			get
			{
				return this.enterQtyFocus;
			}
			set
			{
				// A bool cannot be null, so only the equality check guards this setter.
				if (value != this.enterQtyFocus)
				{
					this.enterQtyFocus = value;
					if (!this.IsLoading)
					{
						RaisePropertyChanged("EnterQtyFocus");
					}
				}
			}
		}

		/// <summary>
		/// RadioCountUpdates
		/// </summary>
		public int RadioCountUpdates
		{
			get
			{
				return this.radioCountUpdates;
			}
			set
			{
				// The comparison uses the requested value, not the capped one: if 1 is stored and
				// 5 is requested, the cap stores 1 again and a notification is still raised.
				if (value != this.radioCountUpdates)
				{
					// For example, with IsSingleRegister true, setting 5 stores 1, while setting 0
					// or -3 stores that value unchanged.
					if (IsSingleRegister && value > 1)
					{
						this.radioCountUpdates = 1;
					}
					else
					{
						this.radioCountUpdates = value;
					}
					
					if (!this.IsLoading)
					{
						RaisePropertyChanged("RadioCountUpdates");
					}
				}
			}
		}

		#endregion
	}
}
