using System;
using System.Collections.Generic;

using Id.Cuverie.Info.Business;
using Id.Cuverie.Model;
using Id.Cuverie.Model.Cistern;

using us=Id.Cuverie.Info.Business.Cistern;
using um=Id.Cuverie.Model.Cistern;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Parameter;

using Id.Common.Mapping;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;

using BriroDor;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Exceptions.Service;
using Id.Service.WebApiCore.Hosting;

using Id.Cuverie.Services.Cistern;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Id.Common.Mediator;
using Swashbuckle.AspNetCore.Annotations;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using System.Linq;
using Id.Cuverie.Info.Business.Driver;
using NLog;

namespace Id.Cuverie.Services.Impl.Cistern
{
	[ApiController]
	// Service pour Téléphone APK
	[Route("CisternActivityServices")]
	[ApiExplorerSettings(GroupName = "CisternActivity")]
	public class CisternActivityServices : ControllerBase, ICisternActivityServices
	{
		IDalCuverie dal;
		QueuedHostedService queueService;
		IMediator mediator;

		public CisternActivityServices(IDalCuverie dal, QueuedHostedService queue, IMediator mediator)
        {
			this.dal = dal;
            queueService = queue;
			this.mediator = mediator;
        }

		#region CISTERN ACTIVITY

		/// <summary>Liste des activités des citernes</summary>
		/// <param name="codePlan">Code Plan dans lequel se trouve la citerne</param>
		/// <param name="codeTiers">Code tournée du transporteur</param>
		/// <returns>Liste des activités des citernes</returns>
		[HttpGet]
		[Route("cisternactivity/{codePlan}/{codeTiers?}/")]
		public async Task<IList<CisternActivityInfo>> GetAll(string codePlan, string codeTiers = null)
		{
			CisternActivityFilterInfo filter = new CisternActivityFilterInfo { CodePlan = codePlan, CodeTiers = codeTiers };

			return await GetAllFunction(filter);
		}

		/// <summary>Liste des activités des citernes avec filtre</summary>
		/// <param name="filter">Filtre de l'activité des citernes</param>
		/// <returns>Liste des activités des citernes</returns>
		[HttpPost]
		[Route("cisternactivity/")]
		public async Task<IList<CisternActivityInfo>> GetAllCisternActivityWithFilter(CisternActivityFilterModel filter)
		{
			return await GetAllFunction(filter.filter);
		}

		private async Task<IList<CisternActivityInfo>> GetAllFunction(CisternActivityFilterInfo filter)
		{
			ReadingServiceHelper<CisternActivityInfo, mobcit, uint> worker = new ReadingServiceHelper<CisternActivityInfo, mobcit, uint>();

			if (filter != null)
			{
				FindOptions findOptions = new us.CisternActivityWorker(dal.Dal).CreateFindOptions(filter);

				return await worker.GetAllWithOptions(dal.Dal, findOptions);
			}
			else
			{
				return await worker.GetAll(dal.Dal);
			}
		}

		/// <summary>Création de l'activité de la citerne</summary>
		/// <pre>Controle avant création des informations des activités de citerne</pre>
		/// <param name="cisternActivityPostModel">Information de l'activité de la citerne</param>
		[HttpPost]
		[Route("postcisternactivity/")]
		public async Task<bool> PostCisternActivity(CisternActivityPostModel cisternActivityPostModel)
		{
			await dal.Dal.OpenTransactionAsync();

			await new us.CisternActivityWorker(dal.Dal).CreateCisternActivity(cisternActivityPostModel.CisternActivity, cisternActivityPostModel.ForceHours);
			// MAJ des positions
			await UpdateActivitiesPositions(cisternActivityPostModel.CisternActivity, cisternActivityPostModel.ForceHours);

			await dal.Dal.CommitTransactionAsync();
			return true;
		}

		[HttpPut]
		[Route("cisternactivity/")]
		public async Task<bool> UpdateCisternActivity(CisternActivityUpdateModel cisternActivityUpdateModel)
		{
			await dal.Dal.OpenTransactionAsync();

			await new us.CisternActivityWorker(dal.Dal).UpdateCisternActivity(cisternActivityUpdateModel.Key, cisternActivityUpdateModel.CisternActivity, cisternActivityUpdateModel.ForceHours);

			// MAJ des positions
			await UpdateActivitiesPositions(cisternActivityUpdateModel.CisternActivity, cisternActivityUpdateModel.ForceHours);

			await dal.Dal.CommitTransactionAsync();

			return true;
		}

