/*
 * Wraps a node to answer questions about fields of the first SignalingSystems top-level record. It
 * looks that record up on first use and caches it for later calls. The constructor rejects a null
 * node with a LegacyCommonException.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
namespace TALVINOR.RadioFeatures.Constraints.SignalingSystems.Assist;

internal class SignalingSystemsFields : ISignalingSystemsFields
{
	private readonly INode _self;

	private IRecord _signalingSystems;

	private IRecord SignalingSystems
	{
		get
		{
			if (_signalingSystems is null)
			{
				_signalingSystems = _self.GetFirstRecordOfTopLevel(nameof(SignalingSystems));
			}
			return _signalingSystems;
		}
	}

	public SignalingSystemsFields(INode self)
	{
		_self = self ?? throw new LegacyCommonException(CommonErrorCode.EC_CPSConstraintParemeterError, "self");
	}

	public bool FiveToneEmergencyAlarmTypeEquals(params string[] values)
	{
		return (SignalingSystems.GetChild("RC_5TONEEMEERGENCYALARMTYPE") as IListField).ListFieldEquals(values);
	}
}
