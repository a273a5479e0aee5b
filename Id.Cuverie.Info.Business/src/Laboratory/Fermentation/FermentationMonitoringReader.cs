/*
 * Builds the fermentation monitoring view for one fermentation type and date. Find starts with an
 * empty tank list. It first adds tanks that have a sample whose lot number is the batch type
 * followed by that date, then tanks whose latest earlier sample in the same harvest is not marked
 * finished, and finally attaches analysis values to tanks that carry a sample number. Both sample
 * searches join sample headers to a tank query limited by the user's site rights and by the
 * model's site, location and tank filters. Site, location and product labels are read through
 * three caches held by the instance.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Model.Laboratory.Fermentation;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Cuverie.Info.Business.Entities.Site;

namespace Id.Cuverie.Info.Business.Laboratory.Fermentation
{
	public class FermentationMonitoringReader
	{
		private readonly IDalCuverie dal;
		/// <summary>
		/// Created once in the constructor and shared by every AddTank call of this instance, keyed
		/// by site, location and product code.
		/// </summary>
		private ICache<IPrimaryKey<site>, site> siteCache;
		private ICache<IPrimaryKey<lieu>, lieu> lieuCache;
		private ICache<IPrimaryKey<produit>, produit> produitCache;

		public FermentationMonitoringReader(IDalCuverie dal)
		{
			this.dal = dal;

			siteCache =  ManagerFactory.CreateDataCache<site, ISiteManager>(dal.Dal);
			lieuCache = ManagerFactory.CreateDataCache<lieu, ILocationManager>(dal.Dal);
			produitCache = ManagerFactory.CreateDataCache<produit, IProductManager>(dal.Dal);
		}

		public async Task<FermentationMonitoringGetInfo> Find(FindFermentationMonitoringModel model)
		{
			var result = new FermentationMonitoringGetInfo();
			result.FermentationType = model.FermentationType;
			result.MonitoringDate = model.MonitoringDate;

			// Both tank searches append to this list, and the second search reads it to skip tanks
			// already added.
			result.Tanks = new List<Tank>();

			// Cuves qui ont une mesure pour le jour même (pour le jour demandé) du suivi
			await GetTanksForMonitoringDate(result, model);

			// Cuves qui ont une mesure à des date précédentes et dont la mesure n'est pas terminée
			await GetMonitoredTanksOnPreviousDates(result, model);

			// Runs last because only tanks added with their sample (same-day ones) carry a sample
			// number to look up.
			await LoadAnalysis(result);

			return result;
		}



		/// <summary>
		/// Obtenir les cuves sur lesquelles une mesure a été réalisée pour la date de suivi demandée.
		/// 
		/// Les enregistrements retournés sont dans l'ordre : la référence numérique puis l'indice de vérification de lecture du plus grand au plus petit.
		/// </summary>
		private async Task GetTanksForMonitoringDate(FermentationMonitoringGetInfo result, FindFermentationMonitoringModel model)
		{
			// The lot number is this batch type prefix followed by the date string, so the type
			// and date together select the lots.
			string batchType = DataHelper.GetBatchType(model.FermentationType);

			var sampleManager = ManagerFactory.GetManager<ISampleHeaderManager>();
			// Only lots exactly equal to prefix plus monitoring date match; no other day is read.
			var sampleQuery = sampleManager.GetQuery(dal.Dal)
							  .Where(s => s.NUMLOT_AL.Equals(batchType + model.MonitoringDate.ToDateString()))
							  .OrderByDesc(s => s.NUMLOT_AL).ThenByDesc(s => s.NUMECH_AE).ThenByDesc(s => s.NVERRE_AE);

			var tankQuery = await GetTanksQuery(model);

			var sampleTanks = await sampleQuery.Join(tankQuery,
					  s => s.CODCUV_CU,
					  t => t.CODCUV_CU,
					  (s, t) => new SampleTank(s, t))
					  .ToListAsync();

			// Every joined row becomes its own tank with sample data, so a tank sampled several
			// times that day is listed once per sample.
			foreach (var sampleTank in sampleTanks)
			{
				await AddTank(sampleTank, result, true);
			}
		}

		/// <summary>
		/// Obtenir les cuves sur lesquelles une mesure a été réalisée pour une date antérieure à la date de suivi demandée.
		/// </summary>
		private async Task GetMonitoredTanksOnPreviousDates(FermentationMonitoringGetInfo result, FindFermentationMonitoringModel model)
		{
			string batchType = DataHelper.GetBatchType(model.FermentationType);
			var harvestStartDate = await ParametersHandler.GetInstance(dal.Tenant).GetHarvestStartDate();

			var sampleManager = ManagerFactory.GetManager<ISampleHeaderManager>();
			// Lot numbers are compared as strings: strictly before the monitoring date's lot, at
			// or after the harvest start's lot, and with the same prefix. This works because
			// prefix plus date string is the ordering key.
			var sampleQuery = sampleManager.GetQuery(dal.Dal)
							  .Where(s => s.NUMLOT_AL.CompareTo(batchType + model.MonitoringDate.ToDateString()) < 0)
							  .Where(s => s.NUMLOT_AL.CompareTo(batchType + harvestStartDate.GetValueOrDefault().ToDateString()) >= 0)
							  .Where(s => s.NUMLOT_AL.StartsWith(batchType))
							  .OrderByDesc(s => s.NUMLOT_AL).ThenByDesc(s => s.NUMECH_AE).ThenByDesc(s => s.NVERRE_AE);

			var tankQuery = await GetTanksQuery(model);

			var sampleTanks = await sampleQuery.Join(tankQuery,
					  s => s.CODCUV_CU,
					  t => t.CODCUV_CU,
					  (s, t) => new SampleTank(s, t))
					  .ToListAsync();

			// Seeded with same-day tanks so they are never added a second time.
			var existing = result.Tanks.Select(t => t.Code).Distinct().ToHashSet();

			foreach (var sampleTank in sampleTanks)
			{
				// Only the first row met for each tank is judged, so the descending lot ordering
				// decides which sample's status counts.
				if (!existing.Contains(sampleTank.Tank.CODCUV_CU))
				{
					// Marked before the status check, so a finished latest sample also hides that
					// tank's older unfinished samples.
					existing.Add(sampleTank.Tank.CODCUV_CU);

					var status = DecodeStatus(sampleTank.Sample.NVERRE_AE);
					if (!status.finished)
					{
						// Added without sample data, so this tank's SampleNumber, hour and status
						// stay unset.
						await AddTank(sampleTank, result, false);
					}
				}
			}

		}

		private async Task<IQuery<cuve>> GetTanksQuery(FindFermentationMonitoringModel model)
		{
			// Rechercher les cuves sur lesquelles l'utilisateur à les droits
			var tankOptions = new FindOptions();

			// Restricts tanks to the sites the current user has rights on, filtering on the tank's
			// site code.
			var sites = new SiteRightsEvaluator(dal, UserHelper.CreateUserContext());
			await sites.AddSitesFilter(tankOptions, CuveFields.CODSIT_SE);

			var tankManager = ManagerFactory.GetManager<ITankManager>();
			var tankQuery = tankManager.GetQuery(dal.Dal, tankOptions);

			if (!string.IsNullOrEmpty(model?.Site))
			{
				tankQuery = tankQuery.Where(t => t.CODSIT_SE == model.Site);
			}

			if (!string.IsNullOrEmpty(model?.Location))
			{
				tankQuery = tankQuery.Where(t => t.CODLIE_LI == model.Location);
			}

			// An empty or null tank list means no restriction by tank code.
			if (model.Tanks != null && model.Tanks.Count > 0)
			{
				tankQuery = tankQuery.Where(t => model.Tanks.Contains(t.CODCUV_CU));
			}

			return tankQuery;
		}

		/// <summary>
		/// Charger les analyses de chaque échantillon de la liste.
		/// </summary>
		private async Task LoadAnalysis(FermentationMonitoringGetInfo result)
		{
			// Tanks added from earlier dates have no sample number and are left out here.
			var sampleNumbers = result.Tanks.Where(t => t.SampleNumber != null).Select(t => t.SampleNumber).Distinct().ToList();

			if (!sampleNumbers.Any()) { return; }

			var sampleManager = ManagerFactory.GetManager<ISampleDetailManager>();
			var fo = new FindOptions();
			fo.AddCriterion(Criteria.In("NUMECH_AE", sampleNumbers));
			var sampleDetails = await sampleManager.GetAllAsync(dal.Dal, fo);

			// Each sample number must belong to one tank, since ToDictionary throws on a repeated
			// key.
			var tanksBySample = result.Tanks.Where(t => t.SampleNumber != null).ToDictionary(t => t.SampleNumber, t => t);
			foreach (var sampleDetail in sampleDetails)
			{
				// Details with an empty value add nothing, and a tank with no kept detail keeps a
				// null Analysis list.
				if (!string.IsNullOrEmpty(sampleDetail.VALANA_AD))
				{
					var analysis = new TankAnalysis();
					analysis.Code = sampleDetail.CODANA_AT;
					analysis.Value = sampleDetail.VALANA_AD;
					var tank = tanksBySample[sampleDetail.NUMECH_AE];
					if (tank.Analysis == null)
					{
						tank.Analysis = new List<TankAnalysis>();
					}
					tanksBySample[sampleDetail.NUMECH_AE].Analysis.Add(analysis);
				}
			}
		}

		private async Task AddTank(SampleTank s, FermentationMonitoringGetInfo result, bool withSample)
		{
			// Lecture du site
			var site = await siteCache.Get(new SitePk() { Code = s.Tank.CODSIT_SE });

			// Lecture du lieu
			var lieu = await lieuCache.Get(new LocationPk() { Code = s.Tank.CODLIE_LI });

			// Lecture du produit
			var product = await produitCache.Get(new ProductPk() { Code = s.Sample.CODPRO_PR });

			// The sample's tank code equals the tank's, since the rows were joined on it.
			var tank = new Tank
			{
				Code = s.Sample.CODCUV_CU,
				Capacity = (decimal)s.Tank.CAPACI_CU,
				FermentationCapacity = (decimal)s.Tank.CRMINI_CU,
				Site = new Model.Laboratory.Fermentation.Site { Code = s.Tank.CODSIT_SE, Label = site.LIBSIT_SE },
				Location = new Model.Laboratory.Fermentation.Location { Code = s.Tank.CODLIE_LI, Label = lieu.LIBLIE_LI },
				Product = new TankProduct { Code = s.Sample.CODPRO_PR, Label = product.LIBPRO_PR, Year = product.ANNEEP_PR, Claim = product.CODREV_RV }
			};

			if (withSample)
			{
				tank.SampleNumber = s.Sample.NUMECH_AE;
				// The sample hour is parsed from its stored string; the specimen number and
				// finished flag come from DecodeStatus.
				tank.Hour = s.Sample.HEUCRE_AE.StringToTimeOnly().Value;
				(tank.SpecimenNumber, tank.Finished) = DecodeStatus(s.Sample.NVERRE_AE);
				tank.Observations = s.Sample.OBSERV_AE;
				tank.Stage = s.Sample.CODSTA_ST;
			}

			result.Tanks.Add(tank);
		}

		private (int specimenNumber, bool finished) DecodeStatus(string status)
		{
			// The status must be exactly three characters: two for the specimen number, one for
			// the finished flag. Anything else reads as specimen 1, not finished.
			if (string.IsNullOrEmpty(status) || status.Length != 3) { return (1, false); }

			// A non-numeric prefix falls back to specimen 1. For example, "ab1" gives (1, true).
			if (!int.TryParse(status.Substring(0, 2), out int specimenNumber))
			{
				specimenNumber = 1;
			}

			// Only "1" in the third position means finished. For example, "031" gives (3, true)
			// and "030" gives (3, false).
			var finished = status.Substring(2).Equals("1");

			return (specimenNumber, finished);
		}


		/// <summary>
		/// Pairs a sample header row with the tank row it was joined to.
		/// </summary>
		public record SampleTank(anaeche Sample, cuve Tank);
	}
}
