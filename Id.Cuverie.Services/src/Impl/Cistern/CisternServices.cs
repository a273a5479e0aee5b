/*
 * Serves cisterns over HTTP and limits what a user tied to a carrier code may see; the abaques
 * query flag optionally asks for abacus data. Lists are fetched by a CisternWorker, using
 * FindOptions built from the filter plus the user's carrier restriction. The single-item GET
 * fetches by code, then rejects a cistern whose carrier differs from the user's. Each request
 * builds its own worker and reads the user context through UserHelper.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Cistern;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Model.Cistern;
using Id.Cuverie.Model.Common;
using Id.Common.Query;
using Id.Cuverie.Services.Cistern;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace Id.Cuverie.Services.Impl.Cistern
{
    [ApiController] 
    [Route("CisternServices")]
    [ApiExplorerSettings(GroupName = "Cistern")]
    public class CisternServices : ControllerBase, ICisternServices
    {
        private IDalCuverie dal;

        public CisternServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("cistern/")]
        public async Task<IList<CisternInfo>> GetAll([FromQuery] bool abaques=false)
        {
            // abaques defaults to false when the query string omits it and is forwarded to the
            // worker's WithAbacus.
            return await GetAllFunction(null, abaques);
        }

        [HttpPost]
        [Route("cistern/")]
        public async Task<IList<CisternInfo>> GetAllWithFilter(CisternFilterModel filter, [FromQuery] bool abaques = false)
        {
            return await GetAllFunction(filter.filter, abaques);
        }

        [HttpGet]
        [Route("cistern/{id}/")]
        public async Task<CisternInfo> Get(string id,[FromQuery] bool abaques = false)
        {
            CisternWorker worker = new CisternWorker(dal);
            worker.WithAbacus = abaques;

            CisternInfo cisternInfo = await worker.GetByCode(new CisternKey() { Code = id });

            UserContext context=UserHelper.CreateUserContext();
            // Rejects only when both codes are non-empty and differ, using a case-sensitive
            // comparison. A user with carrier "T1" asking for a cistern with "T2" gets
            // UnauthorizedException. A user with no carrier code, or a cistern with an empty
            // Transporteur, passes through.
            if (context.UserObject!=null && !string.IsNullOrEmpty(context.UserObject.CODTRA_TR)
                && !string.IsNullOrEmpty(cisternInfo.Transporteur) && !string.Equals(context.UserObject.CODTRA_TR,cisternInfo.Transporteur))
            {
                throw new UnauthorizedException("Le code transporteur de la citerne ne correspond pas au contexte d'exécution");
            }

            return cisternInfo;
        }

        private async Task<IList<CisternInfo>> GetAllFunction(CisternFilterInfo filter, bool abaques = false)
        {
            CisternWorker worker = new CisternWorker(dal); 
            worker.WithAbacus = abaques;

            FindOptions findOptions = CreateFindOptions(filter);
            return await worker.GetAll(findOptions);
        }
        
        private FindOptions CreateFindOptions(CisternFilterInfo filter)
        {
            Id.Common.Query.FindOptions findOptions = new Common.Query.FindOptions();

            // A null filter skips the Actif and Fictif criteria, but the carrier restriction below
            // still applies.
            if (filter != null)
            {
                if (filter.Actif.HasValue)
                {
                    // Each flag maps true to "O" and false to "N"; a flag left null adds no
                    // criterion.
                    findOptions.AddCriterion(Common.Query.Criteria.Criteria.In("ACTIVE_CI", new object[] { (filter.Actif.Value ? "O" : "N") }));
                }
                if (filter.Fictif.HasValue)
                {
                    findOptions.AddCriterion(Common.Query.Criteria.Criteria.In("FICTIV_CI", new object[] { (filter.Fictif.Value ? "O" : "N") }));
                }
            }

            UserContext context = UserHelper.CreateUserContext();
            if(context.UserObject!=null && !string.IsNullOrEmpty(context.UserObject.CODTRA_TR))
            {
                // A user bound to a carrier sees cisterns of that carrier plus those whose
                // CODTRA_TR is empty, matching the empty-carrier allowance in Get.
                findOptions.AddCriterion(Common.Query.Criteria.Criteria.Or(Common.Query.Criteria.Criteria.Equals("CODTRA_TR", context.UserObject.CODTRA_TR), Common.Query.Criteria.Criteria.Equals("CODTRA_TR", "")));
            }

            return findOptions;
        }
    }
}
