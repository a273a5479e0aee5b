/*
 * Serves towns read-only under the CommuneServices route, loading them through a
 * ReadingServiceHelper on dal.Dal. When a year is supplied, PopulateAnnualData loads that year's
 * annual rows and grape-variety rows for the loaded towns. It attaches them in place to the same
 * TownInfo objects that are then returned. GetYearlyData is the shared step that finds or creates
 * the single per-year entry on a town, which both kinds of rows fill.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Service.Base;
using Id.Common.Collections;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Base
{
    /// <summary>
    /// Services sur les Communes
    /// </summary>
	[ApiController]
	[Route("CommuneServices")]
	[ApiExplorerSettings(GroupName = EndPoints.Base)]
	public class TownServices : ControllerBase, ITownServices
	{
		#region constructors

		private IDalApports dal;
		/// <summary>
		/// Created in the constructor and shared by both read actions, for loading the full list
		/// and for lookups by key.
		/// </summary>
		private ReadingServiceHelper<TownInfo, pcommun, uint> serviceHelper;

		public TownServices(IDalApports dal)
		{
			this.dal = dal;
			this.serviceHelper = new ReadingServiceHelper<TownInfo, pcommun, uint>();
		}
		#endregion

		#region read

        /// <see cref="ITownServices.GetAll(string)" />
		[HttpGet]
		[Route("")]
		[SwaggerResponse(200)]
		[SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
		[SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
        public async Task<IList<TownInfo>> GetAll([FromQuery]string? annee = null)
        {
			// CancellationToken.None is passed, so this read is not tied to cancellation of the
			// request.
			IList<TownInfo> result = await this.serviceHelper.GetAll(dal.Dal, CancellationToken.None);

            // Annual rows are loaded only when a year is given; with a null or empty annee the
            // towns are returned exactly as the helper loaded them.
            if (!string.IsNullOrEmpty(annee))
			{
				await this.PopulateAnnualData(result, annee);
			}

			return result;
        }

        /// <see cref="ITownServices.Get(string, string)" />
		[HttpGet]
		[Route("{id}/{annee?}")]
		[SwaggerResponse(200)]
		[SwaggerResponse(Responses.NotFound, Messages.NotFound)]
		[SwaggerResponse(Responses.ApiKeyError, Messages.ApiKeyError)]
		[SwaggerResponse(Responses.UnhandledError, Messages.UnhandledError, typeof(BusinessError))]
		public async Task<TownInfo?> Get(string id, string? annee = null)
		{
            TownInfo? result = await this.serviceHelper.GetByCode(dal.Dal, new TownKey() { Code = id });
            
			// A missing town raises DataNotFoundException instead of returning null, even though
			// the return type is nullable.
			if (result == null)
			{
				throw new DataNotFoundException();
			}

			if(!string.IsNullOrEmpty(annee))
			{
				// Wrapping the single town in a list lets it reuse the bulk loader. Because that
				// loader fills the same object, result carries the annual data when it is
				// returned.
				await this.PopulateAnnualData(new List<TownInfo>(new TownInfo[] { result }), annee);
			}

			return result;
		}

        #endregion

        #region private methods

        private async Task PopulateAnnualData(IList<TownInfo> towns, string year)
		{
			// Towns are keyed by code so each fetched row can be routed to its town. Duplicate
			// codes in the input would make ToDictionary throw.
			IDictionary<string, TownInfo> townMap = towns.ToDictionary(t => t.Code, t => t);
            IYearlyDataTownManager donneesAnnuellesManager = ManagerFactory.GetManager<IYearlyDataTownManager>();
			IGrapeVarietyTownDataManager donneesCepageManager = ManagerFactory.GetManager<IGrapeVarietyTownDataManager>();

			IList<string> codes;
			// Each list produced by ChunkBy(100) gets its own pair of queries, filtered on the
			// year and on that list's codes.
			foreach (IList<string> childList in townMap.Keys.ChunkBy(100))
			{
				codes = childList;
				FindOptions options = new FindOptions();
				options.AddCriterion(Criteria.Equals("ANNEEV_XX", year));
				options.AddCriterion(Criteria.In("CODCOM_CO", codes));

                #region annual data

                // The same options object serves both queries, so annual rows and grape-variety
                // rows are filtered identically.
                IList<pcomvaa> donneesAnnuelles = await donneesAnnuellesManager.GetAllAsync(dal.Dal, options);
				foreach (var val in donneesAnnuelles)
				{
					// This is an assignment, not an append. If two annual rows share a town and
					// year, the later row's DapCode replaces the earlier one.
					GetYearlyData(townMap, val.CODCOM_CO, val.ANNEEV_XX).YearlyData = new TownYearlyDataInfo() { DapCode = val.CODDAP_DC };
				}
				#endregion

				#region grape varieties

				IList<pcompro> donneesCepages = await donneesCepageManager.GetAllAsync(dal.Dal, options);
				foreach (var val in donneesCepages)
				{
					TownAdditionalYearlyDataInfo yearlyData = GetYearlyData(townMap, val.CODCOM_CO, val.ANNEEV_XX);

					// The list is created lazily on the first grape-variety row for that town and
					// year. Later rows append to it, so each row adds one entry.
					if (yearlyData.GrapeVarietyData == null)
					{
						yearlyData.GrapeVarietyData = new List<TownGrapeVarietyDataInfo>();
					}

					yearlyData.GrapeVarietyData.Add(new TownGrapeVarietyDataInfo() { GrapeVariety = val.CODCEP_CE, DefaultProduct = val.CODDEN_DM, VintageGroup = val.CODRGC_RC, DapCode = val.CODDAP_DC });
				}

				#endregion
			}
		}

		private static TownAdditionalYearlyDataInfo GetYearlyData(IDictionary<string, TownInfo> townMap, string town, string year)
		{
			// The dictionary indexer throws KeyNotFoundException if a row's town code is not in
			// the map.
			var townInfo = townMap[town];

			if(townInfo.YearlyData == null)
			{
				townInfo.YearlyData = new List<TownAdditionalYearlyDataInfo>();
			}

			// Matching on Year lets repeated calls for the same town and year share one entry. For
			// example, one annual row and two grape rows for a town in one year all land in a
			// single entry.
			var selectedYearData = townInfo.YearlyData.FirstOrDefault(x => x.Year.Equals(year));
            
			if(selectedYearData == null)
			{
				selectedYearData = new TownAdditionalYearlyDataInfo() { Year = year };
				townInfo.YearlyData.Add(selectedYearData);
			}

			return selectedYearData;
		}

		#endregion
	}
}
