/*
 * Info cache keyed by business key that can also return the raw data.
 */
using Id.Service.Base;

namespace Id.Service.Cache;
public interface IInfoCache<TKey, TData, TInfo> : Common.Tools.ICache<TKey, TInfo>
	where TKey: BusinessKey<TData>
	where TData : class
{
	Task<TData?> GetRawValue(TKey key);
}
