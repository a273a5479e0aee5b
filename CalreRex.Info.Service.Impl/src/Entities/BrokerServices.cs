using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Service.Entities;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Mapping.Entities;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Contracts;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Signalr;
using Id.Service.Impl.Base;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Base.Model;
using CalreRex.Info.Business;
using Id.Common.Exceptions.Data;
using CalreRex.Info.Model;

namespace CalreRex.Info.Service.Impl.Entities
{
	/// <summary>
	/// The describes a service manager for wrappers to Brokers
	/// </summary>
	[ApiController]
	[Route( "CourtierServices" )]
	[ApiExplorerSettings( GroupName = "Entities" )]
	public class BrokerServices : AbstractEntityServices<BrokerInfo>, IBrokerServices
	{
		/// <summary>
		/// Passes the data-access wrapper and the broker mapper to the base class, which uses them
		/// for every inherited read endpoint.
		/// </summary>
		public BrokerServices( IDalApports dal )
			: base( dal, new BrokerDataToInfo())
		{
		}

		/// <summary>
		/// Gives the base class the broker manager, so the inherited lookups read third parties of
		/// the broker kind.
		/// </summary>
		protected override IThirdManager CreateManager()
		{
			return ManagerFactory.GetManager<IBrokerManager>();
		}

		/// <summary>
		/// Adds to each broker in the list the codes of the presses, harvesters and recipients it
		/// works with in the given year. The list passed in is changed in place and is also
		/// returned.
		/// </summary>
		private async Task<IList<BrokerInfo>> FillListTiers(IList<BrokerInfo> courtier, string annee)
		{
			var manCont = ManagerFactory.GetManager<IContractsManager>();

			// Entity codes are used as keys, so two brokers with the same code make Add throw an
			// ArgumentException.
			IDictionary<string, BrokerInfo> dictCourtier = new Dictionary<string, BrokerInfo>();
			IList<string> listCourtier = new List<string>();
			foreach (var courtie in courtier)
			{
				dictCourtier.Add(courtie.EntityCode, courtie);
				listCourtier.Add(courtie.EntityCode);
			}
			// A single query for all the brokers, using the "C" category letter, avoids making one
			// call per broker.
			IList<pctttie> listTiers = await manCont.GetThirdWorkWith(dal.Dal, listCourtier, "C", annee);
			foreach (pctttie pctttie in listTiers)
			{
				// Each row links a broker (CODTIE_TI) with another third party (CODTIE_TT). The
				// type of that third party decides which list the code goes into. Rows of any
				// other type are skipped.
				if (pctttie.TYPTIE_TT == "P")
				{
					// The lists are only created when the first matching row arrives, so a broker
					// with no link of a given type keeps that list null rather than empty.
					if (dictCourtier[pctttie.CODTIE_TI].Presses == null)
						dictCourtier[pctttie.CODTIE_TI].Presses = new List<string>();
					dictCourtier[pctttie.CODTIE_TI].Presses.Add(pctttie.CODTIE_TT);
				}
				else if (pctttie.TYPTIE_TT == "L")
				{
					if (dictCourtier[pctttie.CODTIE_TI].Harvesters == null)
						dictCourtier[pctttie.CODTIE_TI].Harvesters = new List<string>();
					dictCourtier[pctttie.CODTIE_TI].Harvesters.Add(pctttie.CODTIE_TT);
				}

				// This is a separate if and not an else-if, but one type value can only match one
				// branch, so the result is the same.
				if (pctttie.TYPTIE_TT == "D")
				{
					// The indexer throws KeyNotFoundException if a row names a broker code that
					// was not in the list passed in.
					if (dictCourtier[pctttie.CODTIE_TI].Recipients == null)
						dictCourtier[pctttie.CODTIE_TI].Recipients = new List<string>();
					dictCourtier[pctttie.CODTIE_TI].Recipients.Add(pctttie.CODTIE_TT);
				}
			}

			return courtier;
		}

