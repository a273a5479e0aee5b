/*
 * Read-only endpoints for rubrics stored as prubriq rows, which are scoped by year. A
 * ReadingServiceHelper created in the constructor does both reads through the applications DAL.
 * GetAll filters on the year column ANNEEV_XX, and Get looks one rubric up by the pair of year and
 * code.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Contracts;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Service.Contracts;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Contracts
{
    /// <summary>
    /// Services dealing with rubrics
    /// </summary>
    [ApiController]
    [Route("RubriqueServices")]
    [ApiExplorerSettings(GroupName = "Contracts")]
    public class RubricServices : ControllerBase, IRubricServices
    {
        private IDalApports dal;
        private ReadingServiceHelper<RubricInfo, Data.Entities.Model.prubriq, uint> serviceHelper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal">Identifier applications' DAL</param>
        public RubricServices(IDalApports dal)
        {
            // The DAL is kept for each request, while the helper below is built once and receives
            // dal.Dal on every read.
            this.dal = dal;
            serviceHelper = new ReadingServiceHelper<RubricInfo, Data.Entities.Model.prubriq, uint>();
        }

        /// <summary>
        /// Finds the existing rubrics for given year
        /// </summary>
        /// <param name="annee">Year</param>
        /// <returns>Rubrics</returns>
        [HttpGet]
        [Route("{annee}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<RubricInfo>> GetAll(string annee)
        {
            FindOptions options = new FindOptions();
            // The year from the route is compared as given, with no parsing or range check, so an
            // unknown year simply matches no rows.
            options.AddCriterion(Criteria.Equals("ANNEEV_XX", annee));
            // Unlike the annex price list, no paging options are set here, so every rubric of the
            // year is returned at once.
            return await serviceHelper.GetAllWithOptions(dal.Dal, options);
        }

        /// <summary>
        /// Returns a rubric
        /// </summary>
        /// <param name="annee">Year</param>
        /// <param name="id">The rubric's code</param>
        /// <returns>The rubric</returns>
        [HttpGet]
        [Route("{annee}/{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<RubricInfo> Get(string annee, string id)
        {
            // Both route values form the key, so the same code in two different years names two
            // different rubrics.
            RubricInfo result = await serviceHelper.GetByCode(dal.Dal, new RubricKey() { Year = annee, Code = id });
            if (result == null)
            {
                // Raised when the helper finds no row for the year and code pair, which is the
                // documented 404 case.
                throw new DataNotFoundException();
            }
            return result;
        }
    }
}
