/*
 * A message raised against a node in the element tree, carrying a level, an error code and
 * optional text parameters. ItemPath and ItemValue are computed from the node each time they are
 * read, so they follow later changes to Item. ToString shows only the level and the code; the node
 * and the parameters are left out.
 */
using System;
using System.Globalization;
using Pritatro.Common.LegacyCustomException;

namespace BL.Core.Interface
{
    public class CPSMessage
    {
        /// <summary>
        /// Error is the initial value, and the private constructor keeps it; both public
        /// constructors overwrite it with their argument.
        /// </summary>
        public MessageLevel MessageLevel
        {
            get;
            set;
        } = MessageLevel.Error;

        #region CTor

        /// <summary>
        /// parameters stays null with this constructor.
        /// </summary>
        public CPSMessage(INode blNode, MessageLevel msgLevel, CPSErrorCodes msgCode)
        {
            this.MessageLevel = msgLevel;
            this.MsgCode = msgCode;
            this.Item = blNode;
        }

        private CPSMessage()
        {
        }

        public CPSMessage(INode blNode, MessageLevel messageLevel, CPSErrorCodes errorCodeID, string[] parameters)
        {
            this.Item = blNode;
            this.MessageLevel = messageLevel;
            this.MsgCode = errorCodeID;
            this.parameters = parameters;
        }
        #endregion

        /// <summary>
        /// The message levels as numbers, the way older callers pass them (MessageLevel's order).
        /// </summary>
        public static class ErrorLevel
        {
            public const int Error = (int)MessageLevel.Error;
        }

        public bool IsInternalError { get; set; }

        public CPSErrorCodes MsgCode { get; private set; }

        public string[] parameters { get; set; }

        public string ItemPath
        {
            get
            {
                string strPath = null;

                // With no node attached, the path is null rather than an empty string.
                if (this.Item != null)
                {
                    strPath = this.Item.FullName;
                }

                return strPath;
            }
        }

        public string ItemValue
        {
            get
            {
                String strVal = null;
                if (Item != null)
                {
                    // IListField is tested before IField, so a node that matches both takes the
                    // internal-value path instead of the culture-insensitive string.
                    if (Item is IListField)
                    {
                        strVal = (Item as IField).GetFieldInternalValue().ToString() ;
                    }
                    else if (Item is IField)
                    {
                        strVal = (Item as IField).StrValueCultureInsensitive;
                    }
                    else if (Item is IRecord)
                    {
                        strVal = (Item as IRecord).UUID;
                    }
                    else if (Item is IRecSet)
                    {
                        strVal = (Item as IRecSet).Name;
                    }
                    else
                    {
                        // Any node that is set but is not a field, record or record set makes
                        // reading ItemValue throw; a null Item returns null instead.
                        throw new NotSupportedException("unknown type.");
                    }
                }

                return strVal;
            }
        }

        public INode Item { get; set; }

        /// <summary>
        /// Used to provide the display string for warning/error messages.
        /// </summary>
        public override string ToString()
        {
            // Produces, for example, " Error: SOME_CODE", including the leading space.
            return string.Format(CultureInfo.InvariantCulture, " {0}: {1}",
                MessageLevel.ToString(), MsgCode.ToString());
        }
    }
}
