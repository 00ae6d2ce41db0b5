/*
 * Abstraction over the current time, injected into the token cache for expiry checks.
 */
using System;

namespace IdmClient.Providers
{
    public interface ITimeProvider
    {
        DateTime Now();
    }
}
