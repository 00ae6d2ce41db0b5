/*
 * Wraps a device service manager in the radio-facing calls the program uses: finding connected
 * radios, opening and closing sessions, and reading, writing, updating and enabling features on a
 * radio. The constructor gets a broadcast discovery client. ListConnectedDevices uses that client
 * and attaches the pre-shared keys from the handler provider. OpenConnection creates the operation
 * accessor and opens a session. Both clients live in static fields, so every instance shares them
 * and each constructor or OpenConnection call replaces them. The later calls all go through the
 * accessor, so OpenConnection must run first.
 */
namespace Pritatro.CommonCPS.RadioManagement.CPSCore
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using Pritatro.Common.Communication.CommonUtil;
	using Pritatro.Common.Communication.Component;
	using Pritatro.Common.Communication.Pba;
	using Pritatro.Common.CustomException;
	using Pritatro.Common.LegacyCustomException;
	using Pritatro.Common.Parameters;
	using CommonBase.Utility;
	using Global;
	using SharedServices;
	using IDeviceOperation = Pritatro.Common.Communication.Component.IDeviceOperation;

	public class CommunicationService : ICommunicationService, IDisposable
	{
		/// <summary>
		/// Static, so every instance shares the discovery client set by the most recent
		/// constructor.
		/// </summary>
		private static IDeviceDiscovery _discoveryClient;
		/// <summary>
		/// Set only by OpenConnection; the session, read and write methods below all dereference
		/// it, so they cannot work before an OpenConnection.
		/// </summary>
		private static IDeviceOperation _dsAccessor;
		private readonly DeviceServiceManager _deviceServiceManager;
		private readonly IEltazoHandlerProvider _eltazoHandlerProvider;
		/// <summary>
		/// Connection type passed to the discovery client whenever devices are listed.
		/// </summary>
		private const int PreferredConnectionType = 4;

		public CommunicationService(DeviceServiceManager deviceServiceManager, IEltazoHandlerProvider eltazoHandlerProvider)
		{
			this._eltazoHandlerProvider = eltazoHandlerProvider;
			this._deviceServiceManager = deviceServiceManager;
			ProductFamily productFamily;
			// Only the PCR PAC is accepted; any other value throws before a discovery client is
			// requested.
			if (RuntimeInfo.PACIdentifier == Global.PACIdentifier.PCR)
			{
				productFamily = ProductFamily.MOTOTRBO_1_SITE;
			}
			else
			{
				throw new LegacyCommonException(CommonErrorCode.GetSecInfoFailed, $"PAC: {RuntimeInfo.PACIdentifier}");
			}

			_discoveryClient = this._deviceServiceManager.GetDeviceDiscoveryService(productFamily, WorkMode.Broadcast, null);
		}

		public void Dispose()
		{
			// Disposes the injected manager, so this service owns it and nothing else may use it
			// afterwards.
			this._deviceServiceManager.Dispose();
		}

		public IList<DeviceInfo> ListConnectedDevices()
		{
			// A null result becomes an empty list, so callers never get null.
			var connectedDevices = _discoveryClient.ListConnectedDevices(PreferredConnectionType) ?? new List<DeviceInfo>();
			this.AddAuthInfoToAllDevices(connectedDevices);

			return connectedDevices;
		}

		/// <summary>
		/// Each device with connection info gets a new one-item list holding the same
		/// AuthenticationInfo instance, replacing any list it had. Null devices and devices without
		/// ConnectionInfo are skipped. Key Ids go into a dictionary with Add, so two keys sharing
		/// an Id throw ArgumentException.
		/// </summary>
		void
			AddAuthInfoToAllDevices(List<DeviceInfo>
				connectedDevices) // it negotiates the same autherntication info to all devices
		{
			var authInfo = new AuthenticationInfo();
			var availPresharedKeys = this._eltazoHandlerProvider.Instance.GetKeys();
			var presharedKeys = new Dictionary<string, string>();
			foreach (var availPresharedKey in availPresharedKeys)
			{
				presharedKeys.Add(availPresharedKey.Id, availPresharedKey.Key);
			}

			authInfo.PreSharedKeys = presharedKeys;
			foreach (DeviceInfo deviceInfo in connectedDevices)
			{
				if (deviceInfo?.ConnectionInfo != null)
				{
					deviceInfo.ConnectionInfo.AuthInfoList = new List<AuthenticationInfo>
					{
						authInfo
					};
				}
			}
		}

		public DeviceInfo OpenConnection(DeviceInfo deviceInfo, RadioOperation op, BackgroundWorker bgWorker, bool getExtendedDeviceInfo = true)
		{
			if (deviceInfo is null || string.IsNullOrEmpty(deviceInfo.SerialNumber))
			{
				throw new Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.InputParameterError, "deviceInfo");
			}
			// Lists the devices again and requires one with the same serial number; an empty list
			// rejects every serial number.
			if (this.ListConnectedDevices().All(info => info.SerialNumber != deviceInfo.SerialNumber))
			{
				throw new Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.InputParameterError, deviceInfo.SerialNumber);
			}

			// Makes a new accessor for each connection, with progress routed to bgWorker; it
			// replaces the shared accessor used by the other methods.
			_dsAccessor = _deviceServiceManager.GetDeviceOperationService(new ProgressUpdater(bgWorker));
			SessionParameter sessionParameter = null;
			try
			{
				// Only codeplug read, write and update pass a session parameter; all other
				// operations pass null.
				if ((op == RadioOperation.ReadCodeplug) || (op == RadioOperation.WriteCodeplug) || (op == RadioOperation.UpdateCodeplug))
				{
					sessionParameter = new SessionParameter(0, true);
				}

				var sessionID = _dsAccessor.OpenSession(deviceInfo, op, sessionParameter);
				// The session ID is written onto the caller's DeviceInfo; CloseConnection reads it
				// there to tell whether a session is open.
				deviceInfo.ConnectionInfo.SessionID = sessionID;
				if (getExtendedDeviceInfo)
				{
					var xInfo = _dsAccessor.ReadExtendedDeviceInfo(deviceInfo);
					xInfo.ConnectionInfo.SessionID = sessionID;
					DeviceInfo edi;
					if (RuntimeInfo.PACIdentifier == Global.PACIdentifier.PCR)
					{
						// The as cast yields null when the extended info is not a PCRDeviceInfo,
						// and that null is what gets returned.
						edi = xInfo as PCRDeviceInfo;
					}
					else
					{
						throw new LegacyCommonException(CommonErrorCode.GetSecInfoFailed, $"PAC: {RuntimeInfo.PACIdentifier}");
					}

					return edi;
				}

				return deviceInfo;
			}
			catch
			{
				// Any failure, even after the session opened, closes the session before
				// rethrowing. CloseConnection swallows its own errors, so the original exception
				// is the one that propagates.
				this.CloseConnection(deviceInfo);
				throw;
			}
		}

		/// <summary>
		/// Opens a session for opType, passing the current session ID in the parameter, and returns
		/// the new ID; OpenConnection must have run first.
		/// </summary>
		public ushort ResetSessionType(DeviceInfo deviceInfo, RadioOperation opType, ushort currentSessionID)
		{
			var sessionParameter = new SessionParameter(currentSessionID, true);
			return _dsAccessor.OpenSession(deviceInfo, opType, sessionParameter);
		}

		public PbaObject ReadDevice(DeviceInfo deviceInfo, PbaObject referencePba = null, List<ushort> skippedIshTypes = null)
		{
			try
			{
				return _dsAccessor.ReadDevice(deviceInfo, referencePba, skippedIshTypes);
			}
			catch (Exception e)
			{
				throw new Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.Cps2ServiceInvokeExcepion, e);
			}
		}

		public PasswordStatus ValidateLocalPassword(DeviceInfo deviceInfo, string password)
		{
			return _dsAccessor.ValidateLocalPassword(deviceInfo, password);
		}

		public void WriteDevice(DeviceInfo deviceInfo, PbaObject pbaObject)
		{
			try
			{
				_dsAccessor.WriteDevice(deviceInfo, pbaObject);
			}
			catch (CommonException ce)
			{
				// CommonException is mapped by the factory; any other exception becomes a
				// service-invoke Cps2Exception.
				throw CpsCommonErrorWrapFactory.Create(ce);
			}
			catch (Exception e)
			{
				throw new Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.Cps2ServiceInvokeExcepion, e);
			}
		}

		public void UpdateDevice(DeviceInfo deviceInfo, PbaObject pbaObject)
		{
			try
			{
				_dsAccessor.UpdateDevice(deviceInfo, pbaObject, false);
			}
			catch (Exception e)
			{
				throw new Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.CodeplugUpdateFailed, e);
			}
		}

		public void CloseConnection(DeviceInfo deviceInfo, bool resetDevice = true)
		{
			try
			{
				// A session ID of 0 means no session is open, so a call made early or made twice
				// does nothing.
				if (deviceInfo != null && deviceInfo.ConnectionInfo.SessionID != 0)
				{
					// The flag is inverted: resetDevice true passes false to CloseSession.
					_dsAccessor.CloseSession(deviceInfo, !resetDevice);
					// Cleared so a second CloseConnection is a no-op.
					deviceInfo.ConnectionInfo.SessionID = 0;
				}
			}
			catch
			{
			}
		}

		public void EnableDeviceFeature(DeviceInfo deviceInfo, string exchangeData, List<byte[]> featureIDs)
		{
			try
			{
				// A null deviceInfo is ignored. Failures are wrapped with the open-session-failed
				// code, as in the two methods below.
				if (deviceInfo != null)
				{
					_dsAccessor.EnableFxFeature(deviceInfo, exchangeData, featureIDs);
				}
			}
			catch (Exception e)
			{
				throw new Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.DeviceOpenSessionFailed, e);
			}
		}
		public void EnableDeviceFeatures(DeviceInfo deviceInfo, FileItem capabilityFile)
		{
			try
			{
				if (deviceInfo != null)
				{
					_dsAccessor.EnableFeatures(deviceInfo, capabilityFile);
				}
			}
			catch (Exception e)
			{
				throw new Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.DeviceOpenSessionFailed, e);
			}
		}

		public string ReadHashInputAndValidate(DeviceInfo deviceInfo, PbaObject validatePba, List<DataBlockItem> blockList)
		{
			try
			{
				// A null deviceInfo returns an empty string without contacting the device.
				return deviceInfo != null ? _dsAccessor.ReadHashInputAndValidate(deviceInfo, validatePba, blockList) : string.Empty;
			}
			catch (Exception e)
			{
				throw new Cps2Exception(Pritatro.Common.LegacyCustomException.Cps2ErrorCodes.DeviceOpenSessionFailed, e);
			}
		}

		public Global.Constants.RadioUpdateStatus QueryRadioUpdateStatus(DeviceInfo deviceInfo)
		{
			// The accessor's status is cast straight to the local enum, so both enums must keep
			// the same numeric values.
			return (Global.Constants.RadioUpdateStatus) _dsAccessor.QueryRadioUpdateStatus(deviceInfo);
		}

		public ExtendedDeviceInfo ReadExtendedDeviceInfo(DeviceInfo deviceInfo)
		{
			return _dsAccessor.ReadExtendedDeviceInfo(deviceInfo);
		}
	}

	/// <summary>
	/// Adapts operation-service progress events to a BackgroundWorker.
	/// </summary>
	public class ProgressUpdater : IOperationServiceEvent
	{
		private readonly BackgroundWorker _bgWorker;

		public ProgressUpdater(BackgroundWorker bgWorker)
		{
			this._bgWorker = bgWorker;
		}

		public void OnProgress(int percentComplete, ProgressStatus status)
		{
			// BackgroundWorker.ReportProgress throws InvalidOperationException when
			// WorkerReportsProgress is false, so progress is dropped for a null worker or a worker
			// not set to report.
			if (_bgWorker != null && _bgWorker.WorkerReportsProgress)
			{
				this._bgWorker.ReportProgress(percentComplete, status);
			}
		}
	}
}
