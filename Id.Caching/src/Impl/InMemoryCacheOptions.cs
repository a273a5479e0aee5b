/*
 * Carries the region name used to pick the backing MemoryCache.
 */
namespace Id.Caching.Impl
{
    public class InMemoryCacheOptions
    {
        public string RegionName { get; set; }
    }
}
