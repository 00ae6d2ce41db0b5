/*
 * Supplies the local system clock to components depending on ITimeProvider.
 */
using System;

namespace IdmClient.Providers
{
    public class CurrentTimeProvider : ITimeProvider
    {
        public DateTime Now()
        {
            return DateTime.Now;
        }
    }
}
