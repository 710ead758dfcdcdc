/*
 * Gives the current UTC time as milliseconds since the Unix epoch.
 */
using System;

namespace Ace.Http.Performer.Providers
{
    public class TimestampProvider : ITimestampProvider
    {
        public long GetTimestamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
