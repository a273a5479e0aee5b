/*
 * Reads stored DataTp records through a manager, maps them to Tp, and wraps each read in
 * overridable access hooks. Get fetches by id, GetByCode by a business key turned into a
 * primary-key predicate, and GetAll by FindOptions whose paging is synced with the current HTTP
 * request. Subclasses override the empty Check hooks to stop a read, CompleteObjects to enrich
 * mapped results, and DoGet or DoGetAll to change the queries. Get and GetByCode log and rethrow
 * every error except DataNotFoundException, while GetAll logs all errors.
 */
using Id.Common.Exceptions.Data;
using Id.Common.Factory;
using Id.Common.Mapping;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Service.WebApiCore.Tools;
using NLog;

namespace Id.Service.Base;

public abstract class BasicDataReader<Tp, DataTp, KeyType>(IDalWrapper dal)
	where DataTp : class
{
	protected IDalWrapper dal = dal;

	private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
	public delegate IManager<DataTp, KeyType> DataManagerCreator();

	/// <summary>
	/// The default resolves a manager from ManagerFactory on each call, logs a FactoryException and
	/// rethrows it wrapped in ApplicationException. The public setter lets callers swap in another
	/// source.
	/// </summary>
	public DataManagerCreator ManagerCreator { get; set; } = () => {
		try
		{
			return ManagerFactory.GetManager<IManager<DataTp, KeyType>>();
		}
		catch (FactoryException e)
		{
			Logger.Error(e, "Cannot find manager for type {EntityType}", typeof(DataTp).Name);
			throw new ApplicationException("Cannot find data manager", e);
		}
	};

	/// <summary>
	/// Called once per read, so each read uses whatever ManagerCreator returns at that moment.
	/// </summary>
	protected virtual IManager<DataTp, KeyType> GetDataManager()
	{
		return ManagerCreator();
	}

	public async Task<Tp> Get(KeyType id, CancellationToken cancellationToken = default)
	{
		await CheckOptionAccess().ConfigureAwait(false);

		try
		{
			DataTp r = await GetDataManager().GetAsync(dal.Dal, id, cancellationToken).ConfigureAwait(false);
			var result = MapperFacade.Map<DataTp, Tp>(r, new DalMappingContext(dal.Dal));

			// Unlike GetByCode, the access check here runs before the null test, so an override
			// may receive a null result.
			await CheckDataAccess(result, cancellationToken).ConfigureAwait(false);

			if(result == null)
				throw new DataNotFoundException();

			return result;
		}
		catch (Exception e) when (e is not DataNotFoundException)
		{
			Logger.Error(e, "Error in get : {Message}", e.Message);
			throw;
		}
	}

	/// <summary>
	/// Empty hooks complete at once. Each read awaits CheckOptionAccess before its try block, so
	/// whatever it throws is not logged here.
	/// </summary>
	protected virtual async Task CheckOptionAccess(CancellationToken cancellationToken = default)
	{
	}

	protected virtual async Task CheckDataAccess(Tp data, CancellationToken cancellationToken = default)
	{
	}

	protected virtual async Task CheckDataKeyAccess(BusinessKey<DataTp> key, CancellationToken cancellationToken = default)
	{
	}

	public async Task<Tp> GetByCode(BusinessKey<DataTp> key, CancellationToken cancellationToken = default)
	{
		await CheckOptionAccess(cancellationToken).ConfigureAwait(false);
		await CheckDataKeyAccess(key, cancellationToken).ConfigureAwait(false);

		try
		{
			IManager<DataTp, KeyType> manager = GetDataManager();

			DataTp r = await DoGet(manager, key, cancellationToken).ConfigureAwait(false);
			var result = MapperFacade.Map<DataTp, Tp>(r, new DalMappingContext(dal.Dal));

			if(result == null)
				throw new DataNotFoundException();
			
			await CheckDataAccess(result, cancellationToken).ConfigureAwait(false);

			// CompleteObjects takes a list, so the single result is wrapped in a one-item list.
			await CompleteObjects(new List<Tp> {result}, cancellationToken).ConfigureAwait(false);

			return result;
		}
		catch (Exception e) when (e is not DataNotFoundException)
		{
			Logger.Error(e, "Error in get for object type {EntityInfo} : {Message}", typeof(Tp).Name, e.Message);
			throw;
		}
	}

	protected virtual async Task<DataTp> DoGet(IManager<DataTp, KeyType> manager, BusinessKey<DataTp> key, CancellationToken cancellationToken = default)
	{
		// FirstOrDefaultAsync yields null when no row matches the key's predicate.
		return await manager.GetQuery(dal.Dal)
			.Where(key.ToPrimaryKey().ToPredicate())
			.FirstOrDefaultAsync(cancellationToken)
			.ConfigureAwait(false);
	}

	public async Task<IList<Tp>> GetAll(FindOptions options = null, CancellationToken cancellationToken = default)
	{
		await CheckOptionAccess(cancellationToken).ConfigureAwait(false);
		try
		{
			IManager<DataTp, KeyType> manager = GetDataManager();

			var helper = new PaginationHelper(typeof(Tp).Name, HttpHelper.HttpContext);
			// A null options argument becomes a fresh FindOptions, so callers may omit it.
			if(options == null) {
				options = new FindOptions();
			}
			// Without caller paging, the query uses the helper's options. The helper is built from
			// the type name and current HTTP context. Otherwise the caller's paging replaces the
			// helper's, so the headers written later match the query actually run.
			if(options.Paging == null) {
				options.Paging = helper.Options;
			}
			else {
				helper.Options = options.Paging;
			}

			IList<DataTp> r = await DoGetAll(manager, options, cancellationToken).ConfigureAwait(false);
			var result = MapperFacade.MapList<DataTp, Tp>(r, new DalMappingContext(dal.Dal));

			// Paging headers are written only after DoGetAll and mapping succeed.
			helper.SetPagingHeaders();
			
			await CompleteObjects(result, cancellationToken).ConfigureAwait(false);
			
			return result;
		}
		catch (Exception e)
		{
			Logger.Error(e, "Error in get for object type {EntityInfo} : {Message}", typeof(Tp).Name, e.Message);
			throw;
		}
	}

	protected virtual async Task CompleteObjects(IList<Tp> result, CancellationToken cancellationToken = default)
	{
	}

	protected virtual async Task<IList<DataTp>> DoGetAll(IManager<DataTp, KeyType> manager, FindOptions options, CancellationToken cancellationToken = default)
	{
		return await manager.GetQuery(dal.Dal, options)
			.ReadOnly()
			.ToListAsync(cancellationToken)
			.ConfigureAwait(false);
	}
}
