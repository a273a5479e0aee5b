/*
 * Serves harvest years read-only through a ReadingServiceHelper typed on YearInfo, pannees and
 * uint, working against dal.Dal. Three GET routes list all years, fetch one by its year string, or
 * return the one row whose ECOURS_AE column is true. Both single-year routes throw
 * DataNotFoundException rather than return an empty result. ASP.NET Core routing prefers the
 * literal segment, so a GET on annees/courante reaches GetCurrent, not Get with annee "courante".
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Base
{
    /// <summary>
    /// Years services implementation
    /// </summary>
    [ApiController]
    [Route("AnneeServices")]
    [ApiExplorerSettings(GroupName = "General")]
    public class YearServices : ControllerBase, Info.Service.Base.IYearServices
    {
        /// <summary>
        /// Only its Dal member is used, and each action passes it to a new helper.
        /// </summary>
        private IDalApports dal;

		public YearServices(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// All years
        /// </summary>
        /// <returns>List of years</returns>
        [HttpGet]
        [Route("annees/")]
        [SwaggerResponse(200, type: typeof(IList<YearInfo>))]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<YearInfo>> GetAll()
        {
            // The helper is created per call and given dal.Dal directly, with no filter or paging,
            // so every stored year is returned.
            return await new ReadingServiceHelper<YearInfo, pannees, uint>().GetAll(dal.Dal);
        }

        /// <summary>
        /// Gets a year by its year
        /// </summary>
        /// <param name="annee">Year</param>
        /// <returns>Year</returns>
        [HttpGet]
        [Route("annees/{annee}")]
        [SwaggerResponse(200, type: typeof(YearInfo))]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<YearInfo> Get(string annee)
        {
            // The route string is passed unchanged as the YearKey's Year, so a GET on annees/2021
            // looks up Year "2021".
            YearInfo annees = await new ReadingServiceHelper<YearInfo, pannees, uint>().GetByCode(dal.Dal, 
                new Info.Business.Base.YearKey() { Year = annee });
            // A null from the helper is turned into an exception here, so callers never receive an
            // empty body for an unknown year.
            if (annees is null)
            {
                throw new DataNotFoundException();
            }
            return annees;
        }


        /// <summary>
        /// Gets the current harvest year
        /// </summary>
        /// <returns>Current year</returns>
        [HttpGet]
        [Route("annees/courante")]
        [SwaggerResponse(200, type: typeof(YearInfo))]
        [SwaggerResponse(404, "No harvest year is set as current")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<YearInfo> GetCurrent()
        {
            // The filter is the single criterion ECOURS_AE equal to true, so only years flagged
            // that way match.
            FindOptions options = new FindOptions();
            options.AddCriterion(Criteria.Equals("ECOURS_AE", true));
            // Page 1 of size 1 caps the result at one row, so even if several years carry the
            // flag, only one is returned.
            options.Paging = new PagingOptions() { PageSize = 1, CurrentPage = 1 };
            IList<YearInfo> list = await new ReadingServiceHelper<YearInfo, pannees, uint>().GetAllWithOptions(dal.Dal, options);
            // Both a null list and an empty list mean no year is flagged, and each raises
            // DataNotFoundException instead of an index error on list[0].
            if (list is null || list.Count == 0)
            {
                throw new DataNotFoundException();
            }
            return list[0];
        }
    }
}
