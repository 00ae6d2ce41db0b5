namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Represents an item that indicates a Clipboard warning.
    /// <seealso cref="WarningResultItem"/>.
    /// </summary>
    public class ClipboardWarningResultItem : WarningResultItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClipboardWarningResultItem"/> class.
        /// </summary>
        /// <param name="guiPath">The GUI path.</param>
        /// <param name="msgType">Type of the MSG.</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="description">The description.</param>
        public ClipboardWarningResultItem(RfGuiPath guiPath, MessageType msgType, string errorCode, string description)
                : base(guiPath, msgType, errorCode, description)
        {
        }
    }
}
