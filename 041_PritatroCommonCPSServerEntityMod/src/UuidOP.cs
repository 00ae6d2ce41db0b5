namespace Pritatro.CommonCPS.Server.EntityModel
{
    using System;

    using MassTransit;

    /// <summary>
    /// UUID help
    /// </summary>
    public static class UuidOP
    {
        /// <summary>
        /// Initializes static members of the <see cref="UuidOP"/> class.
        /// </summary>
        static UuidOP()
        {
            // The process id provider has to be set before the first id is made so every id
            // carries the current process id.
            NewId.SetProcessIdProvider(new MassTransit.NewIdProviders.CurrentProcessIdProvider());
            // The first id is made here, at type start, so later calls do not pay the setup cost.
            NewId.NextGuid();
        }

        /// <summary>
        /// Creates a new sequential UUID in SQL compatible byte order.
        /// </summary>
        /// <returns>The new UUID</returns>
        public static Guid NewSequentialGuid()
        {
            // Each id is passed through the byte swap below before it is returned.
            return ConvertToSqlCompatible(NewId.NextGuid());
        }

        /// <summary>
        /// Gets a value indicating whether the UUID is Null.
        /// </summary>
        /// <param name="uuid">The UUID instance</param>
        /// <returns>UUID is null or not</returns>
        public static bool IsNullOrEmpty(this Guid uuid)
        {
            return uuid == Guid.Empty;
        }

        /// <summary>
        /// Gets a value indicating whether the UUID is Null.
        /// </summary>
        /// <param name="uuid">The UUID instance</param>
        /// <returns>UUID is null or not</returns>
        public static bool IsNullOrEmpty(this Guid? uuid)
        {
            // A null Guid? counts as empty, the same as Guid.Empty.
            return uuid == null || uuid == Guid.Empty;
        }

        /// <summary>
        /// Convert to sql UUID compatible
        /// </summary>
        /// <param name="guid">The UUID instance</param>
        /// <returns>The new UUID</returns>
        private static Guid ConvertToSqlCompatible(Guid guid)
        {
            // ToByteArray stores the first three Guid fields little-endian; reversing the 4-, 2-
            // and 2-byte groups swaps each field's byte order so the bytes come back in the order
            // the SQL ordering expects.
            byte[] bytes = guid.ToByteArray();
            Array.Reverse(bytes, 0, 4);
            Array.Reverse(bytes, 4, 2);
            Array.Reverse(bytes, 6, 2);
            return new Guid(bytes);
        }
    }
}
