/*
 * Caches TInfo views under business keys on top of a data cache of raw TData under primary keys.
 * On a miss, the key is turned into its primary key, the record is read from the data cache and
 * then transformed by the mapper. GetRawValue returns the unmapped record through the same path.
 */
using System.Threading.Tasks;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Tools;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Service.Base;
using NLog;
using ZiggyCreatures.Caching.Fusion;

namespace Id.Service.Cache;

public class InfoCache<TKey, TData, TInfo, TManager> : Cache<TKey, TInfo>, IInfoCache<TKey, TData, TInfo>
	where TKey : BusinessKey<TData>
    where TData : class
    where TManager : class, IManager<TData, uint>
{
	private ICache<IPrimaryKey<TData>, TData> dataCache;
	private IGenericMapper<TData, TInfo> mapper;
	
	public InfoCache(ILanteNiaDal dal) 
	{
		dataCache = ManagerFactory.CreateDataCache<TData, uint, TManager>(dal);
		mapper = new MapperFactory().GetMapper<TData, TInfo>(true);

		// Assigned after both fields are set, so lookups that miss always find the data cache and
		// mapper ready.
		OnMiss = async key =>
		{
			TData obj = await dataCache.Get(key.ToPrimaryKey()).ConfigureAwait(false);
			return mapper.Transform(obj);
		};
	}

	public async Task<TData> GetRawValue(TKey key)
	{
		return await dataCache.Get(key.ToPrimaryKey()).ConfigureAwait(false);
	}
}
