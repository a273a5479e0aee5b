using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Entities;
using BriroDor.Base;
using Id.Service.Base;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using CalreRex.Info.Service.Impl.Base;
using CalreRex.Info.Business.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;

namespace CalreRex.Info.Service.Impl.Entities
{
	/// <summary>
	/// The describes a service manager for wrappers to CenterCustomData
	/// </summary>
	[ApiController]
	[Route( "ParticulariteCentreServices" )]
	[ApiExplorerSettings( GroupName = "Entities" )]
	public class CenterCustomDataServices : AbstractCustomDataServices<CenterCustomDataInfo>, ICenterCustomDataServices
	{
		/// <summary>
		/// Only the data-access wrapper is needed here, because the manager is picked for each
		/// index in GetServiceHelper.
		/// </summary>
		public CenterCustomDataServices( IDalApports dal )
			: base( dal )
		{
		}

		///<summary>
		///This service gets a CenterCustomData by its id
		/// </summary>
		/// <param name="idx">The type value</param>
		/// <param name="id">The code value</param>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="404">Entity does not exist with given code</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "{idx}/{id}" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 404, description: "Entity does not exist with given code" )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public override async Task<CenterCustomDataInfo> Get(string idx, string id)
		{
			// idx picks the kind of custom data and id is the code inside that kind.
			return await DoGet( idx, id );
		}

		///<summary>
		///This service gets all the CenterCustomDatas with index provided
		/// </summary>
		/// <param name="idx">The type value</param>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="404">Entity does not exist with given code</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "{idx}" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 404, description: "Entity does not exist with given code" )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public override async Task<IList<CenterCustomDataInfo>> GetAll( string idx, bool withInactive = true )
		{
			// Inactive entries are included unless the caller sets withInactive to false.
			return await DoGetAll( idx, withInactive );
		}

		/// <summary>
		/// Builds the lookup key from the custom data index and the code, so the same code can
		/// exist under different indexes.
		/// </summary>
		override protected BusinessKey<ptabfic> CreateBusinessKey( int index, string idt )
		{
			return new CenterCustomDataKey( index ) { Code = idt };
		}

		/// <summary>
		/// The manager is created lazily inside the lambda, with idx captured, so every read goes
		/// to the custom data manager for that index.
		/// </summary>
		override protected ReadingServiceHelper<CenterCustomDataInfo, ptabfic, uint> GetServiceHelper( int idx )
		{
			var crudServiceHelper = new ReadingServiceHelper<CenterCustomDataInfo, ptabfic, uint>
			{
				ManagerCreator = () => ManagerFactory.GetManager<ICenterCustomDataManager>( idx )
			} ;
			return crudServiceHelper;
		}

	}
}
