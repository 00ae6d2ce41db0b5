/*
 * Yields a 16-bit hardware ID. The ID is either read from the device as two big-endian bytes at a
 * fixed address or overridden by two entries in the options database. Init runs from both
 * constructors and decides the mode once per instance. When forcing is active, ExecuteMessage
 * reports MSG_OPOK without touching the transport, and HwID returns the configured value instead
 * of the read one.
 */
using System;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    public class SBEPGetHwID:SBEPBaseRead
    {
        ushort _myHwID;
        /// <summary>
        /// True only when the force option is exactly "True" and the value option parses as hex;
        /// Init clears it in every other case.
        /// </summary>
        bool _forceHwId = false;
        ushort _forceHwIdValue = 0;

        readonly uint HW_ID_ADDRESS = 0xFFFFFF01;
        readonly ushort HW_ID_LENGTH = 2;

        public SBEPGetHwID() : base()
        {
            Init();
        }

        public SBEPGetHwID(ICommunicationPipe transPipe) : base()
        {
            TransportPipe = transPipe;
            Init();
        }

        public ushort HwID
        {
            get
            {
                return _forceHwId ? _forceHwIdValue : _myHwID;
            }
        }

        #region SBEPMessage Members
        public override void ExecuteMessage()
        {
            // Forced mode short-circuits everything: no timestamp label, no base read and no
            // performance log, and _myHwID stays 0.
            if (_forceHwId)
            {
                OperationResult = TetraMsgOpResult.MSG_OPOK;
                return;
            }

            LoggerUtil.SetTimeStampLabel("SBEPProtocol.GetHwID");

            base.ExecuteMessage(); 

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                byte[] hwIdBytes = ReceivedData;    
                // Big-endian decode: received bytes 0x03 0x1F give HwID 0x031F (799).
                _myHwID = (ushort)(hwIdBytes[0] << 8 | hwIdBytes[1]);            
            }
            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                "SBEPProtocol.GetHwID", "");
        }

        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, ushort uOpCode) 
        {
            base.ParseReplyMessage(buffer, uOpCode);

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                byte[] hwIdBytes = ReceivedData;
                _myHwID = (ushort)(hwIdBytes[0] << 8 | hwIdBytes[1]);
            }

            return OperationResult;
        }

        #endregion

        private void Init()
        {
            InternalStartAddress = HW_ID_ADDRESS;
            ExpectedReadLength = HW_ID_LENGTH;
            _myHwID = 0;

            // Both options are read only here, at construction, so a later change in the options
            // database affects only instances created afterwards.
            string optionsHwIdValue = OptionsDatabaseSingleton.Instance.GetValue(TetraCommConstants.OPTIONS_SERVICE_SECTION, TetraCommConstants.OPT_HWID_VALUE);
            string optionsForceHwId = OptionsDatabaseSingleton.Instance.GetValue(TetraCommConstants.OPTIONS_SERVICE_SECTION, TetraCommConstants.OPT_FORCE_HWID);

            if (!String.IsNullOrEmpty(optionsForceHwId))
            {
                // bool.ToString() gives "True", so the comparison is case-sensitive: "True"
                // enables forcing, while "true" or "1" leave it off.
                _forceHwId = optionsForceHwId == true.ToString();
            }
            else
            {
                _forceHwId = false;
            }

            if (_forceHwId)
            {
                if (String.IsNullOrEmpty(optionsHwIdValue))
                {
                    _forceHwId = false;
                    _forceHwIdValue = 0;
                    return;
                }

                try
                {
                    // The value is parsed as hexadecimal, so "1A2B" gives 0x1A2B. Text that is not
                    // hex, or is above FFFF, throws, and the catch falls back to reading the ID
                    // from the device.
                    _forceHwIdValue = Convert.ToUInt16(optionsHwIdValue, 16);
                }
                catch
                {
                    _forceHwId = false;
                    _forceHwIdValue = 0;
                }
            }
            else
            {
                _forceHwIdValue = 0;
            }
        }
    }
}
