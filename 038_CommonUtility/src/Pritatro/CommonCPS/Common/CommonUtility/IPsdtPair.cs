namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// The receive and transmit PSDT of a repeater image, compared for an upgrade check.
    /// </summary>
    public interface IPsdtPair
    {
        bool RxTxMatched();

        bool RxTxVersionMatched();

        bool RxTxLayoutMatched();
    }
}
