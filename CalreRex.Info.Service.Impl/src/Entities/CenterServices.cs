using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Entities;
using Id.Common.Exceptions.Data;
using Id.Common.Math;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Impl.Base;
using Id.Service.Signalr;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Entities
{
	/// <summary>
	/// The describes a service manager for wrappers to Centers
	/// </summary>
	[ApiController]
	[Route( "CentreServices" )]
	[ApiExplorerSettings( GroupName = "Entities" )]
	public class CenterServices : ControllerBase, ICenterServices
	{
		private IDalApports dal;

		public CenterServices( IDalApports dal )
		{
			this.dal = dal;
		}

		///<summary>
		///This service gets a Center by its id
		/// </summary>
		/// <param name="id">The id of the Center</param>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="403">If center is not authorized to current user</response>
		/// <response code="404">Entity does not exist with given code</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "{id}" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 403, description: "If center is not authorized to current user" )]
		[SwaggerResponse( statusCode: 404, description: "Entity does not exist with given code" )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public async Task<CenterInfo> Get( string id )
		{
			UserContext userContext = UserHelper.CreateUserContext();
			// Checks the user's right to the center before reading, so a user without that right
			// is refused even when the code does not exist.
			await new DataAccessHelper( dal.Dal, userContext ).CheckPressCenterAuthorized( id );
			var helper = new ReadingServiceHelper<CenterInfo, pcentre, uint>();
			var data = await helper.GetByCode(dal.Dal, new CenterKey { Code = id });
			// An unknown code is turned into DataNotFoundException instead of returning null.
			if( data == null )
				throw new DataNotFoundException();
			return data;
		}

		///<summary>
		///This service gets all the Centers
		/// </summary>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public async Task<IList<CenterInfo>> GetAll()
		{
			UserContext userContext = UserHelper.CreateUserContext();
			EntityRights droits = new EntityRights( dal.Dal, userContext );

			var findOptions = new FindOptions();

			// Users without a center restriction get every center. Restricted users only get the
			// codes the rights lookup allows.
			if (userContext.WithRestrictionOnCenters())
            {
				var centresAutorises = await droits.GetAuthorizedCenters();
				// A restricted user with no authorized center gets null rather than an empty list.
				// Without this the In filter would receive an empty list.
				if (centresAutorises == null || centresAutorises.Count == 0) { return null; }
				findOptions.AddCriterion(Criteria.In("CODCEN_CN", centresAutorises));
			}

			var helper = new ReadingServiceHelper<CenterInfo, pcentre, uint>();
			return await helper.GetAllWithOptions(dal.Dal, findOptions);
		}

		///<summary>
		///This service finds all Centers corresponding to the filters
		/// </summary>
		/// <param name="model">The filters on Centers</param>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpPost]
		[Route( "find/" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public async Task<IList<CenterInfo>> FindCenters(FindCentersModel model)
		{
            UserContext userContext = UserHelper.CreateUserContext();
            EntityRights droits = new EntityRights(dal.Dal, userContext);

            // Filters come from the request. With null filters there are no criteria, so the
            // result is narrowed only by the center restriction below.
            var findOptions = CreateFindOptions(model.Filters);

            if (userContext.WithRestrictionOnCenters())
            {
                var centresAutorises = await droits.GetAuthorizedCenters();
                // Returns null in the same case as GetAll, before the filter query runs.
                if (centresAutorises == null || centresAutorises.Count == 0) { return null; }
                findOptions.AddCriterion(Criteria.In("CODCEN_CN", centresAutorises));
            }

            var helper = new ReadingServiceHelper<CenterInfo, pcentre, uint>();
			IList<CenterInfo> centers = await helper.GetAllWithOptions(dal.Dal, findOptions);
			if( model.Options != null )
			{
				// Sorting only happens when DistanceOrder is true; null counts as false. The order
				// is otherwise left as the query gives it.
				if( model.Options.DistanceOrder ?? false )
				{
					centers = SortByDistance( centers, model.Options.Coordinates );
				}
			}

			return centers;
		}

		private FindOptions CreateFindOptions( CenterFilters filtres )
		{
			var options = new FindOptions();
			if( filtres != null )
			{
				if( ! string.IsNullOrEmpty( filtres.Company ) )
				{
					// With a company filter, centers with an empty company code still match,
					// because they are treated as common to all companies. For example, Company
					// "X" matches rows whose CODSOC_SO is "" or "X".
					options.AddCriterion( Id.Common.Query.Criteria.Criteria.Or(
						Id.Common.Query.Criteria.Criteria.Equals( "CODSOC_SO", "" ),
						Id.Common.Query.Criteria.Criteria.Equals( "CODSOC_SO", filtres.Company )
					) );
				}
				// Each flag is applied only when it has a value, so leaving a flag out means it is
				// not filtered, rather than treated as false.
				if( filtres.WeighingCenter.HasValue )
					options.AddCriterion( Id.Common.Query.Criteria.Criteria.Equals( "CENPES_CN", filtres.WeighingCenter.Value ) );
				if( filtres.PressingCenter.HasValue )
					options.AddCriterion( Id.Common.Query.Criteria.Criteria.Equals( "CENPRE_CN", filtres.PressingCenter.Value ) );
				if( filtres.Deposit.HasValue )
					options.AddCriterion( Id.Common.Query.Criteria.Criteria.Equals( "CENDEP_CN", filtres.Deposit.Value ) );
				if( filtres.Storage.HasValue )
					options.AddCriterion( Id.Common.Query.Criteria.Criteria.Equals( "CENSTK_CN", filtres.Storage.Value ) );
			}
			return options;
		}

		/// <summary>
		/// Sorts centers from nearest to farthest from the given coordinates, which hold latitude
		/// in Item1 and longitude in Item2. Distances are calculated once per center and not inside
		/// the comparison.
		/// </summary>
		private IList<CenterInfo> SortByDistance( IList<CenterInfo> centres, System.Tuple<double, double> coordonnees )
		{
			IDictionary<string, double> distances = new Dictionary<string, double>();
			foreach( var c in centres )
			{
				Coordinate c1 = new Coordinate( c.Latitude, c.Longitude );
				// The reference point is the same for every center.
				Coordinate c2 = new Coordinate( coordonnees.Item1, coordonnees.Item2 );
				// Distances are keyed by center code, so a repeated code in the list makes Add
				// throw.
				distances.Add( c.Code, c1.GetDistanceTo( c2 ) );
			}

			// OrderBy is a stable sort, so centers at the same distance keep the order the query
			// returned them in.
			centres = centres.OrderBy( x => distances[ x.Code ] ).ToList();
			return centres;
		}

		///<summary>
		///This service gets Dock lines for a Center by its id
		/// </summary>
		/// <param name="id">The id of the Center</param>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="403">If center is not authorized to current user</response>
		/// <response code="404">Entity does not exist with given code</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "{id}/lignesQuai" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 403, description: "If center is not authorized to current user" )]
		[SwaggerResponse( statusCode: 404, description: "Entity does not exist with given code" )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public async Task<IList<DockLineInfo>> GetDockLines( string id )
		{
			UserContext userContext = UserHelper.CreateUserContext();
			// The right check uses the field this.dal, because the local variable declared on the
			// next line hides the name dal.
			await new DataAccessHelper( this.dal.Dal, userContext ).CheckPressCenterAuthorized( id );
			var dal = ManagerFactory.GetManager<ICenterDockLineManager>();
			var findOptions = new FindOptions();
			// The center code is the only filter. An unknown but authorized code gives an empty
			// list, not a 404.
			findOptions.Where( Criteria.Equals( PlquaisFields.CODCEN_CN, id ) );
			// ReadOnly is applied because the rows are only mapped to DTOs and never saved.
			return Id.Common.Mapping.MapperFacade.MapList<plquais, DockLineInfo>( await dal.GetQuery( this.dal.Dal, findOptions ).ReadOnly().ToListAsync() );
		}

		///<summary>
		///This service gets Weighing machines by center id
		/// </summary>
		/// <param name="id">The id of the Center</param>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="403">If center is not authorized to current user</response>
		/// <response code="404">Entity does not exist with given code</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "{id}/bascules" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 403, description: "If center is not authorized to current user" )]
		[SwaggerResponse( statusCode: 404, description: "Entity does not exist with given code" )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public async Task<IList<WeighingMachineInfo>> GetWeighingMachines( string id )
		{
			UserContext userContext = UserHelper.CreateUserContext();
			// Uses the same authorization check as the center and dock line endpoints before any
			// rows are read.
			await new DataAccessHelper( this.dal.Dal, userContext ).CheckPressCenterAuthorized( id );
			var dal = ManagerFactory.GetManager<IWeighingMachineManager>();
			var findOptions = new FindOptions();
			// Like the dock lines, an authorized center with no weighing machines gives an empty
			// list.
			findOptions.Where( Criteria.Equals( PbasculFields.CODCEN_CN, id ) );
			return Id.Common.Mapping.MapperFacade.MapList<pbascul, WeighingMachineInfo>( await dal.GetQuery( this.dal.Dal, findOptions ).ReadOnly().ToListAsync() );
		}
	}

}