		///<summary>
		///This service get thirds with the categorie "C"
		/// </summary>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "courtiers/{annee}/" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public async Task<IList<BrokerInfo>> GetAll(string annee)
		{
			// Takes brokers from every company (CompanyTypeFilter.All) with no third-party filter,
			// so only the user context limits the result.
			var manCourtier = ManagerFactory.GetManager<IBrokerManager>();
			UserContext userContext = UserHelper.CreateUserContext();
			var data = await manCourtier.GetBrokers(dal.Dal, CompanyTypeFilter.All, userContext, null);
			IList<BrokerInfo> liste = new List<BrokerInfo>();
			foreach (var courtier in data)
			{
				// Maps every broker before filling the year links, because FillListTiers works on
				// the mapped BrokerInfo objects.
				liste.Add(mapper.Transform(courtier));
			}
			// Runs after mapping, so the press, harvester and recipient lists are the only fields
			// that depend on the year.
			liste = await FillListTiers(liste, annee);
			return liste;
		}

		/// <summary>
		/// The base class calls this for its generic reads, so every inherited endpoint here
		/// returns brokers only.
		/// </summary>
		internal override async Task<IList<ptiersp>> GetTiers( ILanteNiaDal dal, CompanyTypeFilter filtreSoc, UserContext userContext, ThirdFilter filtre )
		{
			var manCourtier = ManagerFactory.GetManager<IBrokerManager>();
			return await manCourtier.GetBrokers(dal, filtreSoc, userContext, filtre);
		}

		/// <summary>
		/// The category letter for brokers. It matches the "C" passed to GetThirdWorkWith in
		/// FillListTiers.
		/// </summary>
		internal override string GetTiersLetter()
		{
			return "C";
		}

		///<summary>
		///This service gets a Broker by its id
		/// </summary>
		/// <param name="id">The id of the Broker</param>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="404">Entity does not exist with given code</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "courtier/{id}/{annee}/" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 404, description: "Entity does not exist with given code" )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public override async Task<BrokerInfo> GetSingle(string id, string annee)
		{
			// The year's presses, harvesters and recipients are filled as for the list.
			var courtier = await base.GetSingle(id, annee);
			return courtier == null ? null : (await FillListTiers(new List<BrokerInfo> { courtier }, annee))[0];
		}

		/// <summary>
		/// This service gets many Brokers from usefull intels.
		/// As usual; for all optionals fields if fields is empty, all fields are filled 
		/// </summary>
		/// <param name="model">Additional parameters like beginning date, count</param>
		/// <remarks>
		/// Sample request:
		/// 
		///     {
		///        "id": "active",
		///        "fields": [
		///        "id",
		///        "code"
		///        ]
		///     }
		///     
		/// </remarks>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpPost]
		[Route( "courtiers/get_details/" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public override async Task<IList<BrokerInfo>> Get(GetEntitiesDetailsModel model)
		{
			return await base.Get(model);
		}

		///<summary>
		///This service finds all Brokers corresponding to the filters
		/// </summary>
		/// <param name="model">The filters on Brokers</param>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpPost]
		[Route( "find/" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public override async Task<IList<BrokerInfo>> Find(FindThirdsModel model)
		{
			return await base.Find(model);
		}


		///<summary>
		///This service gets all the Brokers
		/// </summary>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "all/{contexte}/" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public override async Task<IList<BrokerInfo>> FindAll(string contexte)
		{
			return await base.FindAll(contexte);
		}

		///<summary>
		///This service gets a Broker by its id
		/// </summary>
		/// <param name="id">The id of the Broker</param>
		/// <response code="200">Nothing special but useful to detect server is up</response>
		/// <response code="404">Entity does not exist with given code</response>
		/// <response code="405">Api key or user token is invalid / expired</response>
		/// <response code="501">Error happened in request treatment</response>
		[HttpGet]
		[Route( "{id}" )]
		[SwaggerResponse( statusCode: 200 )]
		[SwaggerResponse( statusCode: 404, description: "Entity does not exist with given code" )]
		[SwaggerResponse( statusCode: 405, description: "Api key or user token is invalid / expired" )]
		[SwaggerResponse( statusCode: 501, description: "Error happened in request treatment", type: typeof( BusinessError ) )]
		public override async Task<BrokerInfo> GetId(string id)
		{
			return await base.GetId(id);
		}

	}
}
