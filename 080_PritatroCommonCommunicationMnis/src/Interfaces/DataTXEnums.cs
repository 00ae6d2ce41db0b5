namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    /// <summary>
    /// Bits 4-7 of the third DataTX flags byte. No caller names a value: requests leave it at 0.
    /// </summary>
    public enum ConfirmationType : byte
    {
    }

    /// <summary>
    /// Bits 6-7 of the fourth DataTX flags byte. No caller names a value: requests leave it at 0.
    /// </summary>
    public enum DatePriority : byte
    {
    }
}
