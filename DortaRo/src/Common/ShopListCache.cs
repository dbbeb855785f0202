/*
 * Stores and reads objects in the process-wide ASP.NET cache (HttpRuntime.Cache) under string
 * keys. Entries written by one method can be read by any other caller in the same application
 * domain.
 */
using System;

namespace DortaRo.Common
{
    public class ShopListCache
    {
        //添加
        public static void SetCache(String cacheKey, object objectData)
        {
            System.Web.Caching.Cache cache = System.Web.HttpRuntime.Cache;
            // Insert replaces any entry already stored under the same key rather than failing. The
            // entry has no expiration, so it stays until evicted or overwritten.
            cache.Insert(cacheKey, objectData);
        }

        // 添加
        public static void SetCache(String cacheKey, object objectData,
             DateTime overdueTime, TimeSpan timeSpan)
        {
            System.Web.Caching.Cache cache = System.Web.HttpRuntime.Cache;
            // ASP.NET rejects an entry that has both an absolute and a sliding expiration. Callers
            // pass Cache.NoAbsoluteExpiration or Cache.NoSlidingExpiration for one of the two.
            cache.Insert(cacheKey, objectData, null, overdueTime, timeSpan);
        }

        //查询
        public static object GetCache(string cacheKey)
        {
            System.Web.Caching.Cache cache = System.Web.HttpRuntime.Cache;
            // Returns null when the key was never stored, has expired or was evicted.
            return cache[cacheKey];
        }


    }
}
