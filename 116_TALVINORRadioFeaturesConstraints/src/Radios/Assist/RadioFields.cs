/*
 * Exposes named settings of one radio identity record as typed values, reading each value from a
 * child field of that record on every property access. The record is located once, on first use,
 * and kept in _radioIndentity. With internalCalling set, it is the parent of the given node;
 * otherwise it is the first record under the top-level "Radios" node. Power limits are addressed
 * by index 1 to 3, which the two power methods turn into field names before the lookup.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using System;

namespace TALVINOR.RadioFeatures.Constraints.Radios.Assist
{
    internal class RadioFields : IRadioFields
    {
        private readonly INode _self;
        private readonly bool _internalCalling;

        /// <summary>
        /// Holds the located record once it is found and stays null until RadioIndentity is first
        /// read; a null lookup result leaves it null, so the search runs again on the next read.
        /// </summary>
        private IRecord _radioIndentity;

        private IRecord RadioIndentity
        {
            get
            {
                if (_radioIndentity == null)
                {
                    // When internalCalling is true the node is taken to sit directly under the
                    // record; a parent that is not an IRecord gives null here.
                    _radioIndentity = _internalCalling
                        ? _self.Parent as IRecord
                        : _self.GetFirstRecordOfTopLevel("Radios");
                }

                return _radioIndentity;
            }
        }

        public int CAINetworkValue => RadioIndentity.GetChildNotNull<IIntegerField>("NETSET_CAINETID").Value;

        public int MinVolumeLevel => RadioIndentity.GetChildNotNull<IIntegerField>("RC_MINVOLLVL").Value;

        public int MaxVolumeLevel => RadioIndentity.GetChildNotNull<IIntegerField>("RC_MAXVOLLVL").Value;

        public bool RC_VOLADJTONEEN => RadioIndentity.GetChildNotNull<IBoolField>("RC_VOLADJTONEEN").Value;

        public bool RD_WELCOMESCRNEN => RadioIndentity.GetChildNotNull<IBoolField>("RD_WELCOMESCRNEN").Value;

        public bool CR_LIGHTSEN => RadioIndentity.GetChildNotNull<IBoolField>("CR_LIGHTSEN").Value;

        public bool FD_KEYPADLOCKOPTIONENABLE => RadioIndentity.GetChildNotNull<IBoolField>("FD_KEYPADLOCKOPTIONENABLE").Value;

        public bool FD_DTMFCAPBL => RadioIndentity.GetChildNotNull<IBoolField>("FD_DTMFCAPBL").Value;

        public bool FD_PRVCPB => RadioIndentity.GetChildNotNull<IBoolField>("FD_PRVCPB").Value;

        public bool FD_ENHPRVCPB => RadioIndentity.GetChildNotNull<IBoolField>("FD_ENHPRVCPB").Value;

        public bool BTFeatureBitChecked => RadioIndentity.GetChildNotNull<IBoolField>("RC_BTFTCK").Value;

        public bool FD_OBCPB => RadioIndentity.GetChildNotNull<IBoolField>("FD_OBCPB").Value;

        public bool CTMSG_TXTMSGEN => RadioIndentity.GetChildNotNull<IBoolField>("CTMSG_TXTMSGEN").Value;

        public string RadioIP => RadioIndentity.GetChildNotNull<IStrField>("NETSET_RDIPADDR").Value;

        public bool FD_VIRTUALCHANNELSTOPCAPABLE => RadioIndentity.GetChildNotNull<IBoolField>("FD_VIRTUALCHANNELSTOPCAPABLE").Value;

        public RadioFields(INode self, bool internalCalling)
        {
            // A null node is rejected at construction, so the lazy lookup later can use _self
            // without its own null check.
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.ArgumentNull, nameof(self));
            _internalCalling = internalCalling;
        }

        /// <summary>
        /// Maps id to a field name first, so an id outside 1 to 3, say 4, throws OutOfRange before
        /// the record is touched; id 2 reads RS_MINTXPWR2.
        /// </summary>
        public decimal GetMinPower(int id) =>
            RadioIndentity.GetChildNotNull<IDecimalField>(id switch
            {
                1 => "RS_MINTXPWR",
                2 => "RS_MINTXPWR2",
                3 => "RS_MINIMUMTXPOWER3",
                _ => throw new LegacyCommonException(CommonErrorCode.OutOfRange, FormattableString.Invariant(
                    $"ID of RS_MINTXPWR shall be 1, 2 or 3, but it is {id}."))
            }).Value;

        public decimal GetMaxPower(int id) =>
            RadioIndentity.GetChildNotNull<IDecimalField>(id switch
            {
                1 => "RS_MAXTXPWR",
                2 => "RS_MAXTXPWR2",
                3 => "RS_MAXIMUMTXPOWER3",
                _ => throw new LegacyCommonException(CommonErrorCode.OutOfRange, FormattableString.Invariant(
                    $"ID of RS_MAXTXPWR shall be 1, 2 or 3, but it is {id}."))
            }).Value;
    }
}
