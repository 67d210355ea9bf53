/*
 * Thin string get and set wrappers over IMemoryCache. GetItem returns null for a missing key;
 * SetItem stores with a 15-minute sliding expiration, so each read renews the entry.
 */
using Microsoft.Extensions.Caching.Memory;
using System;

namespace CalleLio.Helpers
{
    public static class CacheHelper
    {        
        public static string GetItem(IMemoryCache memoryCache, string key)
        {
            memoryCache.TryGetValue(key, out string value);
            return value;
        }

        public static void SetItem(IMemoryCache memoryCache, string key, string value)
        {
            var cacheOptions = new MemoryCacheEntryOptions().SetSlidingExpiration(TimeSpan.FromMinutes(15));
            memoryCache.Set(key, value, cacheOptions);
        }
        
    }
}
