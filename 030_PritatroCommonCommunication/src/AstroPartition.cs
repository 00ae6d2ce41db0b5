namespace Pritatro.Common.Communication
{
    /// <summary>
    /// AstroPartition
    /// </summary>
    internal enum AstroPartition : byte
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Application
        /// </summary>
        Application = 0xD0,
        /// <summary>
        /// Security
        /// </summary>
        Security = 0xD4,
        /// <summary>
        /// Ucl
        /// </summary>
        Ucl = 0xD2, 
	}
}
