/*
 * Builds, for one campaign year and one centre, a list of vehicle availability statuses that
 * clients read through a single GET endpoint. It asks the palette action manager for the vehicles
 * used in that year and centre and marks each one Available. It then loads every non-deleted
 * palette record for those vehicles and that year. Each record's state code, departure centre and
 * arrival centre decide whether its vehicle becomes Incoming, Loading, Shipped or Available, or is
 * dropped from the list. SetStatus and RemoveStatus work on the list built in GetVehicleStatuses
 * and change only its first entry for a given vehicle.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Service.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp
{
    [ApiController]
    [Route("SuiviVehiculesCueilletteServices")]
    [ApiExplorerSettings(GroupName = "Harvest follow up")]
    public class HarvestFollowUpVehiclesServices : ControllerBase, IHarvestFollowUpVehiclesServices
    {
        #region Fields

        /// <summary>
        /// Injected data access wrapper; its Dal property is passed to every manager call and query
        /// below.
        /// </summary>
        private IDalApports dal;

        #endregion

        #region Constructor(s)

        public HarvestFollowUpVehiclesServices(IDalApports dal)
        {
            this.dal = dal;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Récupération des status des véhicules
        /// </summary>
        [HttpGet]
        [Route("{annee}/{centre}/")]
        [SwaggerResponse((int)ApiStatusCode.Success, type: null)]
        [SwaggerResponse((int)ApiStatusCode.ApiKeyMissing, "Api key or user token is invalid / expired")]
        [SwaggerResponse((int)ApiStatusCode.BusinessError, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<VehicleStatus>> GetVehicleStatuses(string annee, string centre)
        {
            var vehicles = await ManagerFactory.GetManager<IPaletteActionManager>().GetUsedVehicles(dal.Dal, annee, centre, TimeSpan.FromDays(1));
            // Callers get null, not an empty list, when no vehicle is found, so they must test for
            // null.
            if (vehicles == null || vehicles.Count == 0)
                return null;

            // Initialisation des status de base
            IList<VehicleStatus> statuses = new List<VehicleStatus>();
            // Every vehicle starts as Available, and a vehicle with no matching record keeps that
            // status. Duplicate entries in vehicles give duplicate statuses, and only the first of
            // them is ever changed.
            foreach (var v in vehicles)
                statuses.Add(new VehicleStatus() { Vehicle = v, Center = centre, Status = VehicleAvailabilityStatus.Available });

            // Recherche des actions portant sur ces véhicules pour moduler leur status en fonction de l'action
            var mgr = ManagerFactory.GetManager<IPaletteManager>();
            FindOptions options = new();
            options.AddCriterion(Criteria.Equals(nameof(pmcupal.ANNEEV_XX), annee));  // Pour ne récupérer que les actions sur les véhicules de la campagne
            options.AddCriterion(Criteria.In(nameof(pmcupal.VEHCRT_MP), vehicles));   // Pour ne récupérer que les actions sur les véhicules utilisés sur la campagne
            options.AddCriterion(Criteria.Not(Criteria.In(nameof(pmcupal.ETACRT_MP), "SUP")));  // Les actions supprimées ne comptent pas

            var actions = await mgr.GetAllAsync(dal.Dal, options);
            // Records are applied in the order GetAllAsync returns them, and no sort is added to
            // the options. When one vehicle has several records, the last one processed sets its
            // status. Once a vehicle has been removed, later records for it find no entry and
            // change nothing.
            foreach (var action in actions)
            {
                switch (action.ETACRT_MP)
                {
                    // Actions START
                    case "PRE":   // Préparation
                        // Example: with centre "C1", a PRE record departing from C1 makes the
                        // vehicle Incoming. A PRE record departing from any other centre drops the
                        // vehicle from the result.
                        if (action.CENDEP_MP.Equals(centre))
                            SetStatus(statuses, action.VEHCRT_MP, VehicleAvailabilityStatus.Incoming);
                        else
                            RemoveStatus(statuses, action.VEHCRT_MP);
                        break;

                    case "ENC":   // En charge
                    case "END":   // Enlèvement en dock
                        // The arrival centre is tested before the departure centre, so an action
                        // with both equal to this centre gives Incoming, not Loading.
                        if (action.CENARR_MP.Equals(centre))
                            SetStatus(statuses, action.VEHCRT_MP, VehicleAvailabilityStatus.Incoming);
                        else if (action.CENDEP_MP.Equals(centre))
                            SetStatus(statuses, action.VEHCRT_MP, VehicleAvailabilityStatus.Loading);
                        else
                            RemoveStatus(statuses, action.VEHCRT_MP);
                        break;

                    // Actions END
                    case "REC":   // Chargé
                    case "RED":   // Chargé en dock
                        if (action.CENARR_MP.Equals(centre))
                            SetStatus(statuses, action.VEHCRT_MP, VehicleAvailabilityStatus.Incoming);
                        else if (action.CENDEP_MP.Equals(centre))
                            SetStatus(statuses, action.VEHCRT_MP, VehicleAvailabilityStatus.Shipped);
                        else
                            RemoveStatus(statuses, action.VEHCRT_MP);
                        break;

                    // Actions RELEASE
                    default:
                        // Any other state code sets Available without checking either centre, so
                        // it can undo an earlier Incoming, Loading or Shipped status. It cannot
                        // bring back a vehicle that has already been removed.
                        SetStatus(statuses, action.VEHCRT_MP, VehicleAvailabilityStatus.Available);
                        break;
                }
            }

            return statuses;
        }

        /// <summary>
        /// Deletes the first status whose Vehicle equals the given code and stops. If nothing
        /// matches, it returns without doing anything.
        /// </summary>
        private void RemoveStatus(IList<VehicleStatus> statuses, string vehicle)
        {
            for (int i = 0; i < statuses.Count(); i++)
            {
                if (statuses[i].Vehicle.Equals(vehicle))
                {
                    statuses.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Overwrites the status of the first entry for the vehicle in place. A vehicle that is not
        /// in the list is ignored, so it is never added back here.
        /// </summary>
        private void SetStatus(IList<VehicleStatus> statuses, string vehicle, VehicleAvailabilityStatus status)
        {
            for (int i = 0; i < statuses.Count(); i++)
            {
                if (statuses[i].Vehicle.Equals(vehicle))
                {
                    statuses[i].Status = status;
                    return;
                }
            }
        }

        #endregion
    }
}
