/*
 * Serves annex prices for a year through an IPriceAnnexManager fetched from ManagerFactory on each
 * call, with the applications DAL. Each method picks between two reads. With details, it calls
 * GetAppendices, which yields PriceAnnex objects; without them, it reads plain panxent rows, by
 * key for one item or through GetAllAsync for the list. Both forms are mapped to PriceAnnexInfo
 * through MapperFacade. GetAll also applies paging taken from the current request and writes
 * paging headers after the query.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Service.Contracts;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Contracts
{
    /// <summary>
    /// Services dealing with annex prices
    /// </summary>
    [ApiController]
    [Route("AnnexePrixServices")]
    [ApiExplorerSettings(GroupName = "Contracts")]
    public class PriceAnnexServices : ControllerBase, IPriceAnnexServices
    {
        /// <summary>
        /// Applications DAL whose Dal is passed to every manager call.
        /// </summary>
        private IDalApports dal;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal">Identifier applications' Dal</param>
        public PriceAnnexServices(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Finds and returns an annex price for given identifier
        /// </summary>
        /// <param name="annee">Year</param>
        /// <param name="id">Annex price code</param>
        /// <param name="details">True of details must be included</param>
        /// <returns>Annex price, or NULL if nothing is found</returns>
        [HttpGet]
        [Route("{annee}/{id}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<CalreRex.Info.Model.Facturation.PriceAnnexInfo> Get(string annee, string id, bool details = false)
        {
            CalreRex.Info.Model.Facturation.PriceAnnexInfo result = null;
            IPriceAnnexManager manager = ManagerFactory.GetManager<IPriceAnnexManager>();
            // With details, the single annex is found by filtering the appendix query on both year
            // and code rather than by key lookup.
            if (details)
            {
                FindOptions options = new FindOptions();
                options.AddCriterion(Criteria.And(Criteria.Equals("ANNEEV_XX", annee), Criteria.Equals("CODANX_AN", id)));
                IList<CalreRex.Data.Entities.Manager.Contracts.PriceAnnex> annexes = await manager.GetAppendices(dal.Dal, annee, options);
                // Only an exact single match is mapped. A null list, zero rows or several rows all
                // leave result null and end in DataNotFoundException below.
                if ((annexes != null) && (annexes.Count == 1))
                {
                    result = MapperFacade.Map<CalreRex.Data.Entities.Manager.Contracts.PriceAnnex, CalreRex.Info.Model.Facturation.PriceAnnexInfo>(annexes[0]);
                }
            }
            else
            {
                // Without details, one panxent row is read directly by the composite key of Year
                // plus Code.
                CalreRex.Data.Entities.Model.panxent e = await manager.GetByCode(dal.Dal, new CalreRex.Data.Entities.Manager.Contracts.PriceAnnexPk() { Year = annee, Code = id }).GetObjectAsync();
                result = MapperFacade.Map<Data.Entities.Model.panxent, PriceAnnexInfo>(e);
            }
            if (result == null)
            {
                // Thrown instead of returning null when nothing is found; this is the case the
                // route documents as 404.
                throw new DataNotFoundException();
            }
            return result;
        }

        /// <summary>
        /// Finds and returns all annex prices for given year
        /// </summary>
        /// <param name="annee">Year</param>
        /// <param name="details">True if details are needed</param>
        /// <returns>Annex prices</returns>
        [HttpGet]
        [Route("{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PriceAnnexInfo>> GetAll(string annee, [FromQuery] bool details = false)
        {
            FindOptions options = new FindOptions();
            // Only the year filter is set here. The same options, with paging added below, feed
            // whichever query branch runs.
            options.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));

            // Handling paging
            PaginationHelper helper = new PaginationHelper(typeof(CalreRex.Info.Model.Facturation.PriceAnnexInfo).Name, Request.HttpContext);
            // The paging settings are read from the request by the helper, keyed by the model type
            // name. They must sit on options before either query runs.
            options.Paging = helper.Options;

            IPriceAnnexManager manager = ManagerFactory.GetManager<IPriceAnnexManager>();

            List<CalreRex.Info.Model.Facturation.PriceAnnexInfo> result = null;
            if (details)
            {
                result = new List<CalreRex.Info.Model.Facturation.PriceAnnexInfo>(MapperFacade.MapList<CalreRex.Data.Entities.Manager.Contracts.PriceAnnex, CalreRex.Info.Model.Facturation.PriceAnnexInfo>(await manager.GetAppendices(dal.Dal, annee, options)));
            }
            else
            {
                result = new List<PriceAnnexInfo>(MapperFacade.MapList<Data.Entities.Model.panxent, PriceAnnexInfo>(await manager.GetAllAsync(dal.Dal, options)));
            }
            // Called only after the query has run with helper.Options, so the headers are written
            // once the page has been fetched.
            helper.SetPagingHeaders();
            return result;
        }
    }
}
