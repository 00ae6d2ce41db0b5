namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The kind of radio model a language pack is for. Numbered in order.
    /// </summary>
    public enum ModelType
    {
        UNKNOWN,
        MOBILE,
    }
}
