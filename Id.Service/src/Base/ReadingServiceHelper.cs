/*
 * Reads data entities through a manager and maps them to info objects. For lists it first
 * initializes many-to-one associations down to a chosen depth. Mappers are resolved once in the
 * constructor, while the manager is resolved on every call through the settable ManagerCreator.
 * GetAllWithOptions merges header paging with the caller's options, queries, and walks each
 * result's associations with an AssociationInitContext whose path is pushed and popped per field.
 * It then writes paging headers. Errors are logged and rethrown.
 */
using System;
using Id.Common.Factory;
using Id.Common.Meta;
using Id.Common.Mapping;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Service.WebApiCore.Tools;
using NLog;
using Id.Common.Query;
using System.Reflection;
using System.Configuration;

namespace Id.Service.Base;
[Obsolete("Use Id.Service.Base.BasicDataReader instead")]
public class ReadingServiceHelper<Tp, DataTp, KeyType>
	where Tp : class
	where DataTp : class
{
	private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
	protected IGenericMapper<DataTp, Tp> dataToInfo;
	protected IGenericMapper<Tp, DataTp> infoToData;

	public delegate IManager<DataTp, KeyType> DataManagerCreator();

	/// <summary>
	/// The default resolves through ManagerFactory on every call and turns a lookup failure into
	/// ConfigurationErrorsException.
	/// </summary>
	public DataManagerCreator ManagerCreator { get; set; }

	public ReadingServiceHelper()
	{
		var mapperFactory = new MapperFactory();
		try
		{
			dataToInfo = mapperFactory.GetMapper<DataTp, Tp>();
		}
		catch (FactoryException e)
		{
			Logger.Error(e, "Cannot find data ({DataType}) to info {EntityType} mapper", typeof(DataTp).Name, typeof(Tp).Name);
			throw new ConfigurationErrorsException("Cannot find data to info mapper", e);
		}

		// Outside the try above, so a FactoryException from this lookup propagates as it is.
		infoToData = mapperFactory.GetMapper<Tp, DataTp>(true);
		ManagerCreator = () =>
		{
			try
			{
				return ManagerFactory.GetManager<IManager<DataTp, KeyType>>();
			}
			catch (FactoryException e)
			{
				Logger.Error(e, "Cannot find manager for type {DataType}", typeof(Tp).Name);
				throw new ConfigurationErrorsException("Cannot find data manager", e);
			}
		};
	}

	protected virtual IManager<DataTp, KeyType> GetDataManager()
	{
		return ManagerCreator();
	}

	public async Task<Tp> Get(ILanteNiaDal dal, KeyType id, CancellationToken cancellationToken = default)
	{
		try
		{
			var data = await GetDataManager().GetAsync(dal, id ?? default, cancellationToken).ConfigureAwait(false);
			return dataToInfo.Transform(data, new DalMappingContext(dal));
		}
		catch (Exception e)
		{
			Logger.Error(e, "Error in get for object type {EntityInfo} : {Message}", typeof(Tp).Name, e.Message);
			throw;
		}
	}

	public async Task<Tp> GetByCode(ILanteNiaDal dal, BusinessKey<DataTp> key, CancellationToken cancellationToken = default)
	{
		try
		{
			// Filters by the predicate built from the business key's primary key and maps the
			// first match, or the default when nothing matches.
			var data = await GetDataManager().GetQuery(dal).Where(key.ToPrimaryKey().ToPredicate()).FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);
			return dataToInfo.Transform(data, new DalMappingContext(dal));
		}
		catch (Exception e)
		{
			Logger.Error(e, "Error in get for object type {EntityInfo} : {Message}", typeof(Tp).Name, e.Message);
			throw;
		}
	}

	public async Task<List<Tp>> GetAll(ILanteNiaDal dal, CancellationToken cancellationToken = default)
	{
		return await GetAllWithOptions(dal, null, cancellationToken).ConfigureAwait(false);
	}

	public async Task<List<Tp>> GetAllWithOptions(ILanteNiaDal dal, FindOptions options, CancellationToken cancellationToken = default)
	{
		try
		{
			var manager = GetDataManager();
			var helper = new PaginationHelper(typeof(Tp).Name, HttpHelper.HttpContext);

			if (options == null)
			{
				options = new FindOptions();
			}

			// Caller paging wins and header paging fills the gap. Either way helper.Options is the
			// same object the query receives, so any TotalCount the manager sets on it is what
			// SetPagingHeaders reports.
			if (options.Paging == null)
			{
				options.Paging = helper.Options;
			}
			else
			{
				helper.Options = options.Paging;
			}

			var datas = await manager.GetAllAsync(dal, options, cancellationToken).ConfigureAwait(false);
			var tps = new List<Tp>();
			var context = new AssociationInitContext();
			if (options != null)
			{
				context.Associations = options.Associations;
			}

			// Computed once for the whole list, since every result shares this context.
			context.Depth = GetGraphDepth(options);

			foreach (var dt in datas)
			{
				// Each result starts from an empty path, so association paths are measured from
				// the root entity.
				context.CurrentPath = new AssociationPath();
				InitializeAssociations(dt, dal, context);
				tps.Add(dataToInfo.Transform(dt, new DalMappingContext(dal)));
			}

			helper.SetPagingHeaders();
			return tps;
		}
		catch (Exception e)
		{
			Logger.Error(e, "Error in get : " + e.Message);
			throw;
		}
	}

	/// <summary>
	/// Starts at 1, takes GraphDepth when given and is then raised to the deepest requested
	/// association. GraphDepth 1 with associations of depth 1 and 3 yields 3.
	/// </summary>
	private int GetGraphDepth(FindOptions? options)
	{
		var res = 1;
		if (options != null)
		{
			if (options.GraphDepth.HasValue)
			{
				res = options.GraphDepth.Value;
			}

			if (options.Associations != null)
			{
				var newDepth = 0;
				foreach (var p in options.Associations)
				{
					newDepth = Math.Max(newDepth, p.GetDepth());
				}

				res = Math.Max(res, newDepth);
			}
		}

		return res;
	}

	protected class AssociationInitContext
	{
		public IList<AssociationPath>? Associations { get; set; }

		public int Depth { get; set; }

		public AssociationPath CurrentPath { get; set; }

		/// <summary>
		/// True when recursing below the current path can still do work. Without an association
		/// list that holds while the depth limit exceeds the path depth; with one, some listed path
		/// must extend past the current one.
		/// </summary>
		public bool HasMoreDepth()
		{
			if (Depth > CurrentPath.GetDepth() && Associations == null)
			{
				return true;
			}

			if (Associations != null)
			{
				foreach (var p in Associations)
				{
					if (p.StartsWith(CurrentPath) && p.GetDepth() > CurrentPath.GetDepth())
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Decides whether the field just pushed is initialized: within the depth limit when no
		/// list is given, otherwise only if a listed path StartsWith the current path.
		/// </summary>
		public bool IsCurrentPathConcerned()
		{
			if (Associations == null)
			{
				return Depth >= CurrentPath.GetDepth();
			}

			foreach (var p in Associations)
			{
				if (p.StartsWith(CurrentPath))
				{
					return true;
				}
			}

			return false;
		}
	}

	protected void InitializeAssociations(object data, ILanteNiaDal dal, AssociationInitContext context)
	{
		if (data == null)
		{
			return;
		}

		var meta = GetMeta(data.GetType());
		if (meta == null)
		{
			return;
		}

		// Only many-to-one fields are followed. The push before and pop after each field keep
		// CurrentPath matching the nesting level, so the pop must run even when a field is
		// skipped.
		foreach (var f in meta.GetFieldsByType(AssociationKind.ManyToOne))
		{
			context.CurrentPath.Push(f.Name);
			if (context.IsCurrentPathConcerned())
			{
				dal.Initialize(data, f.Name);
				if (context.HasMoreDepth())
				{
					var val = GetValue(data, f.Name);
					if (val != null)
					{
						// Collection elements are visited one by one under the same path, so each
						// is judged against the same association prefix.
						if (val is System.Collections.IEnumerable)
						{
							foreach (var v in (System.Collections.IEnumerable)val)
							{
								InitializeAssociations(v, dal, context);
							}
						}
						else
						{
							InitializeAssociations(val, dal, context);
						}
					}
				}
			}

			context.CurrentPath.Pop();
		}
	}

	/// <summary>
	/// Metadata comes from a public static Meta property on the entity type, and types without it
	/// are skipped by the caller.
	/// </summary>
	private static MetaData GetMeta(Type tp)
	{
		var prop = tp.GetProperty("Meta", BindingFlags.Static | BindingFlags.Public);
		if (prop == null)
		{
			return null;
		}

		return(MetaData)prop.GetValue(null, null);
	}

	private static object GetValue(object data, string fieldName)
	{
		if (data == null)
		{
			return null;
		}

		var ih = Common.Introspection.IntrospectionHelper.GetIntrospectionHelper(data.GetType());
		return ih.Get(data, fieldName);
	}
}
