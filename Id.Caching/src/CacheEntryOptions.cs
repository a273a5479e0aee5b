/*
 * Describes when a cache entry expires: at a fixed time, a span after it is stored, or after an
 * idle span that renews on each read. A static method starts an instance with one rule, and the Or
 * methods set another rule on the same object and return it so rules chain. With no rule set, the
 * entry has no time-based expiry.
 */
using Id.Common.Exceptions;

using System;

namespace Id.Caching
{
    public class CacheEntryOptions
    {
        public DateTimeOffset? AbsoluteExpiration { get; set; }

        public TimeSpan? AbsoluteExpirationRelativeToNow { get; set; }
        
        public TimeSpan? SlidingExpiration { get; set; }

        public static CacheEntryOptions DoesNotExpire()
        {
            return new CacheEntryOptions();
        }

        public static CacheEntryOptions ExpireAt(DateTimeOffset offset)
        {
            return new CacheEntryOptions
            {
                AbsoluteExpiration = offset
            };
        }

        public static CacheEntryOptions ExpireIn(TimeSpan timeSpan)
        {
            return new CacheEntryOptions
            {
                AbsoluteExpirationRelativeToNow = timeSpan
            };
        }

        public static CacheEntryOptions ExpireAfter(TimeSpan timeSpan)
        {
            return new CacheEntryOptions
            {
                SlidingExpiration = timeSpan
            };
        }

        /// <summary>
        /// Mutates and returns this instance. For example, ExpireIn(10 min).OrAfter(2 min) on the
        /// in-memory cache drops an entry after 2 idle minutes or 10 minutes after it is stored,
        /// whichever comes first.
        /// </summary>
        public CacheEntryOptions OrAt(DateTimeOffset offset)
        {
            AbsoluteExpiration = offset;
            return this;
        }

        public CacheEntryOptions OrIn(TimeSpan timeSpan)
        {
            AbsoluteExpirationRelativeToNow = timeSpan;
            return this;
        }

        public CacheEntryOptions OrAfter(TimeSpan timeSpan)
        {
            SlidingExpiration = timeSpan;
            return this;
        }
    }
}
