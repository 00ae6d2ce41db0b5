/*
 * Extension methods on INode that rebuild an IP-address string field by passing a network value,
 * an ID read from a named sibling integer field, and a small selector integer to
 * IpAddressRelatedUtil.GetResetIpAddress. Every setter gets the network value from
 * GetCAINetworkValue, so the cpsMode flag decides where that number comes from. Each setter casts
 * the node it is called on to IStrField and overwrites its Value. Siblings are fetched with
 * GetSiblingNotNull, so each setter needs the named sibling fields to exist next to the node. The
 * two destination setters choose the selector from a sibling list field's network type, while the
 * others pass a fixed selector.
 */
using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.Network
{
    internal static class HandlerExtension
    {

		/// <summary>
		/// In CPS mode the value is read from the sibling field NETSET_CAINETID_CPS; otherwise it
		/// comes from CreateRadioIdentityFields(false), so the same node can produce different
		/// addresses depending on the flag.
		/// </summary>
		static int GetCAINetworkValue(this INode self, bool cpsMode)
		{
			if (cpsMode)
			{
				return self.GetSiblingNotNull<IIntegerField>("NETSET_CAINETID_CPS").Value;
			}
			return self.CreateRadioIdentityFields(false).CAINetworkValue;
		}

		/// <summary>
		/// Passes selector 1, as do the other fixed setters except Lip_Server_IP_ValueSetter.
		/// </summary>
		public static void XCMPServerIP_ValueSetter(this INode self, bool cpsMode)
		{
			var networkValue = self.GetCAINetworkValue(cpsMode);
			var serverIdField = self.GetSiblingNotNull<IIntegerField>("NETSET_XCMPSERVERID");
			self.Cast<IStrField>().Value = IpAddressRelatedUtil.GetResetIpAddress(networkValue, serverIdField.Value, 1);
		}

		public static void ARSMonitoringIP_ValueSetter(this INode self, bool cpsMode)
		{
			var networkValue = self.GetCAINetworkValue(cpsMode);
			var siblingNode = self.GetSiblingNotNull<IIntegerField>("OC_ARSMNTID");
			self.Cast<IStrField>().Value = IpAddressRelatedUtil.GetResetIpAddress(networkValue, siblingNode.Value, 1);
		}

		public static void TMSIP_ValueSetter(this INode self, bool cpsMode)
		{
			var networkValue = self.GetCAINetworkValue(cpsMode);
			var siblingNode = self.GetSiblingNotNull<IIntegerField>("NETSET_TMSRADIOID");
			self.Cast<IStrField>().Value = IpAddressRelatedUtil.GetResetIpAddress(networkValue, siblingNode.Value, 1);
		}

		public static void ARSIP_ValueSetter(this INode self, bool cpsMode)
		{
			var networkValue = self.GetCAINetworkValue(cpsMode);
			var siblingNode = self.GetSiblingNotNull<IIntegerField>("NETSET_ARSRADIOID");
			self.Cast<IStrField>().Value = IpAddressRelatedUtil.GetResetIpAddress(networkValue, siblingNode.Value, 1);
		}

		public static void Battery_Management_Server_IP_ValueSetter(this INode self, bool cpsMode)
		{
			var networkValue = self.GetCAINetworkValue(cpsMode);
			var siblingNode = self.GetSiblingNotNull<IIntegerField>("NETSET_BMAID");
			self.Cast<IStrField>().Value = IpAddressRelatedUtil.GetResetIpAddress(networkValue, siblingNode.Value, 1);
		}

		public static void Lip_Server_IP_ValueSetter(this INode self, bool cpsMode)
		{
			var networkValue = self.GetCAINetworkValue(cpsMode);
			var siblingNode = self.GetSiblingNotNull<IIntegerField>("NETSET_LIPSERVERID");
			// Selector is 0 here instead of 1, so the same network value and ID give a different
			// address than the other fixed setters.
			self.Cast<IStrField>().Value = IpAddressRelatedUtil.GetResetIpAddress(networkValue, siblingNode.Value, 0);
		}

		public static void NETSET_KMFRADIOIPADDRESS_ValueSetter(this INode self, bool cpsMode)
		{
			var networkValue = self.GetCAINetworkValue(cpsMode);
			var siblingNode = self.GetSiblingNotNull<IIntegerField>("NETSET_KMFRADIOID");
			self.Cast<IStrField>().Value = IpAddressRelatedUtil.GetResetIpAddress(networkValue, siblingNode.Value, 1);
		}

		public static void DestinationIP_ValueSetter(this INode self, bool cpsMode)
		{
			var siblingNTTypeNode = self.GetSiblingNotNull<IListField>("NETSET_DTRTDESTNETTYPE");
			// Maps the destination network type to the selector: CAI gives 0, PCUSB gives 1 and
			// PCBT gives 2; any other key leaves it at 0, the same as CAI.
			int value = 0;
			if (siblingNTTypeNode.Value == NETSET_DTRTDESTNETTYPE_Lov.CAI.Key)
			{
				value = 0;
			}
			else if (siblingNTTypeNode.Value == NETSET_DTRTDESTNETTYPE_Lov.PCUSB.Key)
			{
				value = 1;
			}
			else if (siblingNTTypeNode.Value == NETSET_DTRTDESTNETTYPE_Lov.PCBT.Key)
			{
				value = 2;
			}
			var networkValue = self.GetCAINetworkValue(cpsMode);
			var siblingNode = self.GetSiblingNotNull<IIntegerField>("NETSET_DTRTDESTRADIOID");

			var ipAddress = IpAddressRelatedUtil.GetResetIpAddress(networkValue, siblingNode.Value, value);
			self.Cast<IStrField>().Value = ipAddress;
		}

		/// <summary>
		/// Same mapping and steps as DestinationIP_ValueSetter, but reads the NETSET_USBINDTRT
		/// sibling fields for the type and radio ID.
		/// </summary>
		public static void DestinationIP_NETSET_USBINDTRTIPADDR_ValueSetter(this INode self, bool cpsMode)
		{
			var siblingNTTypeNode = self.GetSiblingNotNull<IListField>("NETSET_USBINDTRTDESTNETTYPE");
			int value = 0;
			if (siblingNTTypeNode.Value == NETSET_USBINDTRTDESTNETTYPE_Lov.CAI.Key)
			{
				value = 0;
			}
			else if (siblingNTTypeNode.Value == NETSET_USBINDTRTDESTNETTYPE_Lov.PCUSB.Key)
			{
				value = 1;
			}
			else if (siblingNTTypeNode.Value == NETSET_USBINDTRTDESTNETTYPE_Lov.PCBT.Key)
			{
				value = 2;
			}
			var networkValue = self.GetCAINetworkValue(cpsMode);
			var siblingNode = self.GetSiblingNotNull<IIntegerField>("NETSET_USBINDTRTDESTRADIOID");

			var ipAddress = IpAddressRelatedUtil.GetResetIpAddress(networkValue, siblingNode.Value, value);
			self.Cast<IStrField>().Value = ipAddress;
		}

	}
}