		private async Task UpdateActivitiesPositions(CisternActivityInfo activity, bool forceHours){

			DateTime cisternActivityDate;

			if (forceHours) {
				cisternActivityDate = MappingTools.MakeDateTime(activity.Date,"0000").Value;
				cisternActivityDate = cisternActivityDate + DateTime.Now.TimeOfDay;
			} else {
				cisternActivityDate = MappingTools.MakeDateTime(activity.Date, activity.Hour).Value;
			}

			DateTime fromDate = cisternActivityDate.AddMinutes(-20);
			DateTime toDate = cisternActivityDate.AddMinutes(20);

			// MAJ de l'historique de localisation de la citerne
			us.DeviceTrackingWorker deviceTrackingWorker = new us.DeviceTrackingWorker(dal, null, null);

			await deviceTrackingWorker.CompleteCisternActivitiesPositions(activity.CodeCiterne, fromDate, toDate);
		}

		[HttpPut]
		[Route("cisternactivityWithPassword/")]
		public async Task<bool> UpdateCisternActivityWithPassword(CisternActivityUpdateModel cisternActivityUpdateModel)
		{
			// Lecture paramcat sur le code MOC_POICHA city = 01 bat = 01 avec one = 1
			paramcat paramcat = await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal.Dal, "MOC_POICHA", "01");

			// Contrôle one du paramcat
			if (paramcat?.VAMONE_PC == 1)
			{
				if (await new DriverWorker(dal.Dal).CheckDriverPassword(cisternActivityUpdateModel.Password))
				{
					await UpdateCisternActivity(cisternActivityUpdateModel);

					// MAJ des positions
					await UpdateActivitiesPositions(cisternActivityUpdateModel.CisternActivity, cisternActivityUpdateModel.ForceHours);

					return true;
				}
				else
				{
					throw new DataForbiddenException("Mot de passe incorrect. Veuiller vérifier le paramétrage dans Cuverie.");
				}
			}
			else
			{
				throw new DataForbiddenException("Modification interdite. Veuiller vérifier le paramétrage dans Cuverie.");
			}
		}

		/// <summary>Suppression de l'activité de la citerne</summary>
		/// <pre>Controle avant suppression des informations des activités de citerne</pre>
		/// <param name="key">Information de l'activité de la citerne</param>
		[HttpDelete]
		[Route("cisternactivity/")]
		public async Task<bool> DeleteCisternActivity(CisternActivityDeleteModel key)
		{
			await dal.Dal.OpenTransactionAsync();

			await new us.CisternActivityWorker(dal.Dal).DeleteCisternActivity(key.key);

			await dal.Dal.CommitTransactionAsync();

			return true;
		}

		#endregion

		#region CISTERN DAY

			[HttpPost]
			[Route("postcisternday/")]
			public async Task<bool> PostCisternDay(CisternDayPostModel cisternDayPostModel)
			{
				await dal.Dal.OpenTransactionAsync();

				await new us.CisternActivityWorker(dal.Dal).CreateCisternDay(cisternDayPostModel.cisternActivity);

				await dal.Dal.CommitTransactionAsync();
				return true;
			}

			[HttpPut]
			[Route("postcisternday/")]
			public async Task<bool> UpdateCisternDay(CisternActivityModel cisternActivityModel)
			{
				await dal.Dal.OpenTransactionAsync();

				await new us.CisternActivityWorker(dal.Dal).UpdateCisternDay(cisternActivityModel.key, cisternActivityModel.cisternActivity);

				await dal.Dal.CommitTransactionAsync();

				return true;
			}

			[HttpPut]
			[Route("cisterndayWithPassword/")]
			public async Task<bool> UpdateCisternDayWithPassword(CisternActivityModel cisternActivityModel)
			{
				// Lecture paramcat sur le code MOC_POICHA city = 01 bat = 01 avec one = 1
				paramcat paramcat = await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal.Dal, "MOC_POICHA", "01");
				
				// Contrôle one du paramcat
				if (paramcat?.VAMONE_PC == 1) 
				{
					if (await new DriverWorker(dal.Dal).CheckDriverPassword(cisternActivityModel.password ))
					{
						await UpdateCisternDay(cisternActivityModel);

						return true;
					}
					else
					{
						throw new DataForbiddenException("Mot de passe incorrect. Veuiller vérifier le paramétrage dans Cuverie.");
					}
				}
				else
				{
					throw new DataForbiddenException("Modification interdite. Veuiller vérifier le paramétrage dans Cuverie.");
				}
		}

		[HttpDelete]
		[Route("postcisternday/")]
		public async Task<bool> DeleteCisternDay(CisternActivityDeleteModel key)
		{
			await dal.Dal.OpenTransactionAsync();

			await new us.CisternActivityWorker(dal.Dal).DeleteCisternActivity(key.key);

			await dal.Dal.CommitTransactionAsync();

			return true;
		}

		#endregion

		#region CISTERN TRACKING

		/// <summary>Création des informations de traçabilité de la citerne</summary>
		/// <pre>Controle avant création des informations de traçabilité de la citerne</pre>
		/// <param name="cisternTrackingPostModel">Information de traçabilité de la citerne</param>
		[HttpPost]
		[Route("postcisterntracking/")]
		public async Task PostCisternTracking(CisternTrackingPostModel cisternTrackingPostModel)
		{
			// Lecture paramcat sur le code MOC_GEOCIT city = 01 bat = 01 avec one = 1
			paramcat paramcat = await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal.Dal, "MOC_GEOCIT", "01");

			// Contrôle one du paramcat
			if (paramcat?.VAMONE_PC == 1)
			{
				await new us.CisternTrackingWorker(dal, queueService, mediator).AddTracking(cisternTrackingPostModel.cisternActivity);
			}
		}

		/// <summary>Liste des mouvements d'une citerne</summary>
		/// <param name="filter">Filtre de la citerne</param>
		/// <returns>Liste des mouvements de la citerne</returns>
		[HttpPost]
		[Route("cisterntracking/")]
		public async Task<IList<CisternTrackingInfo>> GetAllCisternTracking(CisternTrackingFilterInfo filter)
		{
			IList<CisternTrackingInfo> retour = new List<CisternTrackingInfo>();
			IList<mcloca> trackingData;

			ICisternTrackingManager cisternTrackingManager = ManagerFactory.GetManager<ICisternTrackingManager>();

			FindOptions findOptions = CreateFindOptionsTracking(filter);

			trackingData = await cisternTrackingManager.GetAllAsync(dal.Dal, findOptions);

			return MapperFacade.MapList<mcloca, CisternTrackingInfo>(trackingData).ToList();
		}


		private FindOptions CreateFindOptionsTracking(CisternTrackingFilterInfo filter)
		{
			FindOptions options = new FindOptions();

			//CODCIT_CI	VARCHAR(2)	COMMENT('Code unité'),
			if (filter.CodeCiterne != null)
			{
				options.AddCriterion(new IQueryCriterion[]
				{
					Criteria.Equals("CODCIT_CI", filter.CodeCiterne)
				});
			}

			//DHRLOC_MC	DATETIME	COMMENT('Date heure localisation (trajet ou reste a quai)'),
			// Date début
			if (filter.DateDebut != null)
			{
				options.AddCriterion(new IQueryCriterion[]
				{
					Criteria.GreaterOrEquals("DHRLOC_MC", MappingTools.MakeDateTime(filter.DateDebut, "000000"))
				});
			}
			// Date fin
			if (filter.DateFin != null)
			{
				options.AddCriterion(new IQueryCriterion[]
				{
					Criteria.LessOrEquals("DHRLOC_MC", MappingTools.MakeDateTime(filter.DateFin, "235959"))
				});
			}


			return options;
		}

		/// <summary>Fonction de lancement du travaille asynchrone d'information de temps durée et distance</summary>
		/// <param name="requests"></param>
		/// <returns></returns>
		[HttpPost]
		[Route("travelinfos/")]
		public async Task<IList<TravelResultInfo>> GetTravelInformations(TravelRequestModel requests)
        {
			var worker = new us.CisternTrackingWorker(dal, null, null);
			return await worker.GetTravelInformations(requests.Requests);
		}

		#endregion

		#region DEVICE LOCALISATION

		/// <summary>Lie un appareil à une citerne</summary>
		[HttpPost]
		[Route("linkdevice/")]
		[SwaggerResponse(200)]
		[SwaggerResponse(405, "Api key or user token is invalid / expired")]
		[SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
		public async Task LinkDevice(LinkDeviceModel model)
        {
            await dal.Dal.OpenTransactionAsync();

            us.DeviceTrackingWorker deviceTrackingWorker = new us.DeviceTrackingWorker(dal, null, null);
            await deviceTrackingWorker.LinkDeviceCistern(model);

            await dal.Dal.CommitTransactionAsync();
        }

        [HttpPost]
        [Route("unlinkdevice/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task UnlinkDevice(UnlinkDeviceModel model)
        {
            await dal.Dal.OpenTransactionAsync();

            us.DeviceTrackingWorker deviceTrackingWorker = new us.DeviceTrackingWorker(dal, null, null);
            await deviceTrackingWorker.UnlinkDevice(model.DeviceId);

            await dal.Dal.CommitTransactionAsync();
        }

		/// <summary>Post une nouvelle position pour un appareil</summary>
		[HttpPost]
		[Route("postdevicetracking/")]
		public async Task PostDeviceTracking([FromBody] DeviceTrackingPostModel model)
		{
			// Lecture paramcat sur le code MOC_GEOCIT city = 01 bat = 01 avec one = 1
			paramcat paramcat = await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal.Dal, "MOC_GEOCIT", "01");

			// Contrôle one du paramcat
			if (paramcat?.VAMONE_PC == 1)
			{
				await dal.Dal.OpenTransactionAsync();

				// Ajoute une nouvelle position
				us.DeviceTrackingWorker deviceTrackingWorker = new us.DeviceTrackingWorker(dal, queueService, mediator);
				await deviceTrackingWorker.AddTracking(model.DeviceId, model.Positions);

				await dal.Dal.CommitTransactionAsync();
			}
		}
		#endregion 

	}
}
